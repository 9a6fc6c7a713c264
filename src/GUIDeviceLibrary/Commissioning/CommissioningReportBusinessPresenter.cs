using static GUILibraryInterfaces.Common.CommonSharedLibrary;

namespace GUIDeviceLibrary.Commissioning
{
    /// <summary>
    /// The commissioning wizard's presenter with its data model (CRContainerPanelBusinessPresenter
    /// leaves the model to a subclass).
    /// </summary>
    public class CommissioningReportBusinessPresenter : CRContainerPanelBusinessPresenter
    {
        protected override ICRDataModelCreator CreateCrModel()
        {
            return new CRDataModelCreator();
        }
    }
}
