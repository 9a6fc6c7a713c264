using GUILibraryInterfaces.Common;
using static GUILibraryInterfaces.Common.CommonSharedLibrary;

namespace GUIDeviceLibrary.Commissioning
{
    /// <summary>
    /// Keeps the commissioning data model of one wizard; ClearModel starts an empty one.
    /// </summary>
    public class CRDataModelCreator : ICRDataModelCreator
    {
        public IComissioningDataModel CRDataModel { get; private set; } = new CommissioningDataModel();

        public void ClearModel()
        {
            CRDataModel = new CommissioningDataModel();
        }

        public void SetNewDataModel(IComissioningDataModel model)
        {
            CRDataModel = model;
        }
    }
}
