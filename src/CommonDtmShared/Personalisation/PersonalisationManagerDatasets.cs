using System;
using System.Linq;

namespace CommonDtmShared.Personalisation
{
    /// <summary>
    /// Stores the hmi parameters
    /// </summary>
    [Serializable]
    public class HMIData : IEquatable<HMIData>
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public HMIData()
        {
            m_bIsHide = false;
            // -1 is the "not in My Menu" marker that IsInMyMenu tests, so no real menu position
            // may be -1.
            m_iMyMenuPosition = -1;
            m_strIdentName = string.Empty;
        }

        /// <summary>
        /// Identifies if the hmi parameter is forbidden
        /// </summary>
        /// <returns>true if the HMI parameter is forbidden else false</returns>
        public bool forbidden()
        {
            return false;
        }

        /// <summary>
        /// Gets and sets the display position of the parameter
        /// </summary>
		public int Position { get; set; }

        /// <summary>
        /// Gets or sets the rank
        /// </summary>
        public int Rank { get; set; }

        /// <summary>
        /// Gets or sets the local HMI parameter ident name
        /// </summary>
		public string HMIIdentName { get; set; }

        /// <summary>
        /// Gets and sets the short label
        /// </summary>
		public string ShortLabel { get; set; }

        /// <summary>
        /// Gets and sets the unit label
        /// </summary>
		public string UnitLabel { get; set; }

        /// <summary>
        /// Gets and sets whether it is a boolean parameter
        /// </summary>
        public bool IsBoolean { get; set; }

        /// <summary>
        ///  Gets and sets the parameter address
        /// </summary>
		public uint ParameterAddress { get; set; }

        /// <summary>
        ///  Gets and sets the parameter factory value
        /// </summary>
		public string ParameterFactoryValue { get; set; }

        /// <summary>
        ///  Gets and sets the parameter current value
        /// </summary>
		public string ParameterCurrentValue { get; set; }

        /// <summary>
        ///  Gets and sets whether the parameter is hidden
        /// </summary>
		public bool IsHMIParamHide { get; set; }

        /// <summary>
        ///  Gets and sets the global parameter ident name
        /// </summary>
		public string IdentName { get; set; }

        /// <summary>
        /// Gets and sets whether the HMI parameter is protected
        /// </summary>
        /// <remarks>In case of hacked param is used this property is used to identify whther it's forbidden</remarks>
		public bool IsHMIParamForbidden { get; set; }

        /// <summary>
        ///  Gets and sets the paramter temp id
        /// </summary>
		public string HMIParamTemplateId { get; set; }

        /// <summary>
        ///  Gets and sets the parameter id
        /// </summary>
        public string HMIParamID { get; set; }

        /// <summary>
        ///  Gets and sets the HMI parameter id for the menus and parameter
        /// </summary>
		public string HMIID { get; set; }

        /// <summary>
        ///  Gets and sets whether it's a menu or a parameter
        /// </summary>
		public bool IsMenu { get; set; }
		        
        /// <summary>
        /// Starts empty and is returned by GetIdentName; it is a separate field from the IdentName
        /// property.
        /// </summary>
        private string m_strIdentName;
        /// <summary>
        /// Backs Hide and IsHidden only; it is independent of IsHMIParamHide, so setting one leaves
        /// the other unchanged.
        /// </summary>
        private bool m_bIsHide;
        private int m_iMyMenuPosition;
        
        /// <summary>
        /// Adds in my menu
        /// </summary>
        /// <param name="iMyMenuPosition">Position of the INSTPRM menu</param>
        public void AddInMyMenu(int iMyMenuPosition)
        {
            // Passing -1 here has the same effect as RemoveFromMyMenu, because IsInMyMenu treats
            // -1 as absent.
            m_iMyMenuPosition = iMyMenuPosition;
        }
        
        /// <summary>
        /// Updates the parameter menu position on add operation
        /// </summary>
        /// <param name="iMyMenuPosition">Position of the INSTPRM menu</param>
        public void UpdateParameterMenuPositionOnAdd(int iMyMenuPosition)
        {
            // Same effect as AddInMyMenu.
            m_iMyMenuPosition = iMyMenuPosition;
        }

        /// <summary>
        /// Updates the parameter menu position on remove operation
        /// </summary>
        /// <param name="iMyMenuPosition">Position of the INSTPRM menu</param>
        public void UpdateParameterMenuPositionOnRemove(int iMyMenuPosition)
        {
            // The argument is not used: the item always leaves My Menu, as with RemoveFromMyMenu.
            m_iMyMenuPosition = -1;
        }
        
        /// <summary>
        /// Removes from my menu
        /// </summary>
        public void RemoveFromMyMenu()
        {
            m_iMyMenuPosition = -1;
        }

        /// <summary>
        /// Checks if the HMI Data is in My Menu
        /// </summary>
        /// <returns>
        /// True if present else false
        /// </returns>
        public bool IsInMyMenu()
        {
            return (m_iMyMenuPosition != -1);
        }

        /// <summary>
        /// Gets the My Menu Position
        /// </summary>
        /// <returns>
        /// Position in My Menu
        /// </returns>
        public int GetMyMenuPos()
        {
            return m_iMyMenuPosition;
        }

        /// <summary>
        /// Checks if name's are equal
        /// </summary>
        /// <param name="strName">Variant name</param>
        /// <returns>
        /// Returns true if same 
        /// </returns>
        public bool IsSameIdent(string strName)
        {
            // A null or empty name never matches, even when the stored name is also empty.
            return (m_strIdentName == strName && !string.IsNullOrEmpty(strName));
        }

        /// <summary>
        /// Checks if HMIIs are equal
        /// </summary>
        /// <param name="hmiID">Variant name</param>
        /// <returns>
        /// Returns true if same 
        /// </returns>
        public bool IsSameHMIID(string hmiID)
        {
            // A null or empty id never matches, even when HMIID is also null or empty.
            return (HMIID == hmiID && !string.IsNullOrEmpty(hmiID));
        }

        /// <summary>
        /// Checks if parameter is hide
        /// </summary>
        /// <returns>
        /// Returns true if hide else false
        /// </returns>
        public bool IsHidden()
        {
            return Hide;
        }
        /// <summary>
        /// Gets or Sets the hide value of parameter
        /// </summary>
        public bool Hide
        {
            get
            {
                return m_bIsHide;
            }
            set
            {
                m_bIsHide = value;
            }
        }
        /// <summary>
        /// Gets the variant name
        /// </summary>
        /// <returns>Variant name</returns>
        public string GetIdentName()
        {
            return m_strIdentName;
        }

        /// <summary>
        /// Parses the parameter data and gets a string
        /// </summary>
        /// <param name="Param">HMIData containing parameter information</param>
        /// <returns>Parameter string value</returns>
        public static string BuildMyMenuText(HMIData Param)
        {
            // Example: HMIID "X1" with ShortLabel "Speed" gives "X1 (Speed)". A null or empty
            // label gives "X1" alone. A null Param throws NullReferenceException.
            string strMenu;
            if (!string.IsNullOrEmpty(Param.ShortLabel))
            {
                strMenu = Param.HMIID + " (" + Param.ShortLabel + ")";
            }
            else
            {
                strMenu = Param.HMIID;

            }
            return strMenu;
        }

        #region IEquatable<HMIData> Members
        /// <summary>
        /// Determines if two HMIData objects are equal
        /// </summary>
        /// <param name="other">Represents the HMIData the is to compared with</param>
        /// <returns>Returns true if objects are equal</returns>
        public bool Equals(HMIData other)
        {
            // Only HMIID is compared, so two items with the same id are equal even when every
            // other field differs. A null argument throws NullReferenceException.
            return other.HMIID == this.HMIID;
        }
        #endregion

    }
    public class PersonalisationCommon
    {

        /// <summary>
        /// Each member is a single bit, so states combine with | and are tested with a mask. None
        /// is the empty combination.
        /// </summary>
        [Flags]
        public enum PCDState
        {
            None = 0,
            KeypadProtected = 0x02,
            ModbusProtected = 0x08,
            CANopenProtected = 0x40,
            CommunicationProtected = 0x200,
        }

        public enum UnitType
        {
            Standard,
            Default,
            Customized
        }


        [Serializable]
        public class ParameterPersonalizationDetails : ICloneable
        {
            public string ParamId { get; set; }
            public uint ParamAddress { get; set; }
            public UInt16  Multiplier { get; set; }
            public UInt16 Divider { get; set; }
            public double Offset { get; set; }
            public Int16 OffsetRawValue { get; set; }                            // Holds Unsigned16 value if the parameter offset is represented in Unsigned16 format and Signed16 if the parameter offset is represented in Signed16 format.
            public string CustomizedPrmLabel { get; set; }
            public string CustomizedPrmUint { get; set; }
            public string UnitCfg { get; set; }                        //CIP, SI, IMP, US
            public double ParameterCurrentValue { get; set; }
            public double ParamResultValue { get; set; }
            public bool IsValidated { get; set; }
            public UnitType UnitType {get;set;}
            public string UnitLabel { get; set; }
            public string ShortLabel { get; set; }

            public Object Clone()
            {
                // Every member is a value type or an immutable string, so this shallow copy shares
                // nothing mutable with the source. A reference-type member added later would be
                // shared between the copy and the source.
                ParameterPersonalizationDetails cloned = this.MemberwiseClone() as ParameterPersonalizationDetails;
                return cloned;
            }
        }

        /// <summary>
        /// [Serializable] holds here because HMIData is also marked serializable. The item keeps a
        /// reference to the given HMIData, not a copy, so later changes to that object show
        /// through.
        /// </summary>
        [Serializable]
        public class MenuDataItem
        {
            public HMIData hMIData;
            public int count;
            public MenuDataItem(HMIData hMIData, int count)
            {
                this.hMIData = hMIData;
                this.count = count;
            }
        }

        [Serializable]
        public class SwapMenuElement
        {
            public int Position1 { get; set; }
            public int Position2 { get; set; }
        }

        [Serializable]
        public class ParamIdHiddenObject
        {
            /// <summary>
            /// Gets or Sets the ID
            /// </summary>
            public string ID { get; set; }

            /// <summary>
            /// Gets or sets the paramic is hidden
            /// </summary>
            public bool Hidden { get; set; }
        }

        [Serializable]
        public class NodeGrpObject
		{
            /// <summary>
            /// Defines the menu id
            /// </summary>
            public string ID { get; set; }
            
            /// <summary>
            /// Menu name
            /// </summary>
            public String Name { get; set; }

            /// <summary>
            /// Menu Code
            /// </summary>
            public string ParameterCode { get; set; }
		}

        [Serializable]
        public class HMINodeParameterInfo
        {
            /// <summary>
            /// Gets the parameter template id
            /// </summary>
            public string TemplateID { get; set; }

            /// <summary>
            /// Gets or sets whether it's hide
            /// </summary>
            public bool IsHide { get; set; }

            /// <summary>
            /// Parameter Name
            /// </summary>
            public string IdentName { get; set; }

            /// <summary>
            /// Parameter Name
            /// </summary>
            public string ID { get; set; }

            /// <summary>
            /// Parameter Name
            /// </summary>
            public string ShortLabel { get; set; }

            /// <summary>
            /// Parameter position
            /// </summary>
            public Int32 TreePosition { get; set; }

            /// <summary>
            /// Defines the rank
            /// </summary>
            public Int32 Rank { get; set; }
        }

        [Serializable]
        public class NodeParameterInfo
        {
            /// <summary>
            /// Parameter Short Label
            /// </summary>
            public string ShortLabel { get; set; }
            /// <summary>
            /// Parameter Unit Label
            /// </summary>
            public string UnitLabel { get; set; }
            /// <summary>
            /// Parameter CurrentValue Value
            /// </summary>
            public string ParameterCurrentValue { get; set; }
            /// <summary>
            /// Parameter Factory Value
            /// </summary>
            public string ParameterFactoryValue { get; set; }
            /// <summary>
            /// Parameter Address
            /// </summary>
            public string ParameterAddress { get; set; }
            /// <summary>
            /// Is parameter Boolean
            /// </summary>
            public Boolean IsBoolean { get; set; }
        }
    }
}
