using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes.Mixed;

namespace EtherNet
{
    /// <summary>
    ///  Section base class. 
    /// </summary>
    public class EtherNetSection : IEtherNetSection
    {
        protected const ushort headerIndex = 0;

        protected virtual ushort HeaderIndex
        {
            get { return headerIndex; }
        }


        protected const ushort dataIndex = 0;


        protected virtual ushort DataIndex
        {
            get { return dataIndex; }
        }


        public ushort IndexOfData
        {
            get { return DataIndex; }
        }

        #region Private

        private const string MODIFIED_FS_ATTR = "ModifiedFS";

        #endregion

        #region Accessor

        /// <summary>
        /// Sets or Gets current usecase.
        /// </summary>
        public string CurrentUsecase { get; private set; }

        #endregion Accessor

        #region Private Variable

        protected byte[] data;

        protected const short headerSize = 34;

        protected IModel deviceParametersModel;

        protected bool dataUpdated;

        #endregion Private Variable

        #region Virtual Accessor

        /// <summary>
        /// Data must be assigned before EncodeData, DecodeData or ValidateDecodeData run, since
        /// they use Data.Length as the copy count.
        /// </summary>
        protected virtual byte[] Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }
        protected virtual short HeaderSize
        {
            get { return headerSize; }
        }

        #endregion

        #region Accessor

        public EtherNetConfConstants EtherNetConfConstants { get; private set; }
        public AdvancedBoardType AdvancedBoardType { get; private set; }

        #endregion

        #region public Function

        public EtherNetSection(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
        {
            this.deviceParametersModel = deviceParametersModel;
            this.EtherNetConfConstants = etherNetConfConstants;
            this.AdvancedBoardType = advancedBoardType;
        }

        /// <summary>
        /// Writes this section's bytes at DataIndex in the whole-file buffer. The buffer must be
        /// long enough to hold DataIndex + Data.Length bytes, or Array.Copy throws.
        /// </summary>
        public virtual void EncodeData(ref byte[] datatoEncode)
        {

            System.Array.Copy(this.GetData(), 0, datatoEncode, this.DataIndex, this.Data.Length);
        }

        /// <summary>
        /// Reads Data.Length bytes from DataIndex in the uploaded file into Data. It overwrites
        /// Data in place and does not touch the model.
        /// </summary>
        public virtual void DecodeData(ref byte[] uploadedData)
        {
            System.Array.Copy(uploadedData, this.DataIndex, this.Data, 0, this.Data.Length);
        }

        /// <summary>
        /// The base version copies exactly like DecodeData and always reports SoftOrHardwareUpdate.
        /// Derived sections can classify the change differently.
        /// </summary>
        public virtual TypeOfDatasetChange ValidateDecodeData(ref byte[] uploadedData)
        {

            TypeOfDatasetChange _dataset = new TypeOfDatasetChange();
            System.Array.Copy(uploadedData, this.DataIndex, this.Data, 0, this.Data.Length);
            _dataset = TypeOfDatasetChange.SoftOrHardwareUpdate;
            return _dataset;
        }

        public virtual void SetHeader(ref byte[] uploadedData)
        {
        }

        /// <summary>
        /// This function use the def value and the specified value to perform All
        /// the business Logic related to the offline compare. Else performs a normal 
        /// update of attribute value.
        /// </summary>
        /// <param name="attribute"></param>
        /// <param name="value"></param>
        public void UpdateAttributeValue(IAttribute attribute, object value)
        {

            // During "OnlineCompare" the attribute is never changed. Only its CompareValue and
            // IsDifferentFromValue siblings are set. Any other use case writes the value and
            // refreshes ModifiedFS.
            if("OnlineCompare".Equals(this.CurrentUsecase))
            {
                // The file value matches the current attribute value, so the parameter is marked
                // as not different.
                bool isDefaultValue =  attribute.AsObject().Equals(value);//Checks for Default value

                IAttribute compareValueAttribute = attribute.Parent.GetChild("ATB#CompareValue") as IAttribute;
                IAttribute isDifferentFromValueAttribute = attribute.Parent.GetChild("ATB#IsDifferentFromValue") as IAttribute;

                // If either sibling attribute is missing, no comparison flags are written.
                if(isDefaultValue && isDifferentFromValueAttribute != null )
                {
                    isDifferentFromValueAttribute.ChangeFrom(this, false, true);
                }
                else if(compareValueAttribute != null && isDifferentFromValueAttribute != null)
                {
                    //When different from default value..
                    //enum type needs special handling to get display values.
                    if (attribute is IEnumerableAttribute) 
                    {
                        object displayValue = this.GetDisplayValue(attribute, value);
                        compareValueAttribute.ChangeFrom(this, displayValue, true);
                    }
                    else
                    {
                        compareValueAttribute.ChangeFrom(this, value, true);
                    }

                    isDifferentFromValueAttribute.ChangeFrom(this, true, true);
                }

            }
            else
            {
                attribute.ChangeFrom(this, value, true);
                this.UpdateModifiedFs(attribute);
            }

        }

        /// <summary>
        /// This function updates the "ModifiedFS" attribute value
        /// if the atribut is different from factory settings value.
        /// </summary>
        /// <param name="attribute"></param>
        private void UpdateModifiedFs(IAttribute attribute)
        {
            // ModifiedFS is updated only when the attribute belongs to a parameter, exposes a
            // ModifiedFS property, and that parameter has a FactoryValue attribute. Otherwise
            // nothing changes.
            if (attribute != null)
            {
                IParameter parm = null;
                if ((parm = attribute.Parent as IParameter) != null)
                {
                    IAttribute modifiedfsAttr = null;
                    IExtendedAttribute extAttr = attribute as IExtendedAttribute;
                    if (extAttr != null)
                    {
                        modifiedfsAttr = extAttr.GetProperty(MODIFIED_FS_ATTR);
                    }

                    IAttribute factoryValueAttr = parm.GetAttribute("FactoryValue");
                    if (factoryValueAttr != null && modifiedfsAttr != null)
                    {
                        bool isChanged = this.IsDifferentFromFactoryValue(factoryValueAttr, attribute.AsDisplayedValue());
                        modifiedfsAttr.ChangeFrom(this, isChanged, true);
                    }
                }
            }
        }

        /// <summary>
        /// This function compares the attribute displayed value
        /// with the given display value.
        /// </summary>
        /// <param name="attribute"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsDifferentFromFactoryValue(IAttribute attribute, string value)
        {
            bool isDifferentFromFactoryValue = false;
            // An empty or null displayed value counts as not different from the factory value.
            if (attribute != null && !String.IsNullOrEmpty(value))
            {
                isDifferentFromFactoryValue = attribute.AsDisplayedValue() != value;
            }
            return isDifferentFromFactoryValue;
        }

        /// <summary>
        /// This function is used to display Display value instead of actual value retrieved
        /// from flash or model.
        /// This is need in case of Enum Attributes where the the value to the enum instend the actual enum.
        /// </summary>
        /// <param name="attribute"></param>
        /// <param name="rawValue"></param>
        /// <returns></returns>
        private object GetDisplayValue(IAttribute attribute, object rawValue)
        {
            string displayValue = rawValue.ToString();
            if (attribute is IEnumerableAttribute) 
            {
                DataType dataTypeInEthernetConfParam = attribute.DataType as DataType;
                if(dataTypeInEthernetConfParam != null)
                {
                    // The temporary attribute starts from the current value. If the change below
                    // throws, the exception is swallowed and the current value's display text is
                    // returned instead of the raw value.
                    ParametersManager.Valorizations.Attributes.Attribute tempAttributeToGetDisplayValue = dataTypeInEthernetConfParam.InstantiateAttribute("temp",false, attribute.AsString());
                    tempAttributeToGetDisplayValue.UpdateRange(dataTypeInEthernetConfParam.GetRange()); 
                    double convertedSubTableIndexValue;
                    // Numeric text is applied as a raw value. Anything else is treated as an enum
                    // display string.
                    bool IsUintconvertable = double.TryParse(displayValue, out convertedSubTableIndexValue);
                    try
                    {
                        if(IsUintconvertable && attribute is AbstractMixedAttribute )
                        {
                            tempAttributeToGetDisplayValue.ChangeFrom(this, displayValue, true);
                        }
                        else if(IsUintconvertable)
                        {
                            tempAttributeToGetDisplayValue.ChangeFrom(this, displayValue, true);
                        }
                        else //In case of String Enumerator type
                        {
                            tempAttributeToGetDisplayValue.ChangeFromDisplayedString(this, displayValue, true);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    displayValue = tempAttributeToGetDisplayValue.AsDisplayedValue();
                }
            }
            return displayValue;
        }

        /// <summary>
        ///This function use the def value and the specified value to perform All
        /// the business Logic related to the offline compare. Else performs a normal 
        /// update of attribute value.
        /// </summary> 
        /// <param name="attribute"></param>
        /// <param name="value"></param>
        public void UpdateAttributeStringValue(IAttribute attribute, string value)
        {

            // Same compare rules as UpdateAttributeValue, but the comparison is on string form and
            // there is no enum display conversion.
            if ("OnlineCompare".Equals(this.CurrentUsecase))
            {
                bool isDefaultValue = attribute.AsString().Equals(value);//Checking with default value

                IAttribute compareValueAttribute = attribute.Parent.GetChild("ATB#CompareValue") as IAttribute;
                IAttribute isDifferentFromValueAttribute = attribute.Parent.GetChild("ATB#IsDifferentFromValue") as IAttribute;

                if(isDefaultValue && isDifferentFromValueAttribute != null )
                {
                    isDifferentFromValueAttribute.ChangeFrom(this, false, true);
                }
                else if (compareValueAttribute != null && isDifferentFromValueAttribute != null)
                {
                    compareValueAttribute.ChangeFrom(this, value, true);
                    isDifferentFromValueAttribute.ChangeFrom(this, true, true);
                }
            }
            else
            {
                attribute.ChangeFromString(this, value, true);
                this.UpdateModifiedFs(attribute);
            }
        }



        #endregion

        #region Private Function

        /// <summary>
        /// Writes the parameter's ASCII text plus a terminating NUL at the start of the buffer. The
        /// buffer must hold the text length + 1 bytes, or Array.Copy throws. Bytes beyond that are
        /// left as they were.
        /// </summary>
        public void EncodeServerDetails(ref byte[] server, IConfiguration configuration, string parameterId)
        {

            IParameter parameter = configuration.GetParameter(parameterId);

            if (parameter != null)
            {
                IExtendedAttribute attribute = parameter.GetAttribute("Value");
                if (attribute != null)
                {
                    string strValue = attribute.AsString() + "\0";
                    byte[] data = System.Text.Encoding.ASCII.GetBytes(strValue);
                    System.Array.Copy(data, 0, server, 0, data.Length);
                }
            }
        }

        public void DecodeServerDetails(ref byte[] serverAddress, IConfiguration configuration, string parameterId)
        {

            // The value ends at the first NUL and any bytes after it are ignored. For example, "pool\0\0\0" becomes "pool".
            string value = System.Text.Encoding.ASCII.GetString(serverAddress);
            int nulIndex = value.IndexOf('\0');
            if (nulIndex >= 0)
            {
                value = value.Substring(0, nulIndex);
            }
            //Getting value from parameter..
            IExtendedAttribute attribute = configuration.GetParameter(parameterId).GetAttribute("Value");
            this.UpdateAttributeValue(attribute, value);
        }

        /// <summary>
        /// Gets Section Header in form of ubyte array.
        /// </summary>
        /// <returns>ubyte array of header</returns>
        public virtual byte[] GetHeader()
        {
            return new byte[this.HeaderSize];
        }

        /// <summary>
        /// Gets Section Data in form of ubyte array.
        /// </summary>
        /// <returns>ubyte array of data</returns>
        public virtual byte[] GetData()
        {
            return this.Data;
        }

        /// <summary>
        /// Swaps each byte pair in place and returns the same array. For example, {1,2,3,4} becomes
        /// {2,1,4,3}. The length must be even, because the last step reads index i + 1.
        /// </summary>
        public byte[] SwapAlternateBytes(byte[] dataToSwap)
        {
            if (dataToSwap != null)
            {
                for (int i = 0; i < dataToSwap.Length; i = i + 2)
                {
                    byte byteFormData = dataToSwap[i];
                    dataToSwap[i] = dataToSwap[i + 1];
                    dataToSwap[i + 1] = byteFormData;
                }
            }
            return dataToSwap;
        }

        /// <summary>
        /// Converts a BitArray into a signed integer.
        /// </summary>
        /// <param name="binary">The number to convert.</param>
        /// <returns>The equivalent signed integer.</returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///    <para>binary is a null reference.</para>
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        ///    <para>binary.Length is greater than 32.</para>
        /// </exception>
        public static int ToInt(ref BitArray binary)
        {
            if (binary == null)
                throw new ArgumentNullException("binary");
            if (binary.Length > 32)
                throw new ArgumentException("must be at most 32 bits long");

            // BitArray.CopyTo packs bit 0 as the least significant bit. For example, bits {1,0,1}
            // give 5. A full 32-bit array whose bit 31 is set gives a negative result.
            var result = new int[1];
            binary.CopyTo(result, 0);
            return result[0];
        }
        #endregion
    }
}
