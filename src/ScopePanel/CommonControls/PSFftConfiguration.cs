/*
 * Lets the user edit an FftSettings object: SetUserData stores the settings passed in (or
 * defaults), BuildLayout copies them into the starting-point text box and the two combo boxes, and
 * OK writes the controls back into that same object. The response goes into the first slot of
 * Result as "OK" plus the settings, or as "Cancel" alone. Typing in the starting-point box is
 * limited to digit keys and Backspace through a KeyDown/KeyPress pair.
 */
using System.ComponentModel;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using ScopeCommon;

namespace ScopePanel.CommonControls
{
    [ToolboxItem(false)]
    public sealed partial class PSFftConfiguration : PSDialogBoxGeneric
    {
        /// <summary>
        /// Set by SetUserData to either the passed object or a new default; ValidateDialog writes
        /// the edits into this same instance.
        /// </summary>
        private FftSettings fftSettings;
        /// <summary>
        /// Set by KeyDown on every keystroke and read by the KeyPress that follows it to decide
        /// whether to drop the character.
        /// </summary>
        private bool nonNumberEntered;

        /// <summary>
        /// Casts the combo index straight to the enum, so the three combo items must stay in the
        /// same order as the FftDisplayMode values.
        /// </summary>
        FftDisplayMode FftDisplayMode
        {
            get { return (FftDisplayMode) cmbDisplayMode.SelectedIndex;  } 
            set { cmbDisplayMode.SelectedIndex = (int) value; }
        }

        int NumberOfPoints
        {
            get
            {
                int returnValue;
                // Parses the shown item text; if it is not an integer the point count falls back
                // to 128.
                if (!int.TryParse(cmbNberOfPoints.SelectedItem.ToString(), out returnValue))
                    returnValue = 128;

                return returnValue;
            }
            set
            {
                // Any value other than 128, 256, 512 or 1024 selects the first entry, so 2048
                // would show index 0.
                switch (value)
                {
                    case 128:
                        cmbNberOfPoints.SelectedIndex = 0;
                        break;

                    case 256:
                        cmbNberOfPoints.SelectedIndex = 1;
                        break;

                    case 512:
                        cmbNberOfPoints.SelectedIndex = 2;
                        break;

                    case 1024:
                        cmbNberOfPoints.SelectedIndex = 3;
                        break;

                    default:
                        cmbNberOfPoints.SelectedIndex = 0;
                        break;
                }
            }
        }

        int StartingPoint
        {
            get
            {
                int returnValue;
                // An empty or unparsable box leaves returnValue at 0, so a blank field gives
                // starting point 0.
                int.TryParse(txtStartingPoint.Text, out returnValue);
                return returnValue;
            }
            set { txtStartingPoint.Text = value.ToString(); }
        }

        public PSFftConfiguration()
        {
            InitializeComponent();
            commandBar.ButtonClickedEvent += OnButtonClicked;
        }

        public override void Unload()
        {
            commandBar.ButtonClickedEvent -= OnButtonClicked;
            fftSettings = null;
            base.Unload();
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);

            // Without settings from SetUserData the controls keep their designer defaults.
            if (fftSettings == null)
                return;

            StartingPoint = fftSettings.StartingPoint;
            NumberOfPoints = fftSettings.NumberOfPoints;
            FftDisplayMode = fftSettings.FftDisplayMode;
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            if (userData == null)
                return;
            // If the first argument is not an FftSettings, defaults from Constants with Linear
            // display mode are used instead.
            fftSettings = userData[0] as FftSettings ?? new FftSettings(Constants.FFT_STARTING_POINT, Constants.FFT_NUMBER_POINT, FftDisplayMode.Linear);
        }

        private void OnButtonClicked(object sender, int result)
        {
            switch (result)
            {
                // 0 cancels and 1 validates; any other code writes nothing to Result but still
                // closes.
                case 0:
                    CancelDialog();
                    break;

                case 1:
                    ValidateDialog();
                    break;
            }

            // Closing follows the write to Result in both handled cases.
            CloseDialogBox();
        }

        private void ValidateDialog()
        {
            // With no settings the controls are not read, and the OK response carries null.
            if (fftSettings != null)
            {
                fftSettings.StartingPoint = StartingPoint;
                fftSettings.NumberOfPoints = NumberOfPoints;
                fftSettings.FftDisplayMode = FftDisplayMode;
            }

            // User 0 is always the response
            ((object[]) Result)[0] = new object[]{ "OK", fftSettings};
        }

        private void CancelDialog()
        {
            // User 0 is always the response
            ((object[]) Result)[0] = new object[] { "Cancel"};
        }

        /// <summary>
        /// Marking the event handled stops the rejected character from reaching the text box.
        /// </summary>
        private void txtStartingPoint_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (nonNumberEntered)
                e.Handled = true;
        }

        /// <summary>
        /// For the same keystroke this runs before KeyPress; only D0–D9, NumPad0–NumPad9 and
        /// Backspace leave the flag false.
        /// </summary>
        private void txtStartingPoint_KeyDown(object sender, KeyEventArgs e)
        {
            // Initialize the flag to false.
            nonNumberEntered = false;

            // Determine whether the keystroke is a number from the top of the keyboard.
            if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
            {
                // Determine whether the keystroke is a number from the keypad.
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                {
                    // Determine whether the keystroke is a backspace.
                    if (e.KeyCode != Keys.Back)
                    {
                        // A non-numerical keystroke was pressed.
                        // Set the flag to true and evaluate in KeyPress event.
                        nonNumberEntered = true;
                    }
                }
            }
        }
    }
}
