/*
 * Gives flat grid presenters their configuration model. InitializePresenter finds the panel's XML
 * configuration through the first GUI manager, loads its first Model element into a parameters
 * manager, and passes the resulting model to the subclass's LoadConfiguration override. The model
 * is kept in that parameters manager under its id, so later panels using the same id reuse it.
 * Subclasses then walk the model's "Columns" and "ContextMenu" parameters and call
 * SetColumnAttribute or SetContextMenuAttribute, which map recognised attribute ids onto
 * ColumnSetting and ContextMenuItem properties and ignore the rest. Numbers use invariant culture,
 * and enums accept a number, a name or a displayed label.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using GUILibraryInterfaces.UIPresenter;
using GUIManager.Architecture;
using GUIManager.Common;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;

namespace CommonFmkBusinessLib.FlatGrid
{
    /// <summary>
    /// Base of the flat grid business presenters. InitializePresenter loads the grid's
    /// configuration model (the first &lt;Model id=".."&gt; of the panel's XML configuration, loaded
    /// into the drive's extra data parameters manager) and hands it to LoadConfiguration, where the
    /// subclass builds its FlatGridSetting; SetColumnAttribute and SetContextMenuAttribute copy the
    /// attributes of one "Columns" / "ContextMenu" parameter into a setting.
    /// </summary>
    public abstract class FlatGridBusinessPresenter : FunctionalBusinessPresenter
    {
        /// <summary>
        /// Both ids are appended to kernel.DomainId; the first is tried before the second when
        /// looking up the parameters manager.
        /// </summary>
        protected const string ExtraDataModuleElementId = "#DEV#Drive#DeviceModule.CD.ExtraData.ParameterModel";
        protected const string SystemExtraDataModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        /// <summary>The grid's configuration model (null when the panel has none).</summary>
        protected IModel ConfigurationModel { get; private set; }

        public override bool InitializePresenter(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                // An empty id keeps the panelId already held, so a presenter can be reinitialised
                // without passing it again.
                panelId = id;
            }
            // Reset so the flag only records a release after the latest initialisation.
            IsReleasePresenterCalled = false;
            ConfigurationModel = LoadPanelModel(panelId);
            // A panel without a configuration model still opens, with the layout of its designer.
            if (ConfigurationModel != null)
            {
                LoadConfiguration(ConfigurationModel);
            }
            else
            {
                System.Diagnostics.Trace.WriteLine("FlatGridBusinessPresenter: no grid configuration model for panel " + panelId);
            }
            // Always reports success, whether or not a model was found.
            return true;
        }

        public override bool ReleasePresenter()
        {
            // Only the flag changes; ConfigurationModel and the loaded model stay as they are.
            IsReleasePresenterCalled = true;
            return true;
        }

        /// <summary>Builds the grid settings from the configuration model.</summary>
        public virtual void LoadConfiguration(IModel model)
        {
        }

        /// <summary>
        /// Loads (once) the model described in the panel's configuration and returns it; null when
        /// the panel, its configuration or a parameters manager to hold it is missing.
        /// </summary>
        protected IModel LoadPanelModel(string id)
        {
            // Each missing prerequisite gives null rather than an exception, which
            // InitializePresenter treats as having no model.
            if (kernel == null || kernel.ElementsProvider == null || string.IsNullOrEmpty(id))
            {
                return null;
            }
            IList<GUIManagerBrick> guiManagers = kernel.ElementsProvider.GetElements<GUIManagerBrick>();
            // Only the first GUI manager brick is asked for panel data.
            PanelData panelData = guiManagers != null && guiManagers.Count > 0 ? guiManagers[0].GetPanelData(id) : null;
            if (panelData == null || string.IsNullOrEmpty(panelData.Configuration))
            {
                return null;
            }
            // A null resolver keeps the parser from fetching external DTDs or entities named in
            // the configuration text.
            XmlDocument configuration = new XmlDocument { XmlResolver = null };
            try
            {
                configuration.LoadXml(panelData.Configuration);
            }
            catch (XmlException e)
            {
                System.Diagnostics.Trace.WriteLine("FlatGridBusinessPresenter: configuration of " + id + " is not XML: " + e.Message);
                return null;
            }
            // GetElementsByTagName searches the whole document, so the first Model element in
            // document order is used wherever it is nested; one without an id attribute means no
            // model.
            XmlNodeList models = configuration.GetElementsByTagName("Model");
            if (models.Count == 0 || models[0].Attributes == null || models[0].Attributes["id"] == null)
            {
                return null;
            }
            string modelId = models[0].Attributes["id"].Value;
            // The drive's extra data manager is preferred; the system one is used only when the
            // first lookup returns null.
            ParametersManagerBrick pm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + ExtraDataModuleElementId)
                ?? kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + SystemExtraDataModuleElementId);
            if (pm == null)
            {
                return null;
            }
            // The model text is loaded only when no model with this id exists yet; an already
            // loaded model with the same id is reused even if this panel's XML differs.
            if (pm.GetModel(modelId) == null)
            {
                pm.LoadModelFromText(models[0].OuterXml);
            }
            // Looked up again after loading, so null comes back if the loaded text did not produce
            // a model under modelId.
            return pm.GetModel(modelId);
        }

        #region Column and menu settings

        /// <summary>Copies the attributes of a "Columns" parameter into the column setting.</summary>
        protected void SetColumnAttribute(ColumnSetting columnSetting, IDictionary<string, IExtendedAttribute> columnAttributes)
        {
            if (columnSetting == null || columnAttributes == null)
            {
                return;
            }
            foreach (KeyValuePair<string, IExtendedAttribute> attribute in columnAttributes)
            {
                // The dictionary key, not the attribute's own id, selects the property.
                ApplyColumnAttribute(columnSetting, attribute.Key, attribute.Value);
            }
        }

        /// <summary>Same, for a parameter whose attributes come as a list.</summary>
        protected void SetColumnAttribute(ColumnSetting columnSetting, IEnumerable<IAttribute> columnAttributes)
        {
            if (columnSetting == null || columnAttributes == null)
            {
                return;
            }
            foreach (IAttribute attribute in columnAttributes)
            {
                if (attribute != null)
                {
                    // Here the attribute's Id selects the property; null entries are skipped.
                    ApplyColumnAttribute(columnSetting, attribute.Id, attribute);
                }
            }
        }

        /// <summary>Copies the attributes of a "ContextMenu" parameter into the menu entry.</summary>
        protected void SetContextMenuAttribute(ContextMenuItem contextMenuItem, IDictionary<string, IExtendedAttribute> contextMenuAttributes)
        {
            if (contextMenuItem == null || contextMenuAttributes == null)
            {
                return;
            }
            foreach (KeyValuePair<string, IExtendedAttribute> attribute in contextMenuAttributes)
            {
                ApplyMenuAttribute(contextMenuItem, attribute.Key, attribute.Value);
            }
        }

        protected void SetContextMenuAttribute(ContextMenuItem contextMenuItem, IEnumerable<IAttribute> contextMenuAttributes)
        {
            if (contextMenuItem == null || contextMenuAttributes == null)
            {
                return;
            }
            foreach (IAttribute attribute in contextMenuAttributes)
            {
                if (attribute != null)
                {
                    ApplyMenuAttribute(contextMenuItem, attribute.Id, attribute);
                }
            }
        }

        private void ApplyColumnAttribute(ColumnSetting columnSetting, string key, IAttribute value)
        {
            if (value == null || key == null)
            {
                return;
            }
            switch (key)
            {
                // Unknown keys fall through the switch untouched, so extra attributes in a
                // "Columns" parameter are ignored.
                case "Id":
                    columnSetting.Id = value.AsString();
                    break;
                case "Label":
                    // The label takes the displayed value, while the id takes the raw string.
                    columnSetting.Label = value.AsDisplayedValue();
                    break;
                case "ColIndex":
                    // A missing or non-numeric index becomes 0 through ToInt.
                    columnSetting.ColIndex = ToInt(value);
                    break;
                case "ReadOnly":
                    columnSetting.ReadOnly = value.AsBoolean();
                    break;
                case "Visible":
                    columnSetting.Visible = value.AsBoolean();
                    break;
                case "Resizable":
                // Both spellings set the same property, and only True or False result; NotSet is
                // never produced here.
                case "Resizeable":
                    columnSetting.Resizeable = value.AsBoolean() ? DataGridViewTriState.True : DataGridViewTriState.False;
                    break;
                case "ColumnDisplayType":
                    columnSetting.ColumnDisplayType = ToEnum(value, ColumnDisplayType.Text);
                    break;
                case "Mutable":
                    columnSetting.Mutable = value.AsBoolean();
                    break;
                case "AutoSizeMode":
                    columnSetting.AutoSizeMode = ToEnum(value, DataGridViewAutoSizeColumnMode.NotSet);
                    break;
                case "FillWeight":
                    {
                        float weight;
                        // Unlike ColIndex, an unparsable weight leaves the previous FillWeight in
                        // place; "2.5" parses whatever the regional settings.
                        if (float.TryParse(value.AsString(), NumberStyles.Float, CultureInfo.InvariantCulture, out weight))
                        {
                            columnSetting.FillWeight = weight;
                        }
                        break;
                    }
                case "IsSortable":
                    columnSetting.IsSortable = value.AsBoolean();
                    break;
            }
        }

        private void ApplyMenuAttribute(ContextMenuItem item, string key, IAttribute value)
        {
            if (value == null || key == null)
            {
                return;
            }
            switch (key)
            {
                case "MenuElementType":
                    item.Type = ToEnum(value, MenuElementType.ContextMenuItem);
                    break;
                case "MenuText":
                    item.ItemText = value.AsDisplayedValue();
                    break;
                case "MenuImage":
                    {
                        string path = value.AsString();
                        // Non-empty paths are turned into absolute bitmap paths through the
                        // kernel; an empty path, or no kernel, keeps the value unchanged.
                        item.ItemImagePath = !string.IsNullOrEmpty(path) && kernel != null ? kernel.GetFullAbsoluteBitmapsPath(path) : path;
                        break;
                    }
                case "Id":
                    item.Id = value.AsString();
                    break;
            }
        }

        private static int ToInt(IAttribute value)
        {
            int number;
            // Any text that isn't an invariant-culture integer, including null, gives 0.
            return int.TryParse(value.AsString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : 0;
        }

        /// <summary>An enumeration from the attribute's number, code or label; fallback otherwise.</summary>
        private static T ToEnum<T>(IAttribute value, T fallback) where T : struct
        {
            string text = value.AsString();
            int number;
            // Numeric text wins and is converted with Enum.ToObject, which accepts numbers outside
            // the defined members; "2" gives the member with value 2.
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return (T)Enum.ToObject(typeof(T), number);
            }
            T parsed;
            // Then the raw string and finally the displayed label are tried as member names,
            // ignoring case; for example "text" gives ColumnDisplayType.Text.
            if (Enum.TryParse(text, true, out parsed) || Enum.TryParse(value.AsDisplayedValue(), true, out parsed))
            {
                return parsed;
            }
            return fallback;
        }

        #endregion
    }
}
