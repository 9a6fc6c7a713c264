/*
 * Supplies the fourth maintenance report page. GetReportData packs the page's two group boxes into
 * the shared pageData object, and BuildLayout wires the child controls on the first call only.
 */
using System.Collections.Generic;
using static CalveRen.ReportTypes;

namespace DalvoNo.Services.DriveReportsControls
{
    public partial class MntReport4 : MntReportBasePage
    {
        public MntReport4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The pageData object is reused, not created, so each call overwrites the same instance
        /// and marks the page visited and validated.
        /// </summary>
        public override ReportPageData GetReportData()
        {
            pageData.PageId = 4;
            pageData.Visited = true;
            pageData.Validated = true;

            var groupsData = new Dictionary<string, ReportGroupData>();

            var performancesGroup = new ReportGroupData();
            performancesGroup.groupName = groupBox2.Text;
            performancesGroup.reportElement = GetReportContent(groupBox2);

            var recommendationGroup = new ReportGroupData();
            recommendationGroup.groupName = groupBox1.Text;
            recommendationGroup.reportElement = GetReportContent(groupBox1);

            // The keys are the group box captions, so two groups with the same caption would make
            // the second Add throw.
            groupsData.Add(performancesGroup.groupName, performancesGroup);
            groupsData.Add(recommendationGroup.groupName, recommendationGroup);

            pageData.reportGroupsData = groupsData;
            return pageData;
        }

        public override void BuildLayout(string context)
        {
            // _layoutBuilt is set only after the base layout runs, so later calls skip binding
            // handlers and collecting controls again.
            if (!_layoutBuilt)
            {
                BindEventHanders(this.Controls);
                PopulateSketchViewControlsList(this.Controls);
            }
            base.BuildLayout(context);
            _layoutBuilt = true;
        }
    }
}
