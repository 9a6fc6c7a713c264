/*
 * SetUserData fills a list with the keys of the reference dictionary passed in and keeps that
 * dictionary in references. OK runs ValidateDialog, which turns the selected key back into its
 * entry. Cancel closes with the default result.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using MiviRia.TopologyPanel;

namespace BriraTix.ImportExport
{
    /// <summary>
    /// The "SelectReferenceForImportDialog" of SetDataFromImport: the keys of the references that
    /// match the imported rating (user data: the references, the firmware version as title).
    /// OK gives Result[0] = { 1, the chosen entry }; Cancel leaves { 0 } (nothing chosen).
    /// </summary>
    public class SelectReferenceForImportDialog : PSDialogBoxGeneric
    {
        private readonly ListBox list = new ListBox { Name = "listReferences", Dock = DockStyle.Fill };
        private Dictionary<string, ReferenceInfo> references = new Dictionary<string, ReferenceInfo>();

        public SelectReferenceForImportDialog()
        {
            // RightToLeft puts Cancel, added first, at the right edge and OK to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Name = "buttonCancel", Text = "Cancel" };
            Button ok = new Button { Name = "buttonOk", Text = "OK" };
            cancel.Click += (sender, e) => CloseDialogBox();
            ok.Click += (sender, e) => ValidateAndClose();
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(list);
            Controls.Add(buttons);
            Size = new Size(320, 240);
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            Result[0] = new object[] { 0 };
            // A null, missing or differently typed first slot becomes an empty dictionary, so the
            // list is empty and OK cannot succeed.
            references = (userData != null && userData.Length > 0 ? userData[0] : null) as Dictionary<string, ReferenceInfo> ?? new Dictionary<string, ReferenceInfo>();
            list.Items.Clear();
            // AddRange takes object[], hence the cast; keys appear in the dictionary's enumeration
            // order.
            list.Items.AddRange(references.Keys.ToArray<object>());
            if (userData != null && userData.Length > 1)
            {
                Title = System.Convert.ToString(userData[1]);
            }
        }

        protected override bool ValidateDialog()
        {
            // Without a selection validation fails and Result[0] stays { 0 }.
            string key = list.SelectedItem as string;
            if (key == null)
            {
                return false;
            }
            // Example: choosing key A gives { 1, { A: references[A] } }; the lookup cannot miss
            // because the list holds only this dictionary's keys.
            Result[0] = new object[] { 1, new Dictionary<string, ReferenceInfo> { { key, references[key] } } };
            return true;
        }
    }
}
