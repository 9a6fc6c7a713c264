using System;
using ParametersManager.Valorizations.Parameters;
using ScopeGUI.Architecture.ScopeModel;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// A device parameter known to the scope: its id, path, device, caption, the model parameter
    /// behind it and the attribute names to read on it.
    /// </summary>
    public class ParameterInfo : IParameterInfo
    {
        private string unit;
        private string code;

        public ParameterInfo(string id, IParameter parameter, DeviceScopeAttributeMapping scopeMapping)
        {
            this.Id = id;
            this.Parameter = parameter;
            this.ScopeMapping = scopeMapping ?? new DeviceScopeAttributeMapping();
            this.ChannelEnabled = true;
            if (parameter != null)
            {
                this.Path = parameter.Path;
            }
        }

        /// <summary>
        /// Raised when the unit of the parameter changes (e.g. after a unit customisation).
        /// </summary>
        public event EventHandler<UnitChangedEventArgs> UnitChanged = (s, e) => { };

        public string Id { get; private set; }

        public string Path { get; set; }

        public string DeviceName { get; set; }

        /// <summary>
        /// Caption texts of the parameter: 0 gives its code, 1 its long label.
        /// </summary>
        public string ParameterCaption(int index)
        {
            return index == 0 ? this.Code : this.LongLabel;
        }

        /// <summary>
        /// Code of the parameter (its id when the model gives none).
        /// </summary>
        public string Code
        {
            get { return string.IsNullOrEmpty(this.code) ? this.Id : this.code; }
            set { this.code = value; }
        }

        string IParameterInfo.ParameterCaption
        {
            get { return this.Code; }
            set { this.Code = value; }
        }

        public string LongLabel { get; set; }

        public System.Drawing.Color ChannelColor { get; set; }

        public bool ChannelEnabled { get; set; }

        public bool InvertYaxis { get; set; }

        public IParameter Parameter { get; private set; }

        public DeviceScopeAttributeMapping ScopeMapping { get; private set; }

        public string Unit
        {
            get
            {
                return this.unit;
            }
            set
            {
                if (this.unit == value)
                {
                    return;
                }

                this.unit = value;
                this.UnitChanged(this, new UnitChangedEventArgs(this.DeviceName, this.Path, value));
            }
        }

        public override string ToString()
        {
            return this.Code;
        }
    }
}
