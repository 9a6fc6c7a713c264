// Stand-in for the missing framework's parameter model: IElement, the common face of every model element.
namespace ParametersManager.Valorizations
{
    /// <summary>
    /// An element of a parameter model (model, configuration, parameter, attribute, property, group).
    /// </summary>
    public interface IElement
    {
        string Id { get; }

        IElement Parent { get; }

        /// <summary>Path of the element inside its model, e.g. MDL#m|CFG#c|PRM#p|ATB#a.</summary>
        string Path { get; }

        /// <summary>Element id of the parameters manager brick that owns the model.</summary>
        string PMId { get; }

        /// <summary>Element reached from this one by a relative path, e.g. "PRM#p|ATB#Value"; null when absent.</summary>
        IElement GetChild(string relativePath);
    }
}
