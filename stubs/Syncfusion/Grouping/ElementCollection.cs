// Stand-in for the missing third-party grid control: ElementCollection (elements of a table, in display order).
using System.Collections.ObjectModel;

namespace Syncfusion.Grouping
{
    public class ElementCollection : Collection<Element>
    {
    }
}
