/*
 * Plain data record for one alarm row: five group values, their related parameter names, a bit
 * number and a column index.
 */
namespace ValdaDor.Diagnostics
{
    public class AlarmGroup
    {
        public string Code;
        public string LongLabel;
        public bool Group1Value;
        public bool Group2Value;
        public bool Group3Value;
        public bool Group4Value;
        public bool Group5Value;
        public string RowPathIdentifier;
        public string Group1RelatedParam;
        public string Group2RelatedParam;
        public string Group3RelatedParam;
        public string Group4RelatedParam;
        public string Group5RelatedParam;
        public string BitNo;
        public int Columnno;

        /// <summary>
        /// Unlike Alarm's rows, this row starts with Code, and it leaves out BitNo, Columnno and
        /// the related-parameter fields.
        /// </summary>
        public object[] CreateAlarmRow()
        {
            return new object[] { Code, LongLabel, Group1Value, Group2Value, Group3Value, Group4Value, Group5Value, RowPathIdentifier };
        }
    }
}
