using System;

namespace HMIDeviceLibrary.Commissioning
{
    /// <summary>
    /// Gives a wizard page that is being left the commissioning data model (as the business
    /// presenter returns it for "GetCRDataModel"), so the page can store its values into it.
    /// </summary>
    public class CAModelEventArgs : EventArgs
    {
        public CAModelEventArgs()
        {
        }

        public CAModelEventArgs(object dataModel)
        {
            DataModel = dataModel;
        }

        public object DataModel { get; set; }
    }
}
