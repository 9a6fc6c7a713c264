/*
 * Lets the user replace the drive's reference with one from a mapping file. BuildLayout pulls
 * three answers from the presenter: the current reference, the {online, valid size} state, and the
 * path of the mapping file. The file is loaded through ReferenceFilterUtility and fills a sorted,
 * de-duplicated drop-down. The button is enabled only when the drive is online, the size is valid
 * and an item is selected. That rule is re-evaluated after every state update, every selection
 * change and every change attempt. A click runs the action synchronously on the UI thread, shows
 * the outcome, and re-reads the current reference after a success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CalveRen;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;

namespace DalvoNo.Services
{
    /// <summary>
    /// Drive identification change page: shows the drive's current reference, lists the references
    /// of the reference mapping file the business side names ("GetReferenceList"), and writes the
    /// chosen one to the drive ("LaunchTestAction"). The change is possible only while the drive is
    /// online and of a valid size ("SetTestStatus" / "SetReference" events).
    /// </summary>
    public class DriveIdentificationChange : SketchViewBase
    {
        private readonly Label lblCurrentReference;
        private readonly ComboBox cmbNewReference;
        private readonly Button btnChange;
        private readonly Label lblResult;

        private DriveIdentificationChangePresenter presenter;
        /// <summary>
        /// Both flags start false, so the button stays disabled until a state arrives.
        /// </summary>
        private bool isOnline;
        private bool isValidSize;

        public DriveIdentificationChange()
        {
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, RowCount = 4, Height = 150, Padding = new Padding(8) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            lblCurrentReference = new Label { Name = "lblCurrentReference", AutoSize = true, Font = new Font("Arial", 9F, FontStyle.Bold) };
            cmbNewReference = new ComboBox { Name = "cmbNewReference", DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
            btnChange = new Button { Name = "btnChange", Text = "Change reference", Size = new Size(150, 28), Enabled = false };
            lblResult = new Label { Name = "lblResult", AutoSize = true };
            layout.Controls.Add(new Label { Text = "Current reference:", AutoSize = true }, 0, 0);
            layout.Controls.Add(lblCurrentReference, 1, 0);
            layout.Controls.Add(new Label { Text = "New reference:", AutoSize = true }, 0, 1);
            layout.Controls.Add(cmbNewReference, 1, 1);
            layout.Controls.Add(btnChange, 1, 2);
            layout.Controls.Add(lblResult, 1, 3);
            Controls.Add(layout);
            btnChange.Click += OnChangeClick;
            cmbNewReference.SelectedIndexChanged += (sender, e) => UpdateChangeButton();
            Name = "DriveIdentificationChange";
            Size = new Size(560, 220);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (presenter == null)
            {
                presenter = new DriveIdentificationChangePresenter(id, this);
                SketchViewPresenter = presenter;
            }
            return presenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            return presenter;
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            if (presenter != null)
            {
                // Each cast yields null when the answer has another type; the update methods then
                // show an empty reference, treat the state as false, or leave the list empty.
                UpdateControl(presenter.SendGetInfoRequest(DiagnosticTestInfo.GetReferenceValue) as string);
                UpdateControlVisibility(presenter.SendGetInfoRequest(DiagnosticTestInfo.GetTestStatus) as object[]);
                LoadReferences(presenter.SendGetInfoRequest(DiagnosticTestInfo.GetReferenceList) as string);
            }
        }

        /// <summary>Shows the drive's current reference.</summary>
        public void UpdateControl(string reference)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => UpdateControl(reference)));
                return;
            }
            // A null reference is shown as empty text.
            lblCurrentReference.Text = reference ?? string.Empty;
        }

        /// <summary>Takes {online, valid size}; the change is allowed only when both are true.</summary>
        public void UpdateControlVisibility(object[] state)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => UpdateControlVisibility(state)));
                return;
            }
            // Each flag counts as true only if its element exists and is a boxed true. For
            // example, {true} gives online true but valid size false, so the button stays
            // disabled.
            isOnline = state != null && state.Length > 0 && state[0] is bool && (bool)state[0];
            isValidSize = state != null && state.Length > 1 && state[1] is bool && (bool)state[1];
            UpdateChangeButton();
        }

        /// <summary>Fills the reference list from the reference mapping file (all families).</summary>
        public void LoadReferences(string mappingFilePath)
        {
            // The list is cleared first, so a missing path or a failed load leaves it empty rather
            // than holding the previous file's references.
            cmbNewReference.Items.Clear();
            if (string.IsNullOrEmpty(mappingFilePath))
            {
                return;
            }
            ReferenceFilterUtility filter = new ReferenceFilterUtility();
            if (!filter.LoadReferenceDependancies(mappingFilePath))
            {
                return;
            }
            List<string> references = new List<string>();
            foreach (FamilyFirmWareReferenceInfo family in filter.FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
            {
                foreach (ReferenceInfo reference in family.ReferenceInfoCollection)
                {
                    // Skips null entries and empty strings, and keeps only the first occurrence of
                    // each reference string across all families.
                    if (reference != null && !string.IsNullOrEmpty(reference.Reference) && !references.Contains(reference.Reference))
                    {
                        references.Add(reference.Reference);
                    }
                }
            }
            // Ordinal order compares character codes, so "B" sorts before "a" and "A10" before
            // "A2".
            references.Sort(StringComparer.Ordinal);
            cmbNewReference.Items.AddRange(references.ToArray());
        }

        private void UpdateChangeButton()
        {
            btnChange.Enabled = isOnline && isValidSize && cmbNewReference.SelectedItem != null;
        }

        private void OnChangeClick(object sender, EventArgs e)
        {
            string reference = cmbNewReference.SelectedItem as string;
            if (presenter == null || string.IsNullOrEmpty(reference))
            {
                return;
            }
            // The button is disabled and the cursor set to wait while the blocking action runs.
            btnChange.Enabled = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                object[] result = presenter.ExecuteAction(reference);
                // Success requires result[0] to be a boxed true. result[1] is optional diagnostics
                // information.
                bool success = result != null && result[0] is bool && (bool)result[0];
                DiagnosticsInfo info = result != null ? result[1] as DiagnosticsInfo : null;
                // The success text needs the true flag and either no diagnostics or a Passed
                // state. For example, {true, info in another state} shows the failure text, yet
                // the reference is still re-read below, because only the flag is checked there.
                lblResult.Text = success && (info == null || info.State == DiagnosticTestInfo.DiagnosticTestState.Passed)
                    ? "Reference changed."
                    : "The reference could not be changed.";
                if (success)
                {
                    UpdateControl(presenter.SendGetInfoRequest(DiagnosticTestInfo.GetReferenceValue) as string);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
                // Runs even if the action throws; the button state is recomputed from the current
                // flags and selection.
                UpdateChangeButton();
            }
        }
    }
}
