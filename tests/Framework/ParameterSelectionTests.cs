using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GUIManager.Architecture;
using GUILibraryInterfaces.DialogBox;
using Kernel.Architecture;
using ParametersManager.Architecture;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// The parameter selection dialog (059) with its business presenter (034): the columns come
    /// from the dialog's configuration model, the supported and current parameters from groups of
    /// the device's parameter model.
    /// </summary>
    [Collection("Start")]
    public class ParameterSelectionTests
    {
        private static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        [Fact]
        public void TheDialogListsSupportedAndCurrentParameters()
        {
            DtmKernel kernel = new DtmKernel("FORTIS");
            GUIManagerBrick gui = new GUIManagerBrick("FORTIS" + GUIManagerBrick.ElementIdSuffix, kernel);
            kernel.RegisterElement(gui);
            ParametersManagerBrick parameters = new ParametersManagerBrick("FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel", kernel);
            kernel.RegisterElement(parameters);
            kernel.Start();
            parameters.LoadModelFromText(@"<Models><Model id='DeviceParameters'><Configuration id='RAM'>
  <Parameter id='SPD'><Attribute id='Value' type='UInt32' value='5'/><Attribute id='LongLabel' type='String' value='Speed'/><Attribute id='mbAddress' type='String' value='100'/></Parameter>
  <Parameter id='CUR'><Attribute id='Value' type='UInt16' value='2'/><Attribute id='LongLabel' type='String' value='Current'/><Attribute id='mbAddress' type='String' value='101'/></Parameter></Configuration>
 <Group id='Supported'><ParameterRef path='CFG#RAM|PRM#SPD' key='SPD'/><ParameterRef path='CFG#RAM|PRM#CUR' key='CUR'/></Group>
 <Group id='Current'><ParameterRef path='CFG#RAM|PRM#SPD' key='SPD'/></Group></Model></Models>");
            // The dialog recognises the check column by its label (the resource COLUMN_SELECTED).
            string selectedLabel = new System.Resources.ResourceManager("CommonFmkHmiLib.Properties.Resources", typeof(CommonFmkHmiLib.Dialogs.ParameterSelection.ParameterSelectionDialog).Assembly).GetString("COLUMN_SELECTED");
            string configuration = @"<Cfg><ParameterManagerPortId value='" + parameters.parameterManagerPort.PMId + @"'/><Model id='SelCols'><Configuration id='Columns'>
 <Parameter id='Selected'><Attribute id='Label' type='String' value='" + selectedLabel + @"'/><Attribute id='DisplayParamAttributeName' type='String' value='Selected'/></Parameter>
 <Parameter id='Code'><Attribute id='Label' type='String' value='Code'/><Attribute id='DisplayParamAttributeName' type='String' value='Code'/></Parameter>
 <Parameter id='LongLabel'><Attribute id='Label' type='String' value='Label'/><Attribute id='DisplayParamAttributeName' type='String' value='LongLabel'/></Parameter>
 <Parameter id='BitLength'><Attribute id='Label' type='String' value='Bits'/><Attribute id='DisplayParamAttributeName' type='String' value='BitLength'/></Parameter>
 <Parameter id='Address'><Attribute id='Label' type='String' value='Address'/><Attribute id='DisplayParamAttributeName' type='String' value='Address'/></Parameter>
</Configuration></Model></Cfg>";
            gui.RegisterPanel("ParamSel", typeof(CommonFmkHmiLib.Dialogs.ParameterSelection.ParameterSelectionDialog), typeof(CommonFmkBusinessLib.ParameterSelection.ParamSelectionBusinessPresenter), configuration);

            using (Form form = new Form())
            {
                PSDialogBoxGeneric dialog = (PSDialogBoxGeneric)gui.OpenPanel("ParamSel");
                form.Controls.Add(dialog);
                form.Show();
                dialog.SetUserData(new ParameterSelectionDialogSettings("Supported", "Current", 5, true, true, true));
                Application.DoEvents();

                Dictionary<string, ListView> lists = All(dialog).OfType<ListView>().ToDictionary(l => l.Name);
                Assert.Equal(new[] { "SPD" }, lists["lvSelectedParamters"].Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
                Assert.Equal(2, lists["lvAllParamters"].Items.Count);
                gui.ClosePanel("ParamSel");
            }
        }
    }
}
