// Stand-in for the missing framework's kernel: IKernel, the entry point every brick, service and presenter reaches the framework through.
using System.Globalization;
using ArchitectureLayer.Services;
using FilesManager.Architecture;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// The kernel: domain id, registry of elements, services manager, data files and the modes the
    /// frame application runs the plug-in in.
    /// </summary>
    public interface IKernel
    {
        /// <summary>First part of every element id ("FORTIS").</summary>
        string DomainId { get; }

        IElementsProvider ElementsProvider { get; }

        IServicesManager ServicesManager { get; }

        IFilesManager FilesManager { get; }

        DtmMode DtmMode { get; set; }

        UserLevel UserLevel { get; set; }

        bool IsControlInterface { get; set; }

        bool IsControlInterfacePlus { get; set; }

        CultureInfo UICulture { get; set; }

        /// <summary>Absolute path of a data file; relative to the element's module folder when the element is known.</summary>
        string GetFullAbsoluteDataPath(IArchitectureElement element, string relativePath);

        /// <summary>Absolute path of a file relative to the folder the program runs from.</summary>
        string GetFullAbsoluteBinPath(string relativePath);

        /// <summary>Absolute path of a bitmap relative to the bitmaps folder.</summary>
        string GetFullAbsoluteBitmapsPath(string relativePath);

        /// <summary>Asks whether the data set may be modified (the frame application decides; true when nobody objects).</summary>
        bool ValidateModification(TypeOfDatasetChange typeOfDatasetChange);
    }
}
