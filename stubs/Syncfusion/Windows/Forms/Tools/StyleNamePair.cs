// Stand-in for the missing third-party WinForms library: StyleNamePair (a style registered under a name).
namespace Syncfusion.Windows.Forms.Tools
{
    public class StyleNamePair
    {
        public StyleNamePair(string name, TreeNodeAdvStyleInfo style)
        {
            Name = name;
            Style = style;
        }

        public string Name { get; private set; }

        public TreeNodeAdvStyleInfo Style { get; private set; }
    }
}
