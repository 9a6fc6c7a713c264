using System.ComponentModel;
using System.Windows.Forms;

namespace ScopePanel.CommonControls
{
    /// <summary>
    /// A check box drawn as a button, so each click flips Checked and the button stays pressed
    /// while checked.
    /// </summary>
    public class ToggleButton : CheckBox
    {
        private IContainer components;

        #region -CONSTRUCTORS-

        public ToggleButton()
            : base()
        {
            this.InitializeComponent();
            // Set after InitializeComponent so the designer setup does not reset it.
            Appearance = Appearance.Button; //like a toogle button
        }

        #endregion

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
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
