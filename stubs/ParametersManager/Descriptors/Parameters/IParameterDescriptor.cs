// Stand-in for the missing framework's parameter model: IParameterDescriptor, what a parameter is built from.
using System.Collections.Generic;

namespace ParametersManager.Descriptors.Parameters
{
    /// <summary>
    /// Describes a parameter: its id, its attributes (id, type, initial value, properties) and
    /// the class that implements it.
    /// </summary>
    public interface IParameterDescriptor
    {
        string Id { get; }

        /// <summary>Full name of the parameter class, empty for a plain parameter.</summary>
        string ParameterClass { get; }

        IList<AttributeDescriptor> Attributes { get; }

        /// <summary>Extra named texts given with the parameter (custom attributes of custom parameters).</summary>
        IDictionary<string, string> CustomValues { get; }
    }
}
