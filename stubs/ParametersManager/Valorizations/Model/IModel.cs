// Stand-in for the missing framework's parameter model: IModel, a parameter model (MDL#) of a parameters manager.
using System.Collections.Generic;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Groups;

namespace ParametersManager.Valorizations.Model
{
    public interface IModel : IElement
    {
        IConfiguration GetConfiguration(string configurationId);

        IList<IConfiguration> GetConfigurations();

        IGroup GetGroup(string groupId);

        IList<IGroup> GetGroups();

        /// <summary>The groups at the top of the model (same as GetGroups: sub-groups belong to their group).</summary>
        IList<IGroup> GetRootGroups();

        /// <summary>The configurations at the top of the model (same as GetConfigurations).</summary>
        IList<IConfiguration> GetRootConfigurations();

        /// <summary>Resolves a path relative to the model ("CFG#..|PRM#..|ATB#..") or a full one ("MDL#..|...").</summary>
        IElement GetElement(string path);

        /// <summary>Name and version of every file the model can encode.</summary>
        Dictionary<string, string> GetSupportedFileDetails();

        IFileContent GetIFileContent(string fileName, string fileVersion);

        byte[] GetFileContent(string fileName, string fileVersion);

        byte[] GetFileContent(string fileName, string fileVersion, string confName, params object[] arguments);

        bool SetFileContent(string fileName, string fileVersion, byte[] fileData, string confName, string currentUsecase);

        /// <summary>How the file data would change the model (through the file's encoder); ECD_Null_NoDataModel when the file is unknown.</summary>
        KernelInterfaces.Techno.TypeOfDatasetChange ValidateFileContent(string fileName, string fileVersion, byte[] fileData, string confName);
    }
}
