// Stand-in for the missing third-party WinForms library: StyleNamePairCollection (the base styles of a TreeViewAdv).
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Tools
{
    public class StyleNamePairCollection : List<StyleNamePair>
    {
        public TreeNodeAdvStyleInfo this[string name]
        {
            get
            {
                StyleNamePair pair = Find(p => p.Name == name);
                return pair != null ? pair.Style : null;
            }
        }
    }
}
