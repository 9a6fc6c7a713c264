using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using GUILibraryInterfaces.UIPresenter;

namespace GUILibraryInterfaces.BaseClassContainer
{
    /// <summary>
    /// Base of every screen-side panel. The GUI manager creates it, gives it its panel id and
    /// panel provider, asks it for its screen presenter (CreateHMIPresenter), then builds its
    /// layout. Property values pushed by the business side land in SetPropertyValue.
    /// </summary>
    public class PanelContainer : UserControl, IPanelContainer
    {
        /// <summary>
        /// Used by panels whose provider was not set by the GUI manager.
        /// </summary>
        public static IPanelProvider DefaultPanelProvider { get; set; }

        /// <summary>
        /// Id given by SetPanelId (the GUI manager's panel id).
        /// </summary>
        protected string panelId;
        protected HMIPresenter hmiPresenter;
        private readonly Dictionary<string, object> propertyValues = new Dictionary<string, object>();
        private readonly Dictionary<string, string> presenterProperties = new Dictionary<string, string>();
        private bool canBeClosed = true;

        public PanelContainer()
        {
        }

        /// <summary>
        /// Raised after SetPropertyValue stored a value (name, new value).
        /// </summary>
        public event EventHandler<PanelPropertyChangedEventArgs> PanelPropertyChanged;

        #region Designer properties

        private readonly GUILibraryInterfaces.Common.PropertyModel psBackColor = new GUILibraryInterfaces.Common.PropertyModel(0);
        private readonly GUILibraryInterfaces.Common.PropertyModel psVisible = new GUILibraryInterfaces.Common.PropertyModel(0);
        private readonly GUILibraryInterfaces.Common.PropertyModel psWidgetIdentifer = new GUILibraryInterfaces.Common.PropertyModel(0);

        /// <summary>
        /// Parameter-model binding of the panel's back colour, visibility and widget id, set by
        /// the panel designers.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GUILibraryInterfaces.Common.PropertyModel PSBackColor
        {
            get { return psBackColor; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GUILibraryInterfaces.Common.PropertyModel PSVisible
        {
            get { return psVisible; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GUILibraryInterfaces.Common.PropertyModel PSWidgetIdentifer
        {
            get { return psWidgetIdentifer; }
        }

        #endregion

        #region Identity

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PanelId
        {
            get { return panelId; }
        }

        public virtual void SetPanelId(string panelId)
        {
            this.panelId = panelId;
        }

        /// <summary>
        /// The provider used by GetPanel; falls back to DefaultPanelProvider.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPanelProvider PanelProvider { get; set; }

        /// <summary>
        /// Context given to the last BuildLayout.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LayoutContext { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLayoutBuilt { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsUnloaded { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanBeClosed
        {
            get { return canBeClosed; }
            set { canBeClosed = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DisplayWarningBeforeClosing { get; set; }

        #endregion

        #region Presenter

        /// <summary>
        /// Creates the screen presenter of the panel. The base one only relays requests and
        /// applies the standard property events.
        /// </summary>
        public virtual HMIPresenter CreateHMIPresenter(string id)
        {
            return new HMIPresenterGeneric(id, this);
        }

        /// <summary>
        /// Returns the presenter of the panel, created by CreateHMIPresenter on first call.
        /// </summary>
        public virtual HMIPresenter GetHMIPresenter(string id)
        {
            if (hmiPresenter == null)
            {
                hmiPresenter = CreateHMIPresenter(id);
            }
            return hmiPresenter;
        }

        /// <summary>
        /// The presenter returned by GetHMIPresenter (null before).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HMIPresenter CurrentHMIPresenter
        {
            get { return hmiPresenter; }
        }

        /// <summary>
        /// Asks the panel provider for the panel registered under panelId; null when there is no
        /// provider or no such panel.
        /// </summary>
        public virtual IPanelContainer GetPanel(string panelId)
        {
            IPanelProvider provider = PanelProvider ?? DefaultPanelProvider;
            if (provider == null || string.IsNullOrEmpty(panelId))
            {
                return null;
            }
            return provider.GetPanel(panelId, this);
        }

        #endregion

        #region Layout

        public virtual void BuildLayout(string context)
        {
            LayoutContext = context;
            IsLayoutBuilt = true;
            IsUnloaded = false;
        }

        public virtual void DestroyLayout()
        {
            IsLayoutBuilt = false;
        }

        /// <summary>
        /// Releases the presenter; the panel is not shown again after this.
        /// </summary>
        public virtual void Unload()
        {
            IsLayoutBuilt = false;
            IsUnloaded = true;
            if (hmiPresenter != null)
            {
                try
                {
                    hmiPresenter.Release();
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine("PanelContainer.Unload: " + ex.Message);
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>Container that hosts this panel (null when it is shown on its own).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPanelContainer PanelContainerOwner { get; set; }

        /// <summary>Name of the type of the object whose properties the panel shows (null: none).</summary>
        [Browsable(false)]
        public string PropertyObjectType { get; set; }

        /// <summary>
        /// Stores a property value pushed to the panel.
        /// </summary>
        public virtual void SetPropertyValue(string propertyName, object propertyValue)
        {
            if (propertyName == null)
            {
                return;
            }
            propertyValues[propertyName] = propertyValue;
            EventHandler<PanelPropertyChangedEventArgs> handler = PanelPropertyChanged;
            if (handler != null)
            {
                handler(this, new PanelPropertyChangedEventArgs(propertyName, propertyValue));
            }
        }

        /// <summary>
        /// Value last stored by SetPropertyValue, or null.
        /// </summary>
        public virtual object GetPropertyValue(string propertyName)
        {
            object value;
            if (propertyName != null && propertyValues.TryGetValue(propertyName, out value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Applies a property event from the business side; by default it is stored.
        /// </summary>
        public virtual void ApplyProperty(string propertyName, object propertyValue)
        {
            SetPropertyValue(propertyName, propertyValue);
        }

        /// <summary>
        /// Stores a presenter property read from the panel configuration.
        /// </summary>
        public virtual void SetPresenterProperty(string propertyName, string propertyValue)
        {
            if (propertyName != null)
            {
                presenterProperties[propertyName] = propertyValue;
            }
        }

        /// <summary>
        /// Stores the value when the panel accepts it; false for a null name.
        /// </summary>
        public virtual bool UpdatePropertyValue(string propertyName, object propertyValue)
        {
            if (propertyName == null)
            {
                return false;
            }
            propertyValues[propertyName] = propertyValue;
            return true;
        }

        #endregion

        #region Configuration, culture and help

        /// <summary>
        /// XML configuration of the panel (GetPanelData(id).Configuration), set by the GUI manager.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Configuration { get; private set; }

        public virtual void SetConfiguration(string buffer)
        {
            Configuration = buffer;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CultureInfo UICulture { get; private set; }

        /// <summary>
        /// Switches the panel and the panels it contains to newCulture.
        /// </summary>
        public virtual void ChangeUICulture(CultureInfo newCulture)
        {
            UICulture = newCulture;
            foreach (Control child in Controls)
            {
                PanelContainer childPanel = child as PanelContainer;
                if (childPanel != null)
                {
                    childPanel.ChangeUICulture(newCulture);
                }
            }
        }

        /// <summary>
        /// Help key (F1) on the panel: OnDTMHelpRequested decides; Cancel marks it handled.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            CancelEventArgs args = new CancelEventArgs();
            OnDTMHelpRequested(args);
            if (args.Cancel)
            {
                hevent.Handled = true;
                return;
            }
            base.OnHelpRequested(hevent);
        }

        /// <summary>
        /// Shows the help of the panel's presenter for the panel id; set Cancel to stop other
        /// help handling.
        /// </summary>
        protected virtual void OnDTMHelpRequested(CancelEventArgs helpEventArgs)
        {
            if (hmiPresenter != null && hmiPresenter.HelpManager != null && !string.IsNullOrEmpty(panelId))
            {
                helpEventArgs.Cancel = hmiPresenter.ShowHelp2(panelId);
            }
        }

        #endregion

        #region Referenced panels

        /// <summary>
        /// Has the container load (through its panel provider) the panel it references, for the
        /// given owner.
        /// </summary>
        protected void GetReferencedPanel(string ownerId, ReferencedPanelContainer container)
        {
            if (container != null)
            {
                container.LoadReferencedPanel(this, ownerId);
            }
        }

        /// <summary>Has the container release the panel it loaded for the given owner.</summary>
        protected void ReleaseReferencedPanel(string ownerId, ReferencedPanelContainer container)
        {
            if (container != null)
            {
                container.ReleaseReferencedPanel(ownerId);
            }
        }

        #endregion
    }

    public class PanelPropertyChangedEventArgs : EventArgs
    {
        public PanelPropertyChangedEventArgs(string propertyName, object propertyValue)
        {
            PropertyName = propertyName;
            PropertyValue = propertyValue;
        }

        public string PropertyName { get; private set; }

        public object PropertyValue { get; private set; }
    }
}
