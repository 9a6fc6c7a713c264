// Stand-in for the missing framework's parameter model: IFileContent, the ordered attributes that make a file of a model.
using System.Collections.Generic;

namespace ParametersManager.Valorizations.Files
{
    public interface IFileContent
    {
        string GetName();

        string GetVersion();

        IList<FileContentElement> GetContent();
    }
}
