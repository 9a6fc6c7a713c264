using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CommonFmkHmiLib.Dialogs.ParameterSelection
{
    /// <summary>
    /// Compares list view items on a selectable column
    /// </summary>
    public class ColumnSorter : IComparer<ListViewItem>, IComparer
    {
        #region constructors
        /// <summary>
        /// Column 0 by default.
        /// </summary>
        public ColumnSorter()
        {
            // Initialize the column to be sorted to first column.
            columnToSort = 0;

            // Initialize the sort order to none.
            orderOfSort = SortOrder.None;

            // Initialize the CaseInsensitiveComparer object.
            objectCompare = new CaseInsensitiveComparer();
        }
        #endregion


        #region methods


        /// <summary>
        /// Compare the contents of two ListView items using the column
        /// number set through SortColumn.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public int Compare(ListViewItem x, ListViewItem y)
        {
            int result;
            int otherResult = 0;

            ListViewItem firstItem = x;
            ListViewItem secondItem = y;

            //checkbox selection
            if (x.ListView.CheckBoxes == true && columnToSort == 0)
            {
                // Any order other than Ascending, None included, sorts descending. The constructor
                // starts at None, so the first sort is descending unless Order is set.
                if (orderOfSort == SortOrder.Ascending)
                    return (x.Checked ? 1 : 0).CompareTo((y.Checked ? 1 : 0));
                else
                    return -(x.Checked ? 1 : 0).CompareTo((y.Checked ? 1 : 0));
            }

            // Numbers only compare as numbers when both cells parse, so "9" sorts before "10". If
            // either cell is text, both fall back to text, where "10" comes before "9".
            if ((Int32.TryParse(x.SubItems[columnToSort].Text, out result)) && (Int32.TryParse(y.SubItems[columnToSort].Text, out otherResult)))
            {
                if (orderOfSort == SortOrder.Ascending)
                    // Return the result of the comparison 
                    return objectCompare.Compare(result, otherResult);
                else
                    return -objectCompare.Compare(result, otherResult);
            }
            else
            {
                // A SortColumn past a row's last subitem throws ArgumentOutOfRangeException here
                // or in the parse above.
                if (orderOfSort == SortOrder.Ascending)
                    // Return the result of the comparison 
                    return objectCompare.Compare(firstItem.SubItems[columnToSort].Text,
                                           secondItem.SubItems[columnToSort].Text);
                else
                    return -objectCompare.Compare(firstItem.SubItems[columnToSort].Text,
                                           secondItem.SubItems[columnToSort].Text);
            }

        }

        public int Compare(Object x, Object y)
        {
            int res = 0;
            // When SortEnabled is false every pair compares equal, so a sort keeps no meaningful
            // order. SortEnabled starts false, so callers must turn it on before sorting.
            if (SortEnabled == true)
            {
                // A non-ListViewItem argument becomes null here and the typed Compare then throws
                // when it reads x.ListView.
                res = Compare(x as ListViewItem, y as ListViewItem);
            }
            return res;
        }
        #endregion


        #region public fields

        public int SortColumn
        {
            set
            {
                columnToSort = value;
            }
            get
            {
                return columnToSort;
            }
        }

        public SortOrder Order
        {
            set
            {
                orderOfSort = value;
            }
            get
            {
                return orderOfSort;
            }
        }

        public bool SortEnabled { get; set; }
        #endregion

        #region private fields

        // Specifies the column to be sorted
        private int columnToSort;

        // Specifies the order in which to sort (i.e. 'Ascending').
        private SortOrder orderOfSort;

        // Case insensitive comparer object
        private CaseInsensitiveComparer objectCompare;
        #endregion


    }
}
