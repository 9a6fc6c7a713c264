/*
 * Shows a module picture with pin labels on it and exposes the state of eighteen of those pins as
 * DisplayConfiguredStatus properties. Each StatusPinN setter turns a status into label colours
 * through SetStatusLabelBackColor. Each getter turns the label's back colour back into a status
 * through GetStatusLabelBackColor, so the colour itself is the only stored state. Tooltips are set
 * by assigning a two-item ArrayList to TooltipDesc. All three helpers re-post themselves to the UI
 * thread when called from another thread once the handle exists.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using CommonDtmShared.SafetyModule;
using GUILibraryInterfaces.UIPresenter;
using CommonSafetyPanel.Properties;
using System.ComponentModel;

namespace CommonSafetyPanel.Display
{
    /// <summary>
    /// Class to design the Panel for Display
    /// </summary>
    public partial class SafetyDisplayISM_PinLayout : SketchViewCommonPanel
    {
        #region Constructor

        public SafetyDisplayISM_PinLayout()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// SetStatusLabelBackColor
        /// </summary>
        /// <param name="label"></param>
        /// <param name="value"></param>
        private void SetStatusLabelBackColor(Label label, DisplayConfiguredStatus value)
        {
            // Off the UI thread the change is queued with BeginInvoke and applied later. Before
            // the handle exists, it runs directly on the calling thread.
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() => SetStatusLabelBackColor(label, value)));
                return;
            }

            if (label != null)
            {
                // A null label is skipped. Any value other than these three falls to default and
                // leaves the label's colours as they are.
                switch (value)
                {
                    case DisplayConfiguredStatus.ReadBack:
                        label.BackColor = Color.White;
                        label.ForeColor = Color.FromArgb(51, 51, 51);
                        break;
                    case DisplayConfiguredStatus.NotAssigned:
                        label.BackColor = Color.FromArgb(228, 127, 0);
                        label.ForeColor = Color.White;
                        break;
                    case DisplayConfiguredStatus.Active:
                        label.BackColor = Color.FromArgb(50, 173, 60);
                        label.ForeColor = Color.White;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads a status back from the label's BackColor, the reverse of SetStatusLabelBackColor.
        /// </summary>
        public DisplayConfiguredStatus GetStatusLabelBackColor(Label control)
        {
            // Off the UI thread this returns the enum's zero value at once and discards the queued
            // call's result, so a cross-thread read does not reflect the label.
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() => GetStatusLabelBackColor(control)));
                return default(DisplayConfiguredStatus);
            }

            // A null label counts as ReadBack.
            if (control == null) return DisplayConfiguredStatus.ReadBack;

            // Color.Equals compares how a colour was built as well as its ARGB value. The matches
            // below therefore rely on the exact Color values assigned in SetStatusLabelBackColor.
            if (control.BackColor.Equals(Color.White))
            {
                return DisplayConfiguredStatus.ReadBack;
            }
            else if (control.BackColor.Equals(Color.FromArgb(228, 127, 0)))
            {
                return DisplayConfiguredStatus.NotAssigned;
            }

            // Every other colour reads as Active, including the designer's grey (159, 164, 160).
            return DisplayConfiguredStatus.Active;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Set the tooltip description
        /// </summary>
        public ArrayList TooltipDesc
        {
            set
            {
                SetTooltipDesc(value);
            }
        }

        /// <summary>
        /// Set the tooltip description
        /// </summary>
        /// <param name="value"></param>
        private void SetTooltipDesc(ArrayList value)
        {
            // Queued to the UI thread when needed, in the same way as the status setter.
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() => SetTooltipDesc(value)));
                return;
            }

            if (value == null) return;

            // Lists of any other length are ignored. Item 0 is a control name and item 1 the
            // tooltip text, both taken through ToString.
            if (value.Count.Equals(2))
            {
                // Controls.ContainsKey and the indexer look only at this control's direct
                // children, here panel1, not at the pin labels inside it. An unknown name is
                // skipped.
                if (Controls.ContainsKey(value[0].ToString()))
                    toolTip1.SetToolTip(Controls[value[0].ToString()], value[1].ToString());
            }
        }

        #endregion

        #region Properities

        /// <summary>
        /// DefaultValue only tells the designer which value needs no serialization and what Reset
        /// restores. It sets nothing at runtime, where the starting status comes from the designer
        /// colours.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin4BackColor
        {
            // Each StatusPinN getter and setter forwards its own label to the two helpers, so all
            // of them share the threading and colour rules above.
            get { return GetStatusLabelBackColor(Pin4); }
            set { SetStatusLabelBackColor(Pin4, value); }
        }

        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin6BackColor
        {
            get { return GetStatusLabelBackColor(Pin6); }
            set { SetStatusLabelBackColor(Pin6, value); }
        }

        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin8BackColor
        {
            get { return GetStatusLabelBackColor(Pin8); }
            set { SetStatusLabelBackColor(Pin8, value); }
        }

        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin10BackColor
        {
            get { return GetStatusLabelBackColor(Pin10); }
            set { SetStatusLabelBackColor(Pin10, value); }
        }

        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin11BackColor
        {
            get { return GetStatusLabelBackColor(Pin11); }
            set { SetStatusLabelBackColor(Pin11, value); }
        }

        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin12BackColor
        {
            get { return GetStatusLabelBackColor(Pin12); }
            set { SetStatusLabelBackColor(Pin12, value); }
        }

        /// <summary>
        /// Pin13 starts with the designer's grey back colour, which the getter reports as Active
        /// until a setter recolours it.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.NotAssigned)]
        public DisplayConfiguredStatus StatusPin13BackColor
        {
            get { return GetStatusLabelBackColor(Pin13); }
            set { SetStatusLabelBackColor(Pin13, value); }
        }

        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin14BackColor
        {
            get { return GetStatusLabelBackColor(Pin14); }
            set { SetStatusLabelBackColor(Pin14, value); }
        }

        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin15BackColor
        {
            get { return GetStatusLabelBackColor(Pin15); }
            set { SetStatusLabelBackColor(Pin15, value); }
        }

        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin16BackColor
        {
            get { return GetStatusLabelBackColor(Pin16); }
            set { SetStatusLabelBackColor(Pin16, value); }
        }

        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin17BackColor
        {
            get { return GetStatusLabelBackColor(Pin17); }
            set { SetStatusLabelBackColor(Pin17, value); }
        }

        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin18BackColor
        {
            get { return GetStatusLabelBackColor(Pin18); }
            set { SetStatusLabelBackColor(Pin18, value); }
        }

        /// <summary>
        /// Pin19 also starts grey and reads as Active until it is set.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.NotAssigned)]
        public DisplayConfiguredStatus StatusPin19BackColor
        {
            get { return GetStatusLabelBackColor(Pin19); }
            set { SetStatusLabelBackColor(Pin19, value); }
        }

        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin20BackColor
        {
            get { return GetStatusLabelBackColor(Pin20); }
            set { SetStatusLabelBackColor(Pin20, value); }
        }

        /// <summary>
        /// Assigning a status from a background thread returns before the colour changes, so
        /// reading it back straight away can still give the old status.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin21BackColor
        {
            get { return GetStatusLabelBackColor(Pin21); }
            set { SetStatusLabelBackColor(Pin21, value); }
        }

        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin22BackColor
        {
            get { return GetStatusLabelBackColor(Pin22); }
            set { SetStatusLabelBackColor(Pin22, value); }
        }

        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin23BackColor
        {
            get { return GetStatusLabelBackColor(Pin23); }
            set { SetStatusLabelBackColor(Pin23, value); }
        }

        /// <summary>
        /// Pins 1, 2, 3, 5, 7 and 9 have no property like this one; their colours stay as the
        /// designer set them.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.ReadBack)]
        public DisplayConfiguredStatus StatusPin24BackColor
        {
            get { return GetStatusLabelBackColor(Pin24); }
            set { SetStatusLabelBackColor(Pin24, value); }
        }

        #endregion

    }

}
