using System.Data;
using System.Drawing;

namespace CommonFmkHmiLib.Controls.ExtPSGridGrouping.UIModel
{
    /// <summary>
    /// The filter header setting the grid keeps in its grid setting (made from its filter images and table).
    /// </summary>
    public class FilterHeaderSetting
    {
        public FilterHeaderSetting(Image filterImage, Image inactiveFilterImage, DataTable dataTable)
        {
        }
    }
}
