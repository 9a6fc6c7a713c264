/*
 * Builds four buttons once, docks the bar at the bottom, and shows only the buttons that the
 * current DialogBoxStyle calls for. Each button carries its result code in Tag, and a single click
 * handler forwards that code through ButtonClickedEvent. Any change of style or size re-runs the
 * right-to-left layout of the visible buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// Row of dialog buttons laid out from the right. ButtonClickedEvent gives the code of the
    /// clicked button: 0 Cancel, 1 OK, 4 Apply, 5 Help (DialogBoxResult values).
    /// </summary>
    public class CommandBar : UserControl
    {
        /// <summary>
        /// result is the clicked button's code, taken from its Tag.
        /// </summary>
        public delegate void CommandBarActionHandler(object sender, int result);

        public event CommandBarActionHandler ButtonClickedEvent;

        /// <summary>
        /// The buttons are public fields, so a host can reach them directly.
        /// </summary>
        public Button buttonOk;
        public Button buttonCancel;
        public Button buttonApply;
        public Button buttonHelp;

        /// <summary>
        /// The starting style shows OK and Cancel.
        /// </summary>
        private DialogBoxStyle dialogBoxStyle = DialogBoxStyle.MOk_Cancel;
        /// <summary>
        /// Gap in pixels between buttons and from the right edge.
        /// </summary>
        private const int Space = 6;

        public CommandBar()
        {
            buttonOk = CreateButton("buttonOk", "OK", (int)DialogBoxResult.OK);
            buttonCancel = CreateButton("buttonCancel", "Cancel", (int)DialogBoxResult.Cancel);
            buttonApply = CreateButton("buttonApply", "Apply", (int)DialogBoxResult.Apply);
            buttonHelp = CreateButton("buttonHelp", "Help", (int)DialogBoxResult.Help);
            Height = 40;
            Dock = DockStyle.Bottom;
            // Runs after all four buttons exist, because UpdateButtons and LayoutButtons use every
            // one of them.
            UpdateButtons();
        }

        public DialogBoxStyle DialogBoxStyle
        {
            get { return dialogBoxStyle; }
            set
            {
                dialogBoxStyle = value;
                // A new style immediately re-applies visibility and layout.
                UpdateButtons();
            }
        }

        private Button CreateButton(string name, string text, int code)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Size = new Size(75, 23);
            button.Tag = code;
            button.Click += OnButtonClick;
            Controls.Add(button);
            return button;
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // With no subscribers, clicks are ignored.
            if (button != null && ButtonClickedEvent != null)
            {
                ButtonClickedEvent(this, (int)button.Tag);
            }
        }

        private void UpdateButtons()
        {
            // OK shows for every style except None. Apply shows only for OkApplyCancel. For
            // example, OKHelp shows OK and Help without Cancel.
            bool ok = dialogBoxStyle != DialogBoxStyle.None;
            bool cancel = dialogBoxStyle == DialogBoxStyle.Normal || dialogBoxStyle == DialogBoxStyle.MOk_Cancel
                || dialogBoxStyle == DialogBoxStyle.OkCancelHelp || dialogBoxStyle == DialogBoxStyle.OkApplyCancel;
            bool apply = dialogBoxStyle == DialogBoxStyle.OkApplyCancel;
            bool help = dialogBoxStyle == DialogBoxStyle.OKHelp || dialogBoxStyle == DialogBoxStyle.OkCancelHelp;

            // Visible and Enabled are set together, so a hidden button is also disabled.
            buttonOk.Visible = buttonOk.Enabled = ok;
            buttonCancel.Visible = buttonCancel.Enabled = cancel;
            buttonApply.Visible = buttonApply.Enabled = apply;
            buttonHelp.Visible = buttonHelp.Enabled = help;
            LayoutButtons();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutButtons();
        }

        private void LayoutButtons()
        {
            // Guards calls from OnSizeChanged that happen before the constructor has created the
            // buttons.
            if (buttonOk == null)
            {
                return;
            }
            int right = Width - Space;
            // Buttons are placed from the right in this order, so they read OK, Cancel, Apply,
            // Help from left to right. Example: with Width 400, Cancel sits at 319 and OK at 238.
            foreach (Button button in new[] { buttonHelp, buttonApply, buttonCancel, buttonOk })
            {
                if (button.Visible)
                {
                    button.Left = right - button.Width;
                    // Centres each button vertically. With Height 40 and a button 23 high, Top is
                    // 8.
                    button.Top = (Height - button.Height) / 2;
                    right = button.Left - Space;
                }
            }
        }
    }
}
