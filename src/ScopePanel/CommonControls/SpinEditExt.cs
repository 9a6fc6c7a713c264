using System;
using System.Windows.Forms;
using System.ComponentModel;
using ScopeCommon;

namespace ScopePanel.CommonControls
{
    /// <summary>
    ///     Avanced spin edit extension of spinedit for 
    ///     incremented and decremented events feature
    /// 
    /// </summary>
    public class SpinEditExt : NumericUpDown
    {
        #region                 -EVENTS-

        public EventHandler<EventArgs<string>> Incremented { get; set; }
        public EventHandler<EventArgs<string>> Decremented { get; set; }

        #endregion

        #region -METHODS-
        /// <summary>
        /// Does not call the base method, so the control's own Value never changes. The up arrow
        /// and Up key only raise Incremented (with null args), and a subscriber must apply the
        /// step.
        /// </summary>
        public override void UpButton()
        {
            if (Incremented != null)
            {
                Incremented(this, null);
            }
        }

        /// <summary>
        /// Same as UpButton: Value is left as is, and only Decremented is raised, with null args.
        /// </summary>
        public override void DownButton()
        {
            if (Decremented != null)
            {
                Decremented(this, null);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
