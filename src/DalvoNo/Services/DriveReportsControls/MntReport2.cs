/*
 * Fills report page 2 and prepares its layout. GetReportData wraps the contents of the single
 * "Drive Status" group box in a page record, keyed by the group caption. BuildLayout does its
 * one-time setup only while _layoutBuilt is false, and then always defers to the base layout.
 */
using System.Collections.Generic;
using static CalveRen.ReportTypes;

namespace DalvoNo.Services.DriveReportsControls
{
    public partial class MntReport2 : MntReportBasePage
    {
        public MntReport2()
        {
            InitializeComponent();
        }

        public override ReportPageData GetReportData()
        {
            // Page number 2 identifies this page; it is marked visited and validated whenever its
            // data is read.
            pageData.PageId = 2;
            pageData.Visited = true;
            pageData.Validated = true;

            Dictionary<string, ReportGroupData> reportGroups = new Dictionary<string, ReportGroupData>();
            ReportGroupData groupData = new ReportGroupData();
            groupData.groupName = groupBox1.Text;
            groupData.reportElement = GetReportContent(groupBox1);
            // Only one group is added, so the caption key never repeats.
            reportGroups.Add(groupData.groupName, groupData);

            pageData.reportGroupsData = reportGroups;
            return pageData;
        }

        public override void BuildLayout(string context)
        {
            if (!_layoutBuilt)
            {
                // These eight rows are disabled, but the factory version rows and optional
                // hardware rows 3 and 4 are left as the designer set them.
                ucCurrentSwVer.ValueControlEnabled = false;
                ucOptionCard1.ValueControlEnabled = false;
                ucOptionCard2.ValueControlEnabled = false;
                ucVsdOperationHrs.ValueControlEnabled = false;
                ucCoolingFanOperHrs.ValueControlEnabled = false;
                ucMotorOperHrs.ValueControlEnabled = false;
                ucCalTotalSavedEnergy.ValueControlEnabled = false;
                ucTotalCo2SavedEmis.ValueControlEnabled = false;
                BindEventHanders(this.Controls);
                PopulateSketchViewControlsList(this.Controls);
            }
            base.BuildLayout(context);
            // The flag is set only after the base layout returns.
            _layoutBuilt = true;
        }
    }
}
