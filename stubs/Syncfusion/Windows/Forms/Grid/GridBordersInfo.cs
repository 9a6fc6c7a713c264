// Stand-in for the missing third-party grid control: GridBordersInfo (the four borders of a cell style).
namespace Syncfusion.Windows.Forms.Grid
{
    public class GridBordersInfo
    {
        public GridBorder Left { get; set; }
        public GridBorder Right { get; set; }
        public GridBorder Top { get; set; }
        public GridBorder Bottom { get; set; }

        public GridBorder All
        {
            get { return (Left == Right && Right == Top && Top == Bottom) ? Left : null; }
            set
            {
                Left = value;
                Right = value;
                Top = value;
                Bottom = value;
            }
        }

        public bool HasBorders
        {
            get { return IsSet(Left) || IsSet(Right) || IsSet(Top) || IsSet(Bottom); }
        }

        private static bool IsSet(GridBorder border)
        {
            return border != null && !border.IsEmpty;
        }

        /// <summary>Copies every side that <paramref name="other"/> sets.</summary>
        internal void ApplyFrom(GridBordersInfo other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Left != null) Left = other.Left;
            if (other.Right != null) Right = other.Right;
            if (other.Top != null) Top = other.Top;
            if (other.Bottom != null) Bottom = other.Bottom;
        }
    }
}
