// Stand-in for the missing third-party grid control: GridModelRowColSizeIndexer (row heights or column widths of a grid model).
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridModelRowColSizeIndexer
    {
        private readonly GridModel model;
        private readonly Dictionary<int, int> sizes = new Dictionary<int, int>();

        internal GridModelRowColSizeIndexer(GridModel model)
        {
            this.model = model;
        }

        /// <summary>The size set for an index, or -1 when none was set.</summary>
        public int this[int index]
        {
            get
            {
                int size;
                return sizes.TryGetValue(index, out size) ? size : -1;
            }
            set
            {
                sizes[index] = value;
                model.RaiseSizesChanged();
            }
        }

        public bool Contains(int index)
        {
            return sizes.ContainsKey(index);
        }

        public void SetRange(int from, int to, int size)
        {
            for (int i = from; i <= to; i++)
            {
                sizes[i] = size;
            }
            model.RaiseSizesChanged();
        }

        /// <summary>Sizes the rows of the range to their content, as measured by the control showing the model.</summary>
        public void ResizeToFit(GridRangeInfo range)
        {
            if (range == null || model.MeasureRowHeight == null)
            {
                return;
            }
            for (int i = range.Top; i <= range.Bottom && i < 1000; i++)
            {
                int h = model.MeasureRowHeight(i);
                if (h > 0)
                {
                    sizes[i] = h;
                }
            }
            model.RaiseSizesChanged();
        }
    }
}
