// Stand-in for the missing framework's parameter model: AttributeTypes, the ids of a parameter's standard attributes.
namespace ParametersManager.Services
{
    /// <summary>
    /// Ids of a parameter's attributes, as IParameter.GetAttribute takes them.
    /// </summary>
    public static class AttributeTypes
    {
        /// <summary>The parameter's current value.</summary>
        public const string Value = "Value";
    }
}
