/*
 * Nested enums for dialog results, modal results and message types, plus a serializable
 * RestoreData holder with public fields. Several enum names are aliases sharing one value, e.g.
 * CancelOrNo, Cancel and eCancel are all 0, so they compare equal and ToString on such a value may
 * print any of the aliases.
 */
using System;

namespace CommonDtmShared
{
    public class CommonEnums
    {
        public enum DialogBoxResult
        {
            CancelOrNo = 0,
            Cancel = 0,
            eCancel = 0,
            YesOrOK = 1,
            OK = 1,
            Ok = 1,
            eOK = 1,
            Continue = 2,
            Help = 3,
            eBackdoorPassword = 4
        }

        public enum DialogBoxResultCustom
        {
            CancelOrNo = 0,
            YesOrOK = 1,
            Apply = 2
        }

        public enum DialogMessageType
        {
            Information = 0,
            DialogMessageSuccess = 0,
            Warning = 1,
            DialogMessageConfirmation = 1,
            Error = 2,
            DialogMessageFail = 2
        }
        [Serializable]
        public enum ModalResult
        {
            MrCancel = 0,
            Cancel = 0,
            MrOk = 1,
            Ok = 1,
            OK = 1,
            OkButton = 1,
            Yes = 1,
            MrNone = 2,
            MrError = 3,
            MrOkOem = 4,
            /// <summary>
            /// Shares value 4 with MrOkOem.
            /// </summary>
            ShowModifySettingsDlg = 4
        } ;

        [Serializable]
        public class RestoreData
        {
            public string configToRestore;
            public uint fryValue;
        }

    }
}
