// Stand-in for the missing framework's parameter model: ParameterDescriptor, the plain IParameterDescriptor.
using System.Collections.Generic;

namespace ParametersManager.Descriptors.Parameters
{
    public class ParameterDescriptor : IParameterDescriptor
    {
        private readonly List<AttributeDescriptor> attributes = new List<AttributeDescriptor>();
        private readonly Dictionary<string, string> customValues = new Dictionary<string, string>();

        public ParameterDescriptor(string id, string parameterClass)
        {
            this.Id = id;
            this.ParameterClass = parameterClass ?? string.Empty;
        }

        public string Id { get; private set; }

        public string ParameterClass { get; private set; }

        public IList<AttributeDescriptor> Attributes
        {
            get { return this.attributes; }
        }

        public IDictionary<string, string> CustomValues
        {
            get { return this.customValues; }
        }
    }
}
