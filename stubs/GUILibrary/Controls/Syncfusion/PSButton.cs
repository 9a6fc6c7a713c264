// Stand-in for the missing GUI library: PSButton, the button of the screens (a ButtonAdv).
using System;
using System.ComponentModel;
using GUILibraryInterfaces.Common;
using Syncfusion.Windows.Forms;

namespace GUILibrary.Controls.Syncfusion
{
    /// <summary>
    /// The ButtonAdv used by the screens (Office2003 appearance set by the designers). It carries
    /// the designer-set links to the parameter model (PSEnabled, PSVisible, PSLabel, PSToolTip,
    /// PSBitmap) and the action of its click (EVTClick). As a push button (PushButton) each click
    /// toggles Pushed.
    /// </summary>
    public class PSButton : ButtonAdv
    {
        private readonly ActionProperty evtClick = new ActionProperty();
        private readonly PropertyModel psBitmap = new PropertyModel(0);
        private readonly PropertyModel psEnabled = new PropertyModel(1);
        private readonly PropertyModel psLabel = new PropertyModel(2);
        private readonly PropertyModel psToolTip = new PropertyModel(3);
        private readonly PropertyModel psVisible = new PropertyModel(4);
        private bool pushed;

        public PSButton()
        {
        }

        /// <summary>Raised when Pushed changes.</summary>
        public event EventHandler PushedChanged;

        /// <summary>The button is a toggle: each click flips Pushed.</summary>
        [DefaultValue(false)]
        public bool PushButton { get; set; }

        /// <summary>State of a push button.</summary>
        [DefaultValue(false)]
        public bool Pushed
        {
            get { return pushed; }
            set
            {
                if (pushed == value)
                {
                    return;
                }
                pushed = value;
                Invalidate();
                EventHandler handler = PushedChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ActionProperty EVTClick
        {
            get { return evtClick; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSBitmap
        {
            get { return psBitmap; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSEnabled
        {
            get { return psEnabled; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSLabel
        {
            get { return psLabel; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSToolTip
        {
            get { return psToolTip; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSVisible
        {
            get { return psVisible; }
        }

        protected override void OnClick(EventArgs e)
        {
            if (PushButton)
            {
                Pushed = !Pushed;
            }
            base.OnClick(e);
        }
    }
}
