using System.Collections.Generic;
using GUILibraryInterfaces.Common;

namespace GUIDeviceLibrary.Commissioning
{
    /// <summary>
    /// Commissioning data model: the values the wizard pages store, keyed by page id.
    /// </summary>
    public class CommissioningDataModel : Dictionary<string, string>, IComissioningDataModel
    {
    }
}
