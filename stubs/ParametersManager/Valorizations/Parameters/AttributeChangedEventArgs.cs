// Stand-in for the missing framework's parameter model: AttributeChangedEventArgs, names the attribute of a parameter that changed.
using System;

namespace ParametersManager.Valorizations.Parameters
{
    public class AttributeChangedEventArgs : EventArgs
    {
        public AttributeChangedEventArgs(string attributeName)
        {
            this.AttributeName = attributeName;
        }

        public string AttributeName { get; private set; }
    }
}
