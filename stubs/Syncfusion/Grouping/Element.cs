// Stand-in for the missing third-party grid control: Element (one entry of a grouped table: caption, header row, record, record row...).
namespace Syncfusion.Grouping
{
    public class Element
    {
        /// <summary>The record this element is or belongs to; null for elements outside records.</summary>
        public virtual Record ParentRecord
        {
            get { return null; }
        }

        public static bool IsRecord(Element element)
        {
            return element != null && element.ParentRecord != null;
        }

        public static Record GetRecord(Element element)
        {
            return element == null ? null : element.ParentRecord;
        }
    }
}
