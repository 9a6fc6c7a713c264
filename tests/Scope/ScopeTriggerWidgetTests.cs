/*
 * Opens the scope tab with one trigger condition already added on the drive's PRM#SPD parameter.
 * It then acts on the tab's TriggerControl and checks each change against the active trigger's
 * condition list in the scope model.
 */
using System.Linq;
using System.Windows.Forms;
using ScopeCommon;
using ScopeGUI;
using ScopeGUI.Architecture;
using Tests.Start;
using Xunit;

namespace Tests.Scope
{
    /// <summary>The trigger widget of the scope tab: a trigger level edited at the parameter's width, a condition switched off and deleted on the widget reaches the scope model.</summary>
    [Collection("Start")]
    public class ScopeTriggerWidgetTests : StartFixture
    {
        [Fact]
        public void TriggerWidget_EditsTheLevelAtTheParameterWidth_DisablesAndDeletesTheTriggerCondition()
        {
            ScopeGUIBrick scope = start.Kernel.ElementsProvider.GetElements<ScopeGUIBrick>()[0];
            string path = ((ParametersManager.Valorizations.Parameters.IParameter)start.Drive.ParametersManager.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#SPD")).Path;
            // The condition is added through the trigger controller before the panel opens, so the
            // widget shows it when it is built.
            Assert.True(scope.Controller.TriggerController.AddParameter(new TriggerParamControlInfo { Path = path, DeviceName = "DEV#Drive", Enabled = true, Code = "SPD" }));
            ScopePanel.ScopePanelContainer panel = (ScopePanel.ScopePanelContainer)Open("ScopeTabPage");
            // The first trigger's conditions are read from the active trigger of the active scope,
            // and each assert below checks them directly.
            var conditions = scope.ServicesManager.GetService<IScopeConfiguration>().ActiveScope.Triggers.ActiveTrigger.TriggerList[0].Conditions;
            // OfType and Single require exactly one TriggerControl named TriggerControl inside the
            // trigger widget.
            ScopePanel.Widgets.Trigger.TriggerControl control = panel.TriggerWidget.Controls.Find("TriggerControl", true).OfType<ScopePanel.Widgets.Trigger.TriggerControl>().Single();

            Assert.DoesNotContain(control.SupportedTriggerTypes, t => t.Id == "WindowsIn");   // the Standard view: a single edge trigger
            // The control's data type follows the parameter's width, Byte16 here.
            Assert.Equal(TextBoxType.Byte16, control.DataType);
            control.HighLevel = "12";
            Assert.Equal("12", control.HighLevel);
            // The assert follows right after the setter with no message pumping, so disabling
            // reaches the model's condition at once.
            control.Enable = false;
            Assert.False(conditions.Single(c => c.ParameterPath == path).Enabled);
            // DeleteItem on the widget removes the condition for this path from the model's list.
            panel.TriggerWidget.DeleteItem();
            Assert.DoesNotContain(conditions, c => c.ParameterPath == path);
            start.GuiManager.ClosePanel("ScopeTabPage");
        }
    }
}
