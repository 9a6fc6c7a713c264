using CommonDtmShared.Properties;
using ParametersManager.Valorizations.Attributes;

namespace CommonDtmShared.Protection
{
    public partial class ProtectionManager
    {
        /// <summary>
        /// After a project was loaded: takes its password words (CODA, CODB, CODC of the device
        /// model) as the offline password state and refreshes the locking status of the data
        /// sources from it: the data set is locked when a password is defined, and so is the
        /// device while connected. Missing attributes count as no password.
        /// </summary>
        public void UpdateDataSourceStatus()
        {
            Settings.Default.CODA = ReadWord(_parameterCODAAttribute);
            Settings.Default.CODB = ReadWord(_parameterCODBAttribute);
            Settings.Default.CODC = ReadWord(_parameterCODCAttribute);

            bool passwordDefined = Settings.Default.CODA != 0;
            if (_dataSourceDatatSet != null)
            {
                _dataSourceDatatSet.ChangeFrom(this, passwordDefined ? DataSetLocked : DataSet);
            }

            if (_dataSourceDevice != null && IsConnected())
            {
                _dataSourceDevice.ChangeFrom(this, passwordDefined ? DEVICELocked : DEVICE);
            }
        }

        private static ushort ReadWord(IAttribute attribute)
        {
            ushort value;
            return attribute != null && ushort.TryParse(attribute.AsString(), out value) ? value : (ushort)0;
        }
    }
}
