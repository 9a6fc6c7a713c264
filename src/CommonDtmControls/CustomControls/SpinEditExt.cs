/*
 * Changes NumericUpDown so its arrow buttons never alter the number. Each press only invokes the
 * OnIncremented or OnDecremented delegate, leaving the caller to compute and write the new value.
 */
using System;
using System.Windows.Forms;
using CommonDtmShared.Common;

namespace CommonDtmControls.CustomControls
{
    public class SpinEditExt : NumericUpDown
    {

        public override void UpButton()
        {
            if (this.OnIncremented != null)
            {
                // Passes null arguments; SpinEditControl ignores them and reads its text box
                // instead.
                this.OnIncremented.Invoke(this, null);
            }
        }

        public override void DownButton()
        {
            if (this.OnDecremented != null)
            {
                this.OnDecremented.Invoke(this, null);
            }
        }

        #region Public Properties

        public EventHandler<EventArgs<string>> OnIncremented { get; set; }

        public EventHandler<EventArgs<string>> OnDecremented { get; set; }
        #endregion
        
        #region Component Designer generated code
        private ToolTip toolTipSpinEditExt;
        private System.ComponentModel.IContainer components;
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipSpinEditExt = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // SpinEditExt
            // 
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
     
        #endregion
     
    }
}
