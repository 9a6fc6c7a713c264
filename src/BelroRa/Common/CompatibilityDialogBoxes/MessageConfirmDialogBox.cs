using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using static CommonDtmShared.CommonEnums;

namespace BelroRa.Common.CompatibilityDialogBoxes
{
    /// <summary>
    /// The warnings and confirmations that no dialog class of the tree shows (their panel ids in
    /// data/GUIModule/Panels.Transfer.xml and Panels.Online.xml): the caller's user data as text
    /// (texts, rows of lists, an object's properties) over OK and Cancel. Result[0] is 1 (OK) or
    /// 0 (Cancel), or ModalResult.OK/Cancel under the context "ModalResult" (callers that compare
    /// with ModalResult values), the rest the user data.
    /// </summary>
    public class MessageConfirmDialogBox : PSDialogBoxGeneric
    {
        private readonly TextBox text = new TextBox { Name = "text", Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

        public MessageConfirmDialogBox()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Name = "buttonCancel", Text = "Cancel" };
            Button ok = new Button { Name = "buttonOk", Text = "OK" };
            cancel.Click += (sender, e) => Close(ModalResult.Cancel);
            ok.Click += (sender, e) => Close(ModalResult.OK);
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(text);
            Controls.Add(buttons);
            Size = new Size(440, 280);
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            List<string> lines = new List<string>();
            foreach (object item in userData ?? new object[0])
            {
                if (item is string)
                {
                    lines.Add((string)item);
                }
                else if (item is IEnumerable)
                {
                    foreach (object row in (IEnumerable)item)
                    {
                        lines.Add(row is IEnumerable && !(row is string) ? string.Join("  ", ((IEnumerable)row).Cast<object>()) : System.Convert.ToString(row));
                    }
                }
                else if (item != null && !(item is bool) && !(item is Image))
                {
                    lines.AddRange(item.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + ": " + p.GetValue(item, null)));
                }
            }
            text.Lines = lines.ToArray();
        }

        private void Close(ModalResult answer)
        {
            Result[0] = LayoutContext == "ModalResult" ? (object)answer : (int)answer;
            if (answer == ModalResult.OK)
            {
                ValidateAndClose();
            }
            else
            {
                CloseDialogBox();
            }
        }
    }
}
