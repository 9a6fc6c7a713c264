// Stand-in for the missing framework's kernel interfaces: TypeOfDatasetChange, what changed in the data set (flags, OR-combined).
using System;

namespace KernelInterfaces.Techno
{
    /// <summary>
    /// What changed in the data set. Flags: results of several checks are OR-combined; the
    /// "nothing changed" spellings are all 0.
    /// </summary>
    [Flags]
    public enum TypeOfDatasetChange
    {
        None = 0,
        NoChange = None,
        NothingChanged = None,
        NoModification = None,
        Fine = None,
        EncoderValueUnchanged = None,
        ECD_Null_NoDataModel = 0x1,
        ECD_DataModelGraph = 0x2,
        UserDataModification = 0x4,
        EDITION = UserDataModification,
        LocalAndExt = 0x8,
        SameDatasetNewConfig = 0x10,
        SoftOrHardwareUpdate = 0x20,
        ScanningParametersChanged = 0x40,
        UploadNotRequired = 0x80,
        FDT_ALL = 0xFF
    }
}
