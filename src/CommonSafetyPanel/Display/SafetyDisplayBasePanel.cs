/*
 * Hosts a single safety display sub-panel, chosen by a mode name, and swaps it in as this
 * control's only child. The mode comes from the presenter's "SafetyIOMappingMode" info on the
 * first BuildLayout, or from the SetSafetyMode and WarningMessageExists setters, and all three
 * routes end in ShowSafetyConfiguration. That method moves itself onto the UI thread and turns the
 * default mode into the DSM one. It then clears the children, destroys the panel shown before,
 * builds the new one from GetPanel, docks it to fill and adds it.
 */
using System;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using System.Drawing;
using CommonSafetyPanel.Properties;

namespace CommonSafetyPanel.Display
{
    public partial class SafetyDisplayBasePanel : SketchViewCommonPanel
    {
        #region Declaration

        /// <summary>
        /// Member names are the accepted mode strings. Enum.Parse in ShowSafetyConfiguration throws
        /// for any other text, and the parsed name is also the key passed to GetPanel and
        /// BuildLayout, so renaming a member changes both.
        /// </summary>
        private enum SafetyMode
        {
            SafetyDisplayDefaultPanel,
            SafetyDisplayDSMPanel,
            SafetyDisplayISMPanel
        }

        private Font fontObj;
        private LinkLabel lnkLabel;
        private string _safetyMode;
        private bool _layoutBuilt;
        /// <summary>
        /// Panel currently shown as the child, kept so that the next mode switch can call
        /// DestroyLayout on it first.
        /// </summary>
        private IPanelContainer _oldPanel;

        public string SetSafetyMode
        {
            get => _safetyMode;
            // Setting the mode rebuilds the display at once, even when the value is unchanged.
            set
            {
                _safetyMode = value;
                ShowSafetyConfiguration(_safetyMode);               
            }
        }

        #endregion

        /// <summary>
        /// Clears only these two fields; _layoutBuilt stays true, so a later BuildLayout on this
        /// instance does nothing.
        /// </summary>
        public override void DestroyLayout()
        {
            fontObj = null;
            lnkLabel = null;
            base.DestroyLayout();
        }

        #region Properities

        public Object WarningMessageExists
        {
            set
            {
                // Acts only while the designer's warning control is still a child, that is, before
                // ShowSafetyConfiguration first clears the children. The value's text must be a
                // SafetyMode name.
                if (Controls.ContainsKey("safetyDisplayWarning1"))
                    ShowSafetyConfiguration(value.ToString());
            }
        }

        #endregion

        #region Event_Handler

        private void LnkLabel_Click(object sender, EventArgs e)
        {
            // Does nothing when no presenter has been created yet.
            hmiPresenter?.SendPerformActionRequest("DisplaySafetyConfTabPage", null);
        }

        #endregion

        #region Constructor

        public SafetyDisplayBasePanel()
        {
            InitializeComponent();
        }

        #endregion

        #region Overloaded method

        /// <summary>
        /// BuildLayout
        /// </summary>
        /// <param name="context"></param>
        public override void BuildLayout(string context)
        {
            // Runs once per instance, and not at all while a child named lnlSafetyConfLabel is
            // present. The sub-panel is populated before the base layout is built.
            if (_layoutBuilt == false && !IsImportWarningWindowExists())
            {
                PopulateDisplaySafetyPanelSections();
                base.BuildLayout(context);
                _layoutBuilt = true;
            }
        }

        private bool IsImportWarningWindowExists()
        {
            return (Controls.ContainsKey("lnlSafetyConfLabel"));
        }

        #endregion
       
        /// <summary>
        /// Populates the Display Safety Panel with the common views for Safety and Safety Integrated content
        /// </summary>
        private void PopulateDisplaySafetyPanelSections()
        {
            string safetyMode = hmiPresenter.GetInfo("SafetyIOMappingMode")?.ToString();
            // A missing mode leaves the designer content in place.
            if (safetyMode != null)
            {
                this.SetSafetyMode = safetyMode;
            }           
        }

        private void ShowSafetyConfiguration(string safetyDisplayPanel)
        {
            // Parsing happens before the thread check, so an unknown name throws on the calling
            // thread. When no window handle exists yet, the whole method runs on the calling
            // thread.
            SafetyMode safetyDisplayMode = (SafetyMode)Enum.Parse(typeof(SafetyMode), safetyDisplayPanel);
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() => ShowSafetyConfiguration(safetyDisplayPanel)));
                return;
            }
            
            // Example: "SafetyDisplayDefaultPanel" is shown as SafetyDisplayDSMPanel.
            if (safetyDisplayMode.Equals(SafetyMode.SafetyDisplayDefaultPanel))
            {
                safetyDisplayMode = SafetyMode.SafetyDisplayDSMPanel;
            }
            
            // This also removes the designer warning control, so WarningMessageExists has no
            // effect from then on.
            Controls.Clear();
            //clear previous display
            if (_oldPanel != null)
            {
                var oldPanel = _oldPanel as SafetyDisplayBasePanel;
                oldPanel?.DestroyLayout();
                Controls.Clear();
            }
            var pnl = GetPanel(safetyDisplayMode.ToString());
            _oldPanel = pnl;

            // When GetPanel returns null, the display stays empty and _oldPanel is null.
            if (pnl != null)
            {
                var panel = pnl as SafetyDisplayBasePanel;
                pnl.BuildLayout(safetyDisplayMode.ToString());
                if (panel != null) panel.Dock = DockStyle.Fill;

                // The add is synchronous, so the new panel is in Controls before this method
                // returns.
                Controls.Add((Control)pnl);
            } 
        }

        /// <summary>
        /// CreateHMIPresenter
        /// </summary>
        /// <param name="id"></param>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // Created lazily once; later calls return the same presenter and ignore their id.
            if (hmiPresenter == null)
            {
                hmiPresenter = new SafetyDisplayPanelHmiPresenter(id, this);
            }
            return hmiPresenter;
        }

        /// <summary>
        /// GetHMIPresenter
        /// </summary>
        /// <param name="id"></param>
        public override HMIPresenter GetHMIPresenter(string id)
        {
            // Ignores id and returns null until CreateHMIPresenter has run.
            return hmiPresenter;
        }
    }
}
