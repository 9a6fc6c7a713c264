/*
 * Maps a data type name to the id of the widget control that edits its values, read from one
 * configuration item. Id and DataTypeName both fall back to the item's own id, and WidgetCtrlId
 * falls back to "TextBox". The private setters leave the values fixed after construction.
 */
using ParametersManager.Valorizations.Configurations;

namespace CommonFmkBusinessLib.ExtPSGridGrouping.Model.Style
{
    /// <summary>Which edition widget (cell type) edits the values of a data type.</summary>
    public class EditionWidgetSetting
    {
        public EditionWidgetSetting(string id, string dataTypeName, string widgetCtrlId)
        {
            Id = id;
            DataTypeName = dataTypeName;
            WidgetCtrlId = widgetCtrlId;
        }

        public string Id { get; private set; }

        public string DataTypeName { get; private set; }

        public string WidgetCtrlId { get; private set; }

        public static EditionWidgetSetting FromConfiguration(SettingItem configuration)
        {
            return new EditionWidgetSetting(
                SettingReader.GetString(configuration, "Id", configuration.Id),
                SettingReader.GetString(configuration, "DataTypeName", configuration.Id),
                SettingReader.GetString(configuration, "WidgetCtrlId", "TextBox"));
        }
    }
}
