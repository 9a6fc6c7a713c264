// Stand-in for the missing functions manager's message box: MessageDialog, the window behind DisplayMessageDialogBox (buttons from MsgStyle/MsgBt).
namespace DD.FM.Architecture
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A plain message box: icon, the message lines, a row of buttons. It answers with the MsgBt
    /// of the button pressed; closing the window without pressing a button answers the
    /// configuration's default result button.
    /// </summary>
    public static class MessageDialog
    {
        /// <summary>
        /// The buttons a message box shows, in display order. A style naming buttons gives them
        /// (Cancel alone gets an OK beside it); a style naming none takes them from the default
        /// button: OK → OK; Cancel → OK, Cancel; Yes/No → Yes, No; Abort/Retry/Ignore → the three;
        /// Continue → Continue, Cancel; a numbered button → the numbered buttons up to it.
        /// </summary>
        public static IList<MsgBt> GetButtons(MsgStyle style, MsgBt defaultButton)
        {
            List<MsgBt> buttons = new List<MsgBt>();
            int numbered = (int)style & (int)MsgStyle.MSG_STY3;
            if (numbered != 0)
            {
                if ((numbered & (int)MsgStyle.BTN3) != 0)
                {
                    buttons.Add(MsgBt.MSG_BT3);
                }
                if ((numbered & (int)MsgStyle.BTN1) != 0)
                {
                    buttons.Add(MsgBt.MSG_BT1);
                }
                if ((numbered & (int)MsgStyle.BTN2) != 0)
                {
                    buttons.Add(MsgBt.MSG_BT2);
                }
                return buttons;
            }

            if (Has(style, MsgStyle.Yes))
            {
                buttons.Add(MsgBt.Yes);
            }
            if (Has(style, MsgStyle.No))
            {
                buttons.Add(MsgBt.No);
            }
            if (Has(style, MsgStyle.OK) || (Has(style, MsgStyle.msgStyleCancelButton) && buttons.Count == 0 && !Has(style, MsgStyle.Retry) && !Has(style, MsgStyle.Abort)))
            {
                buttons.Add(MsgBt.OK);
            }
            if (Has(style, MsgStyle.Retry))
            {
                buttons.Add(MsgBt.Retry);
            }
            if (Has(style, MsgStyle.Abort))
            {
                buttons.Add(MsgBt.Abort);
            }
            if (Has(style, MsgStyle.msgStyleCancelButton))
            {
                buttons.Add(MsgBt.Cancel);
            }
            if (buttons.Count > 0)
            {
                return buttons;
            }

            switch (defaultButton)
            {
                case MsgBt.Cancel:
                    buttons.Add(MsgBt.OK);
                    buttons.Add(MsgBt.Cancel);
                    break;
                case MsgBt.Yes:
                case MsgBt.No:
                    buttons.Add(MsgBt.Yes);
                    buttons.Add(MsgBt.No);
                    break;
                case MsgBt.Abort:
                case MsgBt.Retry:
                case MsgBt.Ignore:
                    buttons.Add(MsgBt.Abort);
                    buttons.Add(MsgBt.Retry);
                    buttons.Add(MsgBt.Ignore);
                    break;
                case MsgBt.Continue:
                    buttons.Add(MsgBt.Continue);
                    buttons.Add(MsgBt.Cancel);
                    break;
                case MsgBt.MSG_BT1:
                    buttons.Add(MsgBt.MSG_BT1);
                    break;
                case MsgBt.MSG_BT2:
                    buttons.Add(MsgBt.MSG_BT1);
                    buttons.Add(MsgBt.MSG_BT2);
                    break;
                case MsgBt.MSG_BT3:
                    buttons.Add(MsgBt.MSG_BT3);
                    buttons.Add(MsgBt.MSG_BT1);
                    buttons.Add(MsgBt.MSG_BT2);
                    break;
                default:
                    buttons.Add(MsgBt.OK);
                    break;
            }
            return buttons;
        }

        /// <summary>Text of a button among the given buttons.</summary>
        public static string GetButtonText(MsgBt button, IList<MsgBt> buttons)
        {
            switch (button)
            {
                case MsgBt.OK: return "OK";
                case MsgBt.Cancel: return "Cancel";
                case MsgBt.Abort: return "Abort";
                case MsgBt.Retry: return "Retry";
                case MsgBt.Ignore: return "Ignore";
                case MsgBt.Yes: return "Yes";
                case MsgBt.No: return "No";
                case MsgBt.Continue: return "Continue";
                case MsgBt.MSG_BT1:
                    if (buttons.Count == 1)
                    {
                        return "OK";
                    }
                    return buttons.Contains(MsgBt.MSG_BT3) ? "No" : "Yes";
                case MsgBt.MSG_BT2:
                    return buttons.Contains(MsgBt.MSG_BT3) ? "Cancel" : "No";
                case MsgBt.MSG_BT3:
                    return "Yes";
                default:
                    return button.ToString();
            }
        }

        /// <summary>
        /// Shows the message box and returns the button pressed. Without a screen, or when the
        /// environment variable DTM_MESSAGE_BOXES is "default" (unattended runs), it shows nothing
        /// and returns the default result button.
        /// </summary>
        public static MsgBt Show(MsgConf configuration, IList<string> messages)
        {
            if (configuration == null)
            {
                configuration = new MsgConf();
            }
            if (!DialogThread.CanShowWindows || Environment.GetEnvironmentVariable("DTM_MESSAGE_BOXES") == "default")
            {
                return configuration.defaultResultButton;
            }
            return DialogThread.Run(owner => ShowWindow(owner, configuration, messages));
        }

        private static MsgBt ShowWindow(IWin32Window owner, MsgConf configuration, IList<string> messages)
        {
            IList<MsgBt> buttons = GetButtons(configuration.buttonsList, configuration.defaultResultButton);
            MsgBt answer = configuration.defaultResultButton;

            using (Form form = new Form())
            {
                form.Text = configuration.title ?? string.Empty;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = owner == null;
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                form.Padding = new Padding(12);

                TableLayoutPanel layout = new TableLayoutPanel();
                layout.AutoSize = true;
                layout.ColumnCount = 2;
                layout.RowCount = 2;

                Icon icon = GetIcon(configuration.iconType);
                if (icon != null)
                {
                    PictureBox picture = new PictureBox();
                    picture.Image = icon.ToBitmap();
                    picture.SizeMode = PictureBoxSizeMode.AutoSize;
                    picture.Margin = new Padding(0, 0, 12, 0);
                    layout.Controls.Add(picture, 0, 0);
                }

                Label text = new Label();
                text.AutoSize = true;
                text.MaximumSize = new Size(520, 0);
                text.Text = messages == null ? string.Empty : string.Join(Environment.NewLine, new List<string>(messages).ToArray());
                text.Name = "messageLabel";
                layout.Controls.Add(text, 1, 0);

                FlowLayoutPanel buttonRow = new FlowLayoutPanel();
                buttonRow.AutoSize = true;
                buttonRow.FlowDirection = FlowDirection.LeftToRight;
                buttonRow.Anchor = AnchorStyles.Right;
                buttonRow.Margin = new Padding(0, 12, 0, 0);
                foreach (MsgBt button in buttons)
                {
                    MsgBt value = button;
                    Button control = new Button();
                    control.Text = GetButtonText(button, buttons);
                    control.Name = "button" + control.Text;
                    control.AutoSize = true;
                    control.MinimumSize = new Size(80, 0);
                    control.Click += (sender, e) =>
                    {
                        answer = value;
                        form.DialogResult = DialogResult.OK;
                    };
                    buttonRow.Controls.Add(control);
                    if (button == configuration.defaultResultButton)
                    {
                        form.AcceptButton = control;
                        form.Shown += (sender, e) => control.Focus();
                    }
                }
                layout.Controls.Add(buttonRow, 0, 1);
                layout.SetColumnSpan(buttonRow, 2);
                form.Controls.Add(layout);

                if (owner != null)
                {
                    form.ShowDialog(owner);
                }
                else
                {
                    form.ShowDialog();
                }
            }
            return answer;
        }

        private static Icon GetIcon(MsgIco icon)
        {
            switch (icon)
            {
                case MsgIco.Information: return SystemIcons.Information;
                case MsgIco.Warning: return SystemIcons.Warning;
                case MsgIco.Error: return SystemIcons.Error;
                case MsgIco.Question: return SystemIcons.Question;
                default: return null;
            }
        }

        private static bool Has(MsgStyle style, MsgStyle flag)
        {
            return ((int)style & (int)flag) == (int)flag;
        }
    }
}
