// Stand-in for the missing third-party grid control: GridGroupOptionsStyleInfo (options of the top-level or child groups).
using System;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    /// <summary>
    /// Holds three show flags that all start true; each setter raises Changed only when the new
    /// value differs from the old one.
    /// </summary>
    public class GridGroupOptionsStyleInfo
    {
        private bool showColumnHeaders = true;
        private bool showCaption = true;
        private bool showAddNewRecordBeforeDetails = true;

        public event EventHandler Changed;

        public bool ShowColumnHeaders { get { return showColumnHeaders; } set { Set(ref showColumnHeaders, value); } }
        public bool ShowCaption { get { return showCaption; } set { Set(ref showCaption, value); } }
        public bool ShowAddNewRecordBeforeDetails { get { return showAddNewRecordBeforeDetails; } set { Set(ref showAddNewRecordBeforeDetails, value); } }

        private void Set(ref bool field, bool value)
        {
            if (field != value)
            {
                field = value;
                EventHandler handler = Changed;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
    }
}
