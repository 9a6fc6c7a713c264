/*
 * Shared layout constants: panel width ratios as fractions, a minimum widget height, the key
 * strings Label, Value and Id, and small integers.
 */
namespace ScopePanel.CommonControls
{
    class ScopeConstants
    {
        public const double  _MinSettingPanelWidthRatio = 0.2;
        public const double _MinTracePanelWidthRatio = 0.65;
        public const int _MinWidgetHeight = 25;
        public const string LABEL = "Label";
        public const string VALUE = "Value";
        public const string ID = "Id";
        public const int Number_0 = 0;
        public const int Number_1 = 1;
        public const int Number_2 = 2;

    }
}
