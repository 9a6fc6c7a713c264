/*
 * Holds the display settings of a parameter grid, starting from fixed defaults and overwriting
 * them from a configuration model. LoadConfiguration reads the General section attribute by
 * attribute, then builds the collections in dependency order. Style definitions come first, then
 * the style applications that point at them, then the columns that may name them, and last the
 * group bars and edition widgets. Release releases the styles, empties every collection and
 * restores the defaults. Loading twice without it appends every column again, while style ids
 * already present keep their first definition.
 */
using System.Collections.Generic;
using System.Drawing;
using CommonFmkBusinessLib.ExtPSGridGrouping.Model.Style;
using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;

namespace CommonFmkBusinessLib.ExtPSGridGrouping.Model
{
    /// <summary>
    /// The settings of a parameter grid, read from its configuration model (a parameter model
    /// given in the panel configuration):
    /// <code>
    /// CFG#General            attributes GridMode (Tree|Grid), DisplayColumnHeader, ColumnHeaderHeight, DisplayRowHeader,
    ///                        UniversalNodeStyle, HideNodeWithNoChild, AllowDuplicateParameter, MultiSelection,
    ///                        OptimizedRootDataSourceId, ShowParameterTableBorders, FooterPanelId, FontName, FontSize,
    ///                        DefaultTextColor, DefaultReadonlyBackColor, GridBackColor, GridLineColor, GroupBarMainColor,
    ///                        GroupBarDarkColor, ReadOnlyCellBackColor, ReadOnlyColumnBackColor
    /// CFG#Columns            one parameter (or sub-configuration) per column (see ColumnSetting)
    /// (the items of the other sections are parameters or sub-configurations as well)
    /// CFG#GroupBars          one per group bar (Id, NodeTypeId, LinkedAttributeName, StyleElementName, StyleElementType)
    /// CFG#EditionWidgets     one per data type (DataTypeName, WidgetCtrlId)
    /// CFG#StyleDefinitions   one per style (Id, Type, FontName, Bold, Italic, FontSize, FontColor, BackColor, Bitmap...)
    /// CFG#StyleApplications  one per application (Id, Type, StyleId, StyleElementValue, ColumnId, GroupBarId, NodeId, AreaNumber)
    /// </code>
    /// Colours are names, #RRGGBB or "R,G,B".
    /// </summary>
    public class PSGridSetting
    {
        /// <summary>
        /// Style definitions by id. The first definition of an id is kept, and later ones with the
        /// same id are ignored.
        /// </summary>
        public Dictionary<string, StyleDefinitionSetting> styleDefSettingDict = new Dictionary<string, StyleDefinitionSetting>();
        /// <summary>
        /// Style applications by id. Only applications whose style was found in styleDefSettingDict
        /// are kept.
        /// </summary>
        public Dictionary<string, StyleApplicationSetting> styleAppSettingDict = new Dictionary<string, StyleApplicationSetting>();

        /// <summary>
        /// Filled in configuration order and then sorted by ColumnNumber.
        /// </summary>
        private readonly List<ColumnSetting> columnSettings = new List<ColumnSetting>();
        /// <summary>
        /// Unlike the style dictionaries, a later group bar with the same id replaces the earlier
        /// one.
        /// </summary>
        private readonly Dictionary<string, GroupBarSetting> groupBarSettings = new Dictionary<string, GroupBarSetting>();
        /// <summary>
        /// A later widget for the same data type name replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, EditionWidgetSetting> editionWidgetSettings = new Dictionary<string, EditionWidgetSetting>();

        public PSGridSetting()
        {
            SetDefaults();
        }

        #region Settings

        /// <summary>Turns a bitmap path of the configuration into a full path (optional).</summary>
        public KernelGetFullAbsoluteBitmapsPath BitmapsPathResolver { get; set; }

        public eGridMode GridMode { get; set; }

        public bool DisplayColumnHeader { get; set; }

        public int ColumnHeaderHeight { get; set; }

        public bool DisplayRowHeader { get; set; }

        public bool UniversalNodeStyle { get; set; }

        public bool HideNodeWithNoChild { get; set; }

        public bool AllowDuplicateParameter { get; set; }

        public bool MultiSelection { get; set; }

        public string OptimizedRootDataSourceId { get; set; }

        public bool ShowParameterTableBorders { get; set; }

        public string FooterPanelId { get; set; }

        public Font DefaultFont { get; set; }

        public Color DefaultTextColor { get; set; }

        public Color DefaultReadonlyBackColor { get; set; }

        public Color GridBackColor { get; set; }

        public Color GridLineColor { get; set; }

        public Color GroupBarMainColor { get; set; }

        public Color GroupBarDarkColor { get; set; }

        public Color ReadOnlyCellBackColor { get; set; }

        public Color ReadOnlyColumnBackColor { get; set; }

        /// <summary>The columns, in column number order.</summary>
        public IList<ColumnSetting> ColumnSettings
        {
            get { return columnSettings; }
        }

        /// <summary>The group bars by id.</summary>
        public Dictionary<string, GroupBarSetting> GroupBarSettings
        {
            get { return groupBarSettings; }
        }

        /// <summary>The edition widgets by data type name.</summary>
        public Dictionary<string, EditionWidgetSetting> EditionWidgetSettings
        {
            get { return editionWidgetSettings; }
        }

        #endregion

        /// <summary>Reads every setting from the configuration model (after Release).</summary>
        public void LoadConfiguration(IModel configurationModel)
        {
            // A null model leaves every setting as it was.
            if (configurationModel == null)
            {
                return;
            }

            IConfiguration generalConfiguration = configurationModel.GetConfiguration("General");
            // When the model has no General section, general is null. Every SettingReader call is
            // handed the current value as its third argument.
            SettingItem general = generalConfiguration != null ? new SettingItem(generalConfiguration) : null;
            GridMode = SettingReader.GetEnum(general, "GridMode", GridMode);
            DisplayColumnHeader = SettingReader.GetBool(general, "DisplayColumnHeader", DisplayColumnHeader);
            ColumnHeaderHeight = SettingReader.GetInt(general, "ColumnHeaderHeight", ColumnHeaderHeight);
            DisplayRowHeader = SettingReader.GetBool(general, "DisplayRowHeader", DisplayRowHeader);
            UniversalNodeStyle = SettingReader.GetBool(general, "UniversalNodeStyle", UniversalNodeStyle);
            HideNodeWithNoChild = SettingReader.GetBool(general, "HideNodeWithNoChild", HideNodeWithNoChild);
            AllowDuplicateParameter = SettingReader.GetBool(general, "AllowDuplicateParameter", AllowDuplicateParameter);
            MultiSelection = SettingReader.GetBool(general, "MultiSelection", MultiSelection);
            OptimizedRootDataSourceId = SettingReader.GetString(general, "OptimizedRootDataSourceId", OptimizedRootDataSourceId);
            ShowParameterTableBorders = SettingReader.GetBool(general, "ShowParameterTableBorders", ShowParameterTableBorders);
            FooterPanelId = SettingReader.GetString(general, "FooterPanelId", FooterPanelId);
            // The font is rebuilt only when the name or size differs. For example, FontSize 10
            // with no FontName gives new Font("Arial", 10), while matching values keep the
            // existing Font object.
            string fontName = SettingReader.GetString(general, "FontName", DefaultFont.Name);
            float fontSize = SettingReader.GetFloat(general, "FontSize", DefaultFont.Size);
            if (fontName != DefaultFont.Name || fontSize != DefaultFont.Size)
            {
                DefaultFont = new Font(fontName, fontSize);
            }
            DefaultTextColor = SettingReader.GetColor(general, "DefaultTextColor", DefaultTextColor);
            DefaultReadonlyBackColor = SettingReader.GetColor(general, "DefaultReadonlyBackColor", DefaultReadonlyBackColor);
            GridBackColor = SettingReader.GetColor(general, "GridBackColor", GridBackColor);
            GridLineColor = SettingReader.GetColor(general, "GridLineColor", GridLineColor);
            GroupBarMainColor = SettingReader.GetColor(general, "GroupBarMainColor", GroupBarMainColor);
            GroupBarDarkColor = SettingReader.GetColor(general, "GroupBarDarkColor", GroupBarDarkColor);
            ReadOnlyCellBackColor = SettingReader.GetColor(general, "ReadOnlyCellBackColor", ReadOnlyCellBackColor);
            ReadOnlyColumnBackColor = SettingReader.GetColor(general, "ReadOnlyColumnBackColor", ReadOnlyColumnBackColor);

            // Styles are read before the applications and columns because both look them up in
            // styleDefSettingDict.
            foreach (SettingItem configuration in Items(configurationModel, "StyleDefinitions"))
            {
                StyleDefinitionSetting style = StyleDefinitionSetting.FromConfiguration(configuration, BitmapsPathResolver);
                if (style.Id != null && !styleDefSettingDict.ContainsKey(style.Id))
                {
                    styleDefSettingDict.Add(style.Id, style);
                }
            }
            foreach (SettingItem configuration in Items(configurationModel, "StyleApplications"))
            {
                StyleApplicationSetting application = StyleApplicationSetting.FromConfiguration(configuration, styleDefSettingDict);
                // An application without a known style cannot be applied.
                if (application.Id != null && application.Style != null && !styleAppSettingDict.ContainsKey(application.Id))
                {
                    styleAppSettingDict.Add(application.Id, application);
                }
            }
            // Each item's position is the fallback for its ColumnNumber. Three items numbered
            // (none), 5, (none) get 0, 5 and 2, and after the sort they come out in the order
            // first, third, second.
            int number = 0;
            foreach (SettingItem configuration in Items(configurationModel, "Columns"))
            {
                columnSettings.Add(ColumnSetting.FromConfiguration(configuration, number++, BitmapsPathResolver, styleDefSettingDict));
            }
            // List.Sort is not stable, so columns with equal numbers may end up in either order.
            columnSettings.Sort((a, b) => a.ColumnNumber.CompareTo(b.ColumnNumber));
            foreach (SettingItem configuration in Items(configurationModel, "GroupBars"))
            {
                GroupBarSetting groupBar = GroupBarSetting.FromConfiguration(configuration);
                if (groupBar.Id != null)
                {
                    // Group bars without an id are dropped.
                    groupBarSettings[groupBar.Id] = groupBar;
                }
            }
            foreach (SettingItem configuration in Items(configurationModel, "EditionWidgets"))
            {
                EditionWidgetSetting widget = EditionWidgetSetting.FromConfiguration(configuration);
                if (widget.DataTypeName != null)
                {
                    // Widgets without a data type name are dropped.
                    editionWidgetSettings[widget.DataTypeName] = widget;
                }
            }
        }

        /// <summary>Forgets every setting read and goes back to the defaults.</summary>
        public void Release()
        {
            // Each style is released before the dictionary that holds it is cleared.
            foreach (StyleDefinitionSetting style in styleDefSettingDict.Values)
            {
                style.Release();
            }
            styleDefSettingDict.Clear();
            styleAppSettingDict.Clear();
            columnSettings.Clear();
            groupBarSettings.Clear();
            editionWidgetSettings.Clear();
            // Restores the constructor's defaults, so a following LoadConfiguration starts from
            // the same state as a new object.
            SetDefaults();
        }

        private void SetDefaults()
        {
            GridMode = eGridMode.Grid;
            DisplayColumnHeader = true;
            ColumnHeaderHeight = 22;
            DisplayRowHeader = false;
            UniversalNodeStyle = false;
            HideNodeWithNoChild = false;
            AllowDuplicateParameter = false;
            MultiSelection = false;
            OptimizedRootDataSourceId = null;
            ShowParameterTableBorders = true;
            FooterPanelId = null;
            // Arial 9 is the base font. LoadConfiguration compares FontName and FontSize against
            // it.
            DefaultFont = new Font("Arial", 9F);
            DefaultTextColor = Color.Black;
            // The same grey (217, 217, 217) is the default for all three read-only background
            // colours.
            DefaultReadonlyBackColor = Color.FromArgb(217, 217, 217);
            GridBackColor = Color.White;
            GridLineColor = Color.FromArgb(208, 215, 229);
            GroupBarMainColor = Color.FromArgb(147, 198, 227);
            GroupBarDarkColor = Color.FromArgb(0, 153, 203);
            ReadOnlyCellBackColor = Color.FromArgb(217, 217, 217);
            ReadOnlyColumnBackColor = Color.FromArgb(217, 217, 217);
        }

        /// <summary>
        /// Returns the items of one named configuration of the model, as SettingItem.ItemsOf lists
        /// them.
        /// </summary>
        private static IList<SettingItem> Items(IModel model, string configurationId)
        {
            return SettingItem.ItemsOf(model.GetConfiguration(configurationId));
        }
    }
}
