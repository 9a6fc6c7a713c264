// Stand-in for the missing framework's kernel interfaces: IBusinessPresenter, the kernel side of a panel (answers the view's requests, pushes events to it).
using ArchitectureLayer.Architecture;
using GUILibraryInterfaces.UIPresenter;

namespace KernelInterfaces.Techno
{
    /// <summary>
    /// The kernel side of a panel: it gets the kernel, is initialized with its panel id, answers
    /// the view presenter's requests and raises events towards it.
    /// </summary>
    public interface IBusinessPresenter
    {
        /// <summary>Pushes event messages to the view side.</summary>
        event DtmEventOccuredEventHandler BusinessEventOccured;

        /// <summary>Pushes event messages to the view side, telling whether they may be delivered asynchronously.</summary>
        event DtmEventOccuredSynchroEventHandler SynchroBusinessEventOccured;

        void SetKernel(IKernel kernel);

        bool InitializePresenter(string id);

        bool ReleasePresenter();

        UiResponseMessage TreatCurrentRequest(UiRequestMessage request);

        bool NotifyHMIEventOccured(UiEventMessage[] eventMessages);

        void Unload();
    }
}
