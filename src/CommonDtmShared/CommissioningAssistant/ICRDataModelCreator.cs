/*
 * Exposes a commissioning data model through a read-only interface property.
 */
using GUILibraryInterfaces.Common;
namespace CommonDtmShared.CommissioningAssistant
{  
    public interface ICRDataModelCreator
    {
       IComissioningDataModel CRDataModel
        {
            get;
        }
    }
}
