/*
 * Decodes a block of fixed 8-byte service fault records into ErrorData entries with date, time,
 * error code, label and index. Decode fetches the DP attribute from the parameters manager, slices
 * BinaryData into 8-byte records from offset 0, and parses each with DecodeError. It then drops
 * entries coded "NOF" before publishing ServiceErrorData. The DP attribute is kept in a field so
 * GetErrorLongLabel can use it during parsing.
 */
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Architecture;
using ArchitectureLayer.Architecture;
using System.Collections.Generic;
using System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ValriZo.Common;
using CalveRen;

namespace EvlaFen.Services
{
    public class ServiceFaultsDecoder
    {
        #region Constants
        public const string PARAMETERS_MANAGER_SERVICES_ID = "ParametersManagerServices";
        public const string LongLabelAttribute = "LongLabel";

        /// <summary>
        /// Record layout: date 0–1, time 2–3, error code 4, one reserved byte 5, error index 6–7, 8
        /// bytes in all.
        /// </summary>
        internal class Constants
        {
            public const ushort DATE_SIZE =2;//Bytes
            public const ushort TIME_SIZE = 2;//Bytes
            public const ushort ERROR_CODE_SIZE = 1;
            public const ushort ERROR_INDEX_SIZE = 2; //Bytes
            public const ushort RESERVED_BYTES_SIZE = 1;
            public const ushort SINGLE_ERROR_DATA_SIZE = 8; //Bytes
        }
        #endregion Constants

        #region Public Properties
        private byte[] binaryData;
        public byte[] BinaryData
        {
            get
            {
                return binaryData;
            }
            // A null assignment is ignored and the previous block is kept.
            set
            {
                if (value != null)
                {
                    binaryData = value;
                }
            }
        }

        private IList<ErrorData> serviceErrorData;
        /// <summary>
        /// Set only by a Decode that parsed at least one record. Otherwise it keeps its previous
        /// value, which is null before any such Decode.
        /// </summary>
        public IList<ErrorData> ServiceErrorData
        {
            get
            {
                return serviceErrorData;
            }
            private set
            {
                serviceErrorData = value;
            }
        }
        #endregion Public Properties

        #region Private Members
        private IParametersManagerPort devicePm;
        private IKernel kernel;
        private IAttribute dpxAttribute;
        #endregion Private Members

        public ServiceFaultsDecoder(IParametersManagerPort parameterManager, IKernel kernel)
        {
            this.devicePm = parameterManager;
            this.kernel = kernel;
        }

        #region Internal Methods
        /// <summary>
        /// Returns true when at least one complete record was parsed. The list may still be empty
        /// if every record is coded "NOF". BinaryData must be set first.
        /// </summary>
        internal bool Decode()
        {
            bool result = false;
            IList<ErrorData> tempErrorData = new List<ErrorData>();
            dpxAttribute = this.devicePm.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#DP0|ATB#Value") as IAttribute;
            // Example: a 20-byte block gives records at 0 and 8. At 16 the record would end at 24,
            // past the block, so the trailing 4 bytes are ignored.
            for (int position = 0; position < binaryData.Length; position += (int)Constants.SINGLE_ERROR_DATA_SIZE)
            {
                byte[] data = new byte[(int)Constants.SINGLE_ERROR_DATA_SIZE];
                if (position + data.Length <= binaryData.Length)
                {
                    Array.Copy(binaryData, position, data, 0, data.Length);
                    ErrorData error = DecodeError(data);
                    if (error != null)
                    {
                        tempErrorData.Add(error);
                    }
                }
            }
            if (tempErrorData != null && tempErrorData.Count > 0)
            {
                serviceErrorData = SortAccordingToErrorIndex(tempErrorData);
                result = true;
            }

            return result;
        }

        #endregion Internal Methods

        #region Private Methods
        /// <summary>
        /// Returns null only for a null array or one not exactly 8 bytes long.
        /// </summary>
        private ErrorData DecodeError(byte[] data)
        {
            ErrorData error = new ErrorData();
            DateTimeDecoder dtDecoder = new DateTimeDecoder();
            if (data != null && data.Length == Constants.SINGLE_ERROR_DATA_SIZE)
            {
                int position = 0;

                byte[] dateBytes = new byte[2];
                Array.Copy(data, position, dateBytes, 0, dateBytes.Length);
                error.OccuredDate = dtDecoder.GetDate(dateBytes);

                position += (int)Constants.DATE_SIZE;
                byte[] timeBytes = new byte[2];
                Array.Copy(data, position, timeBytes, 0, timeBytes.Length);
                error.OccuredTime = dtDecoder.GetTime(timeBytes);
                position += (int)(Constants.TIME_SIZE);
                // The byte is cast to LFT_PARAMETER_VALUES. Its member name, or decimal digits for
                // an unnamed value, becomes Code and the key for the label.
                error.Code = GetErrorCode(data[position]).ToString();
                error.LongLabel = GetErrorLongLabel(error.Code);
                // Advances past the code byte and the reserved byte to offset 6.
                position += (int)(Constants.ERROR_CODE_SIZE + Constants.RESERVED_BYTES_SIZE);
                error.ErrorIndex = GetBytesToShort(data[position], data[position + 1]);
                return error;
            }
            return null;
        }

        private ValriZo.Common.FortisParameterEnums.LFT_PARAMETER_VALUES GetErrorCode(byte errorCode)
        {
            return (ValriZo.Common.FortisParameterEnums.LFT_PARAMETER_VALUES)errorCode;
        }

        /// <summary>
        /// Empty when no DP attribute was found or it is not enumerable.
        /// </summary>
        private string GetErrorLongLabel(string errorCode)
        {
            if (dpxAttribute != null)
            {
                IEnumerableAttribute enumAttribute = dpxAttribute as IEnumerableAttribute;
                if (enumAttribute == null)
                {
                    return string.Empty;
                }

                return enumAttribute.GetDisplayedValueFromCode(errorCode);
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Uses the host byte order: on a little-endian host the first argument is the low byte, so
        /// (0x05, 0x00) gives 5.
        /// </summary>
        private short GetBytesToShort(byte higherByte, byte lowerByte)
        {
            byte[] twoBytes = new byte[] { higherByte, lowerByte };
            return BitConverter.ToInt16(twoBytes, 0);

        }
        /// <summary>
        /// Keeps input order, which is record order in the block. It does not reorder by
        /// ErrorIndex; it only drops null entries and entries whose Code is "NOF".
        /// </summary>
        private IList<ErrorData> SortAccordingToErrorIndex(IList<ErrorData> errors)
        {
            IList<ErrorData> sortedData = new List<ErrorData>();
            foreach (ErrorData error in errors)
            {
                if ((error != null) && !(error.Code.Equals("NOF")))
                {
                    sortedData.Add(error);
                }
            }
            return sortedData;
        }
 
     
        #endregion Private Methods

    }
}
