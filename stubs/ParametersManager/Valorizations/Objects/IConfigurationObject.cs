// Stand-in for the missing framework's parameter model: IConfigurationObject, the face shared by configurations.
namespace ParametersManager.Valorizations.Objects
{
    /// <summary>
    /// An object of the model that holds parameters as a configuration does (every IConfiguration is one).
    /// </summary>
    public interface IConfigurationObject : IElement
    {
    }
}
