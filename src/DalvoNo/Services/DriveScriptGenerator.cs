/*
 * A minimal page with a path box, an option check box that starts hidden, an Export button and a
 * result label. The option's visibility is set at build time from an info request and later from
 * "OptionControlVisible" events delivered through the presenter callback. Export sends the path
 * with a fixed true flag and shows the returned value after "Export: ".
 */
using System.Windows.Forms;
using CommonDtmPanels.Common;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.Services
{
    /// <summary>
    /// Plain page of the drive script generator: Export writes the parameters to the script file
    /// named in the text box; the option control is shown as the business side tells.
    /// </summary>
    public class DriveScriptGenerator : SketchViewCommonPanel
    {
        private readonly TextBox path = new TextBox { Name = "txtPath", Dock = DockStyle.Top };
        private readonly CheckBox option = new CheckBox { Name = "chkOption", Dock = DockStyle.Top, Visible = false };
        private readonly Label result = new Label { Name = "lblResult", Dock = DockStyle.Top };

        public DriveScriptGenerator()
        {
            Button export = new Button { Name = "btnExport", Text = "Export", Dock = DockStyle.Top };
            export.Click += delegate { result.Text = "Export: " + hmiPresenter.SendPerformActionRequest("Export", new object[] { path.Text, true }); };
            // Top-docked controls stack in reverse collection order, so the path box ends up on
            // top, then the option, the Export button and the result label.
            Controls.AddRange(new Control[] { result, export, option, path });
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // The presenter is created on the first call and stored both as hmiPresenter and as
            // SketchViewPresenter; later calls return that same instance.
            return hmiPresenter ?? (SketchViewPresenter = hmiPresenter = new PageEventPresenter(id, this, message =>
            {
                HMIEventMessage shown = message as HMIEventMessage;
                if (shown != null && shown.HmiEvent == "OptionControlVisible")
                {
                    option.Visible = (bool)shown.Value;
                }
            }));
        }

        public override void BuildLayout(string context)
        {
            // true.Equals shows the option only for a boxed true answer. A null answer or one of
            // another type hides it.
            option.Visible = true.Equals(hmiPresenter.SendGetInfoRequest("OptionControlVisible"));
            base.BuildLayout(context);
        }
    }
}
