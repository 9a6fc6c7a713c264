/*
 * Hosts the four report pages, which are fetched by panel id from the provider. Each page is built
 * on first use and cached until DestroyLayout. Only one page is in the container at a time, and
 * navigation clamps the page number to 1..4. The three action buttons forward to the presenter's
 * perform-action requests: retrieve sends a chosen file path, store to drive sends the data
 * collected from all pages, and store to PC sends both. The drive buttons follow the online state,
 * read from the presenter at build time and later from SynchronizedStateChanged, while store to PC
 * stays available.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;
using static CalveRen.ReportTypes;

namespace DalvoNo.Services.DriveReportsControls
{
    /// <summary>
    /// Main panel of the maintenance report: shows the four report pages (panels "MntReport1" to
    /// "MntReport4", asked from the panel provider) one at a time, and offers the report actions of
    /// the business side: retrieve the report from the drive into a PC file, store the edited report
    /// to the drive, and store it to a PC file (.xls or .pdf).
    /// </summary>
    public class MntReportMain : SketchViewBase
    {
        /// <summary>
        /// Page numbers are 1-based and run from 1 to this value; they are used in the panel ids
        /// and the page label.
        /// </summary>
        private const int NumberOfPages = 4;
        private const string PagePanelIdFormat = "MntReport{0}";
        /// <summary>
        /// Two save-dialog filter entries; the chosen extension stays in the file name passed to
        /// the action.
        /// </summary>
        private const string ReportFileFilter = "Excel file (*.xls)|*.xls|PDF file (*.pdf)|*.pdf";

        private readonly Panel pnlPageContainer;
        private readonly Label lblPage;
        private readonly Button btnPrevious;
        private readonly Button btnNext;
        private readonly Button btnRetrieveFromDrive;
        private readonly Button btnStoreToDrive;
        private readonly Button btnStoreToPc;
        /// <summary>
        /// Built pages keyed by page number. A page the provider does not supply is not cached, so
        /// it is asked for again on every access.
        /// </summary>
        private readonly Dictionary<int, MntReportBasePage> pages = new Dictionary<int, MntReportBasePage>();

        private MntReportHmiPresenter hmiPresenter;
        private int currentPage = 1;
        /// <summary>
        /// Makes repeated BuildLayout calls no-ops until DestroyLayout resets the flag.
        /// </summary>
        private bool layoutBuilt;
        private bool deviceOnline;

        public MntReportMain()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel
            {
                Name = "pnlButtons",
                Dock = DockStyle.Top,
                Height = 40,
                FlowDirection = FlowDirection.LeftToRight,
                Padding = new Padding(4)
            };
            btnPrevious = CreateButton("btnPrevious", "<", 32);
            lblPage = new Label { Name = "lblPage", AutoSize = false, Size = new Size(80, 28), TextAlign = ContentAlignment.MiddleCenter };
            btnNext = CreateButton("btnNext", ">", 32);
            btnRetrieveFromDrive = CreateButton("btnRetrieveFromDrive", "Retrieve from drive", 150);
            btnStoreToDrive = CreateButton("btnStoreToDrive", "Store to drive", 120);
            btnStoreToPc = CreateButton("btnStoreToPc", "Store to PC", 120);
            buttons.Controls.AddRange(new Control[] { btnPrevious, lblPage, btnNext, btnRetrieveFromDrive, btnStoreToDrive, btnStoreToPc });
            pnlPageContainer = new Panel { Name = "pnlPageContainer", Dock = DockStyle.Fill, AutoScroll = true };
            Controls.Add(pnlPageContainer);
            // The button bar is added after the fill-docked container, so it is docked at the top
            // first and the pages fill the rest.
            Controls.Add(buttons);

            btnPrevious.Click += (sender, e) => ShowPage(currentPage - 1);
            // ShowPage clamps the number, so a click at either end only redisplays the same page;
            // those buttons are disabled there anyway.
            btnNext.Click += (sender, e) => ShowPage(currentPage + 1);
            btnRetrieveFromDrive.Click += OnRetrieveFromDriveClick;
            btnStoreToDrive.Click += OnStoreToDriveClick;
            btnStoreToPc.Click += OnStoreToPcClick;
            Name = "MntReportMain";
            Size = new Size(760, 560);
            // The drive buttons start disabled until BuildLayout or a synchronization change
            // reports the device online.
            EnableDriveButtons(false);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (hmiPresenter == null)
            {
                hmiPresenter = new MntReportHmiPresenter(id, this);
                SketchViewPresenter = hmiPresenter;
            }
            return hmiPresenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            return hmiPresenter;
        }

        public override void BuildLayout(string context)
        {
            if (layoutBuilt)
            {
                return;
            }
            base.BuildLayout(context);
            // A missing presenter counts as offline.
            deviceOnline = hmiPresenter != null && hmiPresenter.IsDeviceOnline();
            EnableDriveButtons(deviceOnline);
            ShowPage(1);
            layoutBuilt = true;
        }

        public override void DestroyLayout()
        {
            // Destroys every built page and empties the cache, so the next BuildLayout fetches and
            // builds the pages again through GetPanel.
            foreach (MntReportBasePage page in pages.Values)
            {
                page.DestroyLayout();
            }
            pages.Clear();
            pnlPageContainer.Controls.Clear();
            layoutBuilt = false;
            base.DestroyLayout();
        }

        public override void SynchronizedStateChanged(bool online)
        {
            base.SynchronizedStateChanged(online);
            deviceOnline = online;
            EnableDriveButtons(online);
        }

        /// <summary>
        /// Collects the report data of the four pages, keyed by page number (pages that are not
        /// available or give no data are left out).
        /// </summary>
        public Dictionary<int, ReportPageData> GetReportContent()
        {
            Dictionary<int, ReportPageData> content = new Dictionary<int, ReportPageData>();
            // Visits pages 1 to 4 in order. GetPage builds pages that were never shown, so the
            // collected data covers them too. A page that returns null is left out; if page 3
            // gives null, the keys are 1, 2 and 4.
            for (int pageNumber = 1; pageNumber <= NumberOfPages; pageNumber++)
            {
                MntReportBasePage page = GetPage(pageNumber);
                ReportPageData data = page != null ? page.GetReportData() : null;
                if (data != null)
                {
                    content[pageNumber] = data;
                }
            }
            return content;
        }

        /// <summary>
        /// Shows the given page (clamped to 1..4); the page is built on first display.
        /// </summary>
        public void ShowPage(int pageNumber)
        {
            if (InvokeRequired)
            {
                // Invoke waits for the UI thread, unlike the BeginInvoke used elsewhere, so
                // currentPage is already updated when the caller continues.
                Invoke(new MethodInvoker(() => ShowPage(pageNumber)));
                return;
            }
            // Clamps to the valid range: 0 becomes 1 and 5 becomes 4.
            pageNumber = Math.Max(1, Math.Min(NumberOfPages, pageNumber));
            currentPage = pageNumber;
            // Removes the previous page from the container but keeps it in the cache for reuse.
            pnlPageContainer.Controls.Clear();
            MntReportBasePage page = GetPage(pageNumber);
            if (page != null)
            {
                page.Dock = DockStyle.Fill;
                pnlPageContainer.Controls.Add(page);
            }
            lblPage.Text = string.Format("{0} / {1}", pageNumber, NumberOfPages);
            btnPrevious.Enabled = pageNumber > 1;
            btnNext.Enabled = pageNumber < NumberOfPages;
        }

        private MntReportBasePage GetPage(int pageNumber)
        {
            MntReportBasePage page;
            if (!pages.TryGetValue(pageNumber, out page))
            {
                // Page 2 is asked for as "MntReport2". A panel that is not a MntReportBasePage
                // casts to null and is not cached.
                page = GetPanel(string.Format(PagePanelIdFormat, pageNumber)) as MntReportBasePage;
                if (page != null)
                {
                    // A page is built once, with an empty context, before it enters the cache.
                    page.BuildLayout(string.Empty);
                    pages[pageNumber] = page;
                }
            }
            return page;
        }

        private void EnableDriveButtons(bool online)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => EnableDriveButtons(online)));
                return;
            }
            btnRetrieveFromDrive.Enabled = online;
            btnStoreToDrive.Enabled = online;
        }

        private void OnRetrieveFromDriveClick(object sender, EventArgs e)
        {
            string path = AskFilePath();
            if (path != null)
            {
                // The retrieve action takes a one-element array holding the target path.
                RunAction(btnRetrieveFromDrive, "RETRIEVE_FROM_DRIVE", new object[] { path });
            }
        }

        private void OnStoreToDriveClick(object sender, EventArgs e)
        {
            // The dictionary itself is the argument here, not wrapped in an array.
            RunAction(btnStoreToDrive, "STORE_TO_DRIVE", GetReportContent());
        }

        private void OnStoreToPcClick(object sender, EventArgs e)
        {
            string path = AskFilePath();
            if (path != null)
            {
                // Two-element array: the page content first, then the path.
                RunAction(btnStoreToPc, "STORE_TO_PC", new object[] { GetReportContent(), path });
            }
        }

        /// <summary>
        /// Runs synchronously on the UI thread; the pressed button is disabled and the cursor set
        /// to wait for the whole call.
        /// </summary>
        private void RunAction(Button button, string actionId, object arguments)
        {
            if (hmiPresenter == null)
            {
                return;
            }
            button.Enabled = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                hmiPresenter.SendPerformActionRequest(actionId, arguments);
            }
            finally
            {
                Cursor = Cursors.Default;
                // Store to PC is always re-enabled. A drive button is re-enabled only if the
                // device is online now, which can change during the call through
                // SynchronizedStateChanged.
                button.Enabled = button == btnStoreToPc || deviceOnline;
            }
        }

        private static string AskFilePath()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = ReportFileFilter;
                dialog.FileName = "MaintenanceReport";
                dialog.OverwritePrompt = true;
                // Returns null when the dialog is cancelled, so the callers skip the action.
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        private static Button CreateButton(string name, string text, int width)
        {
            return new Button { Name = name, Text = text, Size = new Size(width, 28), UseVisualStyleBackColor = true };
        }
    }
}
