using System;
using System.Collections.Generic;

namespace DalvoNo.Services
{
    /// <summary>
    /// The references of one drive family and firmware version, as ReferenceFilterUtility reads
    /// them from the serialized reference mapping file.
    /// </summary>
    [Serializable]
    public class FamilyFirmWareReferenceInfo
    {
        public FamilyFirmWareReferenceInfo()
        {
            ReferenceInfoCollection = new List<ReferenceInfo>();
        }

        public List<ReferenceInfo> ReferenceInfoCollection { get; set; }

        public string FirmWareVersion { get; set; }

        public string Family { get; set; }
    }

    /// <summary>
    /// The complete reference mapping: one entry per family and firmware version.
    /// </summary>
    [Serializable]
    public class FamilyFirmwareReferenceInfoCollection
    {
        public FamilyFirmwareReferenceInfoCollection()
        {
            FamilyFirmWareReferenceInfoCollObj = new List<FamilyFirmWareReferenceInfo>();
        }

        public List<FamilyFirmWareReferenceInfo> FamilyFirmWareReferenceInfoCollObj { get; set; }
    }
}
