/*
 * Page 1 of a maintenance report: lays out labelled fields in two group boxes and, on request,
 * packs each box's content, keyed by its caption, into the shared pageData. BuildLayout runs
 * one-time setup guarded by _layoutBuilt, and DestroyLayout clears that flag so the next build
 * repeats it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using static CalveRen.ReportTypes;

namespace DalvoNo.Services.DriveReportsControls
{
    public partial class MntReport1 : MntReportBasePage
    {       
        public MntReport1()
        {
            InitializeComponent();
        }

        public override ReportPageData GetReportData()
        {
            // The page is marked visited and validated every time, with no checks on field values.
            pageData.PageId = 1;
            pageData.Visited = true;
            pageData.Validated = true;

            Dictionary<string, ReportGroupData> reportGroupsData = new Dictionary<string, ReportGroupData>();

            ReportGroupData groupData1 = new ReportGroupData();
            groupData1.groupName = groupBox1.Text;
            groupData1.reportElement = GetReportContent(groupBox1);

            ReportGroupData groupData2 = new ReportGroupData();
            groupData2.groupName = groupBox2.Text;
            groupData2.reportElement = GetReportContent(groupBox2);
           

            // Dictionary.Add throws on a duplicate key, so the two group box captions must stay
            // distinct.
            reportGroupsData.Add(groupData1.groupName, groupData1);
            reportGroupsData.Add(groupData2.groupName, groupData2);

            pageData.reportGroupsData = reportGroupsData;

            return pageData;
        }

        public override void BuildLayout(string context)
        {
            // This setup runs only on the first build after construction or after DestroyLayout.
            if (!_layoutBuilt)
            {
                // The inverter type field stays visible but cannot be edited.
                ucInverterType.ValueControlEnabled = false;

                BindEventHanders(Controls);
                PopulateSketchViewControlsList(Controls);
            }

            base.BuildLayout(context);
            _layoutBuilt = true;
        }

        public override void DestroyLayout()
        {
            base.DestroyLayout();
            _layoutBuilt = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
