/*
 * Describes the XML-serializable shape of the reference filter file. The root holds a list of
 * firmware entries, and each entry pairs a firmware version string with its ReferenceInfo items.
 * Both constructors start their lists empty rather than null.
 */
using MiviRia.TopologyPanel;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriraTix.ImportExport
{
    [Serializable]
    public class FamilyFirmwareReferenceInfoCollection
    {
        public FamilyFirmwareReferenceInfoCollection()
        {
            FamilyFirmWareReferenceInfoCollObj = new List<FamilyFirmWareReferenceInfo>();
        }

        /// <summary>
        /// Read by ReferenceInfoCollectionSearch, which walks these entries in file order.
        /// </summary>
        public List<FamilyFirmWareReferenceInfo> FamilyFirmWareReferenceInfoCollObj
        {
            get;
            set;
        }
    }

    [Serializable]
    public class FamilyFirmWareReferenceInfo
    {
        public FamilyFirmWareReferenceInfo()
        {
            ReferenceInfoCollection = new List<ReferenceInfo>();
        }

        public List<ReferenceInfo> ReferenceInfoCollection
        {
            get;
            set;
        }

        public string FirmWareVersion
        {
            get;
            set;
        }
    }
}
