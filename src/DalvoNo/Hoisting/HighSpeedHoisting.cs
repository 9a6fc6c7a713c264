using System.ComponentModel;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using DalvoNo.Properties;

namespace DalvoNo.Hoisting
{
    /// <summary>
    /// Definition of HighSpeedHoisting panel.
    /// </summary>
    public partial class HighSpeedHoisting : SketchViewCommonPanel
    {
        #region Private Fields

        private bool _layoutBuilt;
        #endregion

        
        #region Constructors

        /// <summary>
        /// Initializes the HighSpeedHoisting panel.
        /// </summary>
        public HighSpeedHoisting()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// If controls are added/removed from the panel, these lists are rebuilt.
        /// Layout is updated.
        /// </summary>
        /// <param name="context">Context custom string. Example PRF.</param>
        public override void BuildLayout(string context)
        {

            // Name binding and event wiring run only on the first build after construction,
            // DestroyLayout or Unload, so repeated builds do not attach handlers twice.
            if (!_layoutBuilt)
            {
                BindLinkedParameterNames(Controls);
                BindEventHanders(Controls);
            }
            // The sketch view control list is rebuilt on every call, so controls added or removed
            // since the last build are picked up.
            PopulateSketchViewControlsList(Controls);
            

            if (!_layoutBuilt)
            {
                // The base layout and tooltip flag are set up once per build cycle; later calls
                // only refresh the control list.
                base.BuildLayout(context);
                isTooltipNeeded = true;
            }
            // Set last, so both guarded blocks above see the same state within one call.
            _layoutBuilt = true;
        }

        /// <summary>
        /// Resets the layout state and destroys the layout.
        /// </summary>
        public override void DestroyLayout()
        {
            // Cleared so the next BuildLayout binds and builds again from scratch.
            _layoutBuilt = false;
            base.DestroyLayout();
        }

        /// <summary>
        /// Resets the layout state and unloads the panel.
        /// </summary>
        public override void Unload()
        {
            // Cleared for the same reason as in DestroyLayout.
            _layoutBuilt = false;
            base.Unload();
        }

        /// <summary>
        /// Thread safe way of setting the controls values.
        /// </summary>
        /// <param name="controlInfo">Control to be updated.</param>
        public override void SetControlValue(CommonDtmShared.Common.SketchviewControlInfo controlInfo)
        {
            if (InvokeRequired)
            {
                // Calls from other threads are posted to the UI thread and this method is run
                // again there, without waiting for it.
                BeginInvoke(new MethodInvoker(() => SetControlValue(controlInfo)));
                return;
            }
            // A missing info or a null value leaves the control unchanged.
            if (controlInfo != null && controlInfo.Value != null)
            {
                base.SetControlValue(controlInfo);
            }
        }

        /// <summary>
        /// Update panel labels when the sketchview screen is selected.
        /// </summary>
        /// <param name="context">Context custom string. Example PSWin, PSDet, PRF.</param>
        public override void OnSetContext(string context)
        {
            base.OnSetContext(context);
            Title = Resources.HoistingSettings_Header;
            Description = Resources.Hoisting_HighSpeedHoistingDesc;
            Image = Resources.Hoisting_Enabled;
        }

        /// <summary>
        /// Update panel labels when the sketchview screen is set active.
        /// </summary>
        /// <param name="e">Event argumetns.</param>
        public override void OnSetActive(CancelEventArgs e)
        {
            base.OnSetActive(e);
            // This screen never offers Cancel while it is active.
            CancelButtonEnable = false;
        }

       
        #endregion
    }
}
