/*
 * Shows, in a three-column details list, the parameters of a model's data set that meet every
 * filter condition. Each of the three setters stores its input and then rebuilds the whole list
 * through Fill, so they can be called in any order. The list stays empty until both a model and a
 * data set id are set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using GUILibraryInterfaces.FunctionalPanel;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace GUIDeviceLibrary.Compare
{
    /// <summary>
    /// The compare result panel: lists the parameters of a model's data set (a group, or every configuration's parameters when
    /// the model has no such group) that pass the filter (attribute id → value), with their value and compare value.
    /// </summary>
    public class CompareResult : FunctionalPanel
    {
        protected IKernel kernel = KernelRegistry.Current;

        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private IModel model;
        private string dataSetId;
        private Dictionary<string, string> filter = new Dictionary<string, string>();

        public CompareResult()
        {
            list.Columns.Add("Parameter", 120);
            list.Columns.Add("Value", 120);
            list.Columns.Add("CompareValue", 120);
            Controls.Add(list);
        }

        protected void SetDataSourcePM(IParametersManagerPort parametersManager, string modelId)
        {
            // A null parameters manager leaves no model, so Fill clears the list and stops.
            model = parametersManager != null ? parametersManager.GetModel(modelId) : null;
            Fill();
        }

        protected void SelectDisplayedData(string dataSetId)
        {
            this.dataSetId = dataSetId;
            Fill();
        }

        protected void SetFilterData(Dictionary<string, string> data)
        {
            // A null filter becomes an empty one, and with no conditions every parameter is shown.
            filter = data ?? new Dictionary<string, string>();
            Fill();
        }

        private void Fill()
        {
            // Clearing before the early return keeps rows from an earlier model or data set from
            // staying on screen.
            list.Items.Clear();
            if (model == null || dataSetId == null)
            {
                return;
            }
            IGroup group = model.GetGroup(dataSetId);
            List<IParameter> parameters = new List<IParameter>();
            if (group != null)
            {
                parameters.AddRange(group.GetParameters());
            }
            else
            {
                // When the id names no group, rows come from every configuration in turn.
                foreach (IConfiguration configuration in model.GetConfigurations())
                {
                    parameters.AddRange(configuration.GetParameters());
                }
            }
            foreach (IParameter parameter in parameters)
            {
                bool shown = true;
                foreach (KeyValuePair<string, string> condition in filter)
                {
                    IAttribute attribute = parameter.GetAttribute(condition.Key);
                    // The &= keeps shown false once any condition fails. With the filter {Type:
                    // "int"}, a parameter whose Type is "INT" is kept, but one with "Float" or
                    // with no Type attribute is dropped.
                    shown &= attribute != null && string.Equals(attribute.AsString(), condition.Value, StringComparison.OrdinalIgnoreCase);
                }
                if (shown)
                {
                    // The cell order must match the columns added in the constructor.
                    list.Items.Add(new ListViewItem(new[] { parameter.Id, parameter.GetAttributeValue("Value"), parameter.GetAttributeValue("CompareValue") }));
                }
            }
        }
    }
}
