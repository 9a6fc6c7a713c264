using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonFmkHmiLib.Controls.ExtPSGridGrouping;
using CommonFmkHmiLib.HierarchicalGridPanel;
using GUIManager.Architecture;
using GUILibraryInterfaces.DataObjects.TreeViewScreenPanel;
using Kernel.Architecture;
using ParametersManager.Architecture;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// The hierarchical parameter grid: 059 GridPanel with 034 GridPanelBusinessPresenter through
    /// the GUI manager; the grid configuration model comes from the panel configuration, the rows
    /// from a data source group of the device's parameter model.
    /// </summary>
    [Collection("Start")]
    public class GridPanelTests
    {
        [Fact]
        public void TheGridShowsTheParametersOfTheDataSource()
        {
            DtmKernel kernel = new DtmKernel("FORTIS");
            GUIManagerBrick gui = new GUIManagerBrick("FORTIS" + GUIManagerBrick.ElementIdSuffix, kernel);
            kernel.RegisterElement(gui);
            ParametersManagerBrick parameters = new ParametersManagerBrick("FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel", kernel);
            kernel.RegisterElement(parameters);
            ParametersManagerBrick extra = new ParametersManagerBrick("FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel", kernel);
            kernel.RegisterElement(extra);
            kernel.Start();
            parameters.LoadModelFromText(@"<Models><Model id='DeviceParameters'><Configuration id='RAM'>
  <Parameter id='SPD'><Attribute id='Value' type='UInt32' value='5'/></Parameter>
  <Parameter id='CUR'><Attribute id='Value' type='UInt32' value='2'/></Parameter></Configuration>
 <Group id='DS'><Attribute id='GroupName' type='String' value='Motor'/><ParameterRef path='CFG#RAM|PRM#SPD' key='SPD'/><ParameterRef path='CFG#RAM|PRM#CUR' key='CUR'/></Group></Model></Models>");
            extra.LoadModelFromText(@"<Models><Model id='ExtraDataPM'><Configuration id='X'/></Model><Model id='Environment'><Configuration id='States'><Configuration id='ApplicativeStates'>
 <Attribute id='AllowModification' type='Boolean' value='true'/><Attribute id='EditingMode' type='Boolean' value='false'/></Configuration></Configuration></Model></Models>");
            string gridConfiguration = @"<GridConfiguration><ParameterManagerPortId value='" + parameters.parameterManagerPort.PMId + @"'/><Model id='GridCfg'>
 <Configuration id='General'><Attribute id='GridMode' type='String' value='Grid'/></Configuration>
 <Configuration id='Columns'>
   <Parameter id='Name'><Attribute id='Label' type='String' value='Name'/><Attribute id='ColumnNumber' type='Int32' value='0'/><Attribute id='IsReadOnly' type='Boolean' value='true'/><Attribute id='Hidden' type='Boolean' value='false'/></Parameter>
   <Parameter id='CurrentValue'><Attribute id='Label' type='String' value='Value'/><Attribute id='ColumnNumber' type='Int32' value='1'/><Attribute id='Hidden' type='Boolean' value='false'/></Parameter>
 </Configuration></Model></GridConfiguration>";
            gui.RegisterPanel("Grid", typeof(GridPanel), typeof(CommonFmkBusinessLib.HierarchicalGrid.GridPanelBusinessPresenter), gridConfiguration);

            using (Form form = new Form())
            {
                GridPanel panel = (GridPanel)gui.OpenPanel("Grid");
                panel.Dock = DockStyle.Fill;
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents();
                var presenter = gui.GetPanelData("Grid").Presenter;
                presenter.SetPropertyValue("Grid", "UI_OWNER_ID_NAME_PROPERTY", "DEV#Drive");
                presenter.SetPropertyValue("Grid", "REGISTER_CLIENT#DEV#Drive", new object[] { "DEV#Drive", extra.parameterManagerPort, parameters.parameterManagerPort });
                LinkSetting link = new LinkSetting("Grid", "TV", "Motor", "Grid") { DataSourceId = "DS", ClientOwnerId = "DEV#Drive" };
                panel.UpdatePropertyValue("DATA_SOURCE_DATASET", link);
                panel.UpdatePropertyValue("POPULATE_GRID", link);
                for (int i = 0; i < 20; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }

                ExtPSGridGrouping grid = (ExtPSGridGrouping)typeof(GridPanel).GetField("psGrid1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                Assert.Equal(2, grid.Table.Records.Count);
                Assert.Equal(new[] { "MDL#DeviceParameters|GRP#DS|PRM#SPD", "MDL#DeviceParameters|GRP#DS|PRM#CUR" }, grid.GetRows().Select(r => r.Id).ToArray());
                Assert.Equal(new[] { "Name", "CurrentValue" }, grid.GetColumnOrder().Select(c => c.Id).ToArray());
                Assert.Equal("5", grid.Table.Records[0].GetValue("CurrentValue"));
                gui.ClosePanel("Grid");
            }
        }
    }
}
