using System;
using System.Collections.Generic;

namespace FortisInterpreter
{
    ///<summary>
	/// Defines the functionalities provided by the Fortis interpreter.
	/// Device can be a Pump or a Monitor
	/// A user of the IFortisInterpreter, i.e a user of the Fortis Pam,
	/// can perform Get and Set operation on the paramters of a device type supported by the Fortis PAM.
	/// The responsability of checking configuration rules, and backup of device habilitation properties is under
	/// the responsability of the IFortisInterpreter
	/// </summary>
	public interface IFortisInterpreter
	{
        //**************************************************
        //PUBLIC FUNCTIONS
        //**************************************************
        /// <summary>
        /// initialize PAM
        /// </summary> 
        bool InitializePam(string gpDllPath, ushort ncvValue, ushort vcalValue, ushort spnValue,
                ushort SFE1Value, ushort SFE2Value, ushort SFE3Value, ushort SFE4Value, ushort PWVUValue, ushort C1CTValue,
                string ProductName, ushort pn0Value, ushort pn1Value, ushort pn2Value,
                ushort o1ctValue, ushort o1cgValue, ushort o2ctValue, ushort o2cgValue, ushort ctvuValue,
                ushort sizeValue, ushort occtValue, ushort pwtValue, String firmwareVersion,ushort wcalValue);

        /// <summary>
        /// Overload for a PAM that also takes the o3ct, o3cg and o3sv values alongside the o1/o2
        /// pairs; the other overload has no o3 values.
        /// </summary>
        bool InitializePam(string ps3PamDllPath, ushort ncvValue, ushort vcalValue, ushort spnValue,
                ushort sFE1Value, ushort sFE2Value, ushort sFE3Value, ushort sFE4Value, ushort pWVUValue, ushort c1CTValue,
                string productName, ushort pn0Value, ushort pn1Value, ushort pn2Value,
                ushort o1ctValue, ushort o1cgValue, ushort o2ctValue, ushort o2cgValue, ushort ctvuValue,
                ushort sIZEValue, ushort occtValue, ushort pwtValue, String firmwareVersion,ushort o3ctValue,ushort o3cgValue,
                ushort o3svValue,ushort wcalValue);

        /// <summary>
        /// Release the PAM
        /// </summary>
        void FinalizePam();

		/// <summary>
        /// Set a specific value(numeric or enum)
        /// or set a specific value to the given mnemonique(a NumericMnemonique property
        /// is a property  that is not an enum type)
		/// </summary>
        /// <returns> true if no error occured</returns>
        bool SetParameterCurrentValue(string sMnemo, long value);

		/// <summary>
		/// Update all modified parameters properties
		/// </summary>
		void UpdateModifiedParameterProperties(List<string> mnemoOfParamToUpdate);

        /// <summary>
        /// Reset all parameter currents values to their default values
        /// </summary>
        bool ResetToFactorySettings();

        /// <summary>
        /// Get the type of the value
        /// </summary>
        /// <returns>numeric or enum</returns>
        FortisParameter.enumType getParameterType(string sMnemo);

        /// <summary>
		/// Get the current value of the Parameter(which value is what is displayed on the device)
		/// </summary>
        long GetParameterCurrentValue(string sMnemo);

        /// <summary>
        /// Get parameter default value
        /// </summary>
        long GetParameterDefaultValue(string sMnemo);

		/// <summary>
		/// Get property min value
		/// </summary>
        long GetNumericalParameterMinValue(string sMnemo);

		/// <summary>
		/// Get property max value
		/// </summary>
        long GetNumericalParameterMaxValue(string sMnemo);

		/// <summary>
		/// Get property number of decimal to be displayed
		/// </summary>
        uint GetParameterNumberOfDecimal(string sMnemo);

        /// <summary>
        /// Get the property discrete possible values
        /// </summary>
        Dictionary<string, int> GetParameterPossibleValues(string sMnemo);

        /// <summary>
        /// Return the parameters that have been modified
        /// from their default value.
        /// </summary>
        List<string> GetParametersThatHaveBeenModified();

        /// <summary>
        /// Lists the mnemonics of the parameters handled by the interpreter.
        /// </summary>
        List<string> GetParametersMnemo();

        string GetParameterDisplayedCurrentValue(string sMnemo);

        string GetParameterDisplayedDefaultValue(string sMnemo);

        /// <summary>
        /// Formats an arbitrary real value of the parameter for display, unlike the current and
        /// default variants which read the stored value.
        /// </summary>
        string GetParameterDisplayedValue(string sMnemo, long curValue);

        string GetParameterDisplayedMaxValue(string sMnemo);

        string GetParameterDisplayedMinValue(string sMnemo);

        string getParameterUnitId(string sMnemo);

        /// <summary>
        /// Converts the displayed text back into the stored long value;
        /// TransformRealValueToDisplayedValue performs the reverse conversion.
        /// </summary>
        long TransformDisplayedValueToRealValue(string sMnemo, String sDispValue);

        string TransformRealValueToDisplayedValue(string sMnemo, Int64 iRealValue);

        void SetMonitoredParameters(List<string> monitoredParameters);

        List<string> ParameterMnemos { get; }

        /// <summary>
        /// Turns consistency checking off; ConsistencyDisabled reports the resulting state, and the
        /// return value reports whether the switch succeeded.
        /// </summary>
        bool DisableConsistency();

        /// <summary>
        /// Turns consistency checking back on; the return value reports whether the switch
        /// succeeded.
        /// </summary>
        bool EnableConsistency();

        /// <summary>
        /// Numerical parameters expose min and max values; enum parameters expose their choices
        /// through GetParameterPossibleValues.
        /// </summary>
        bool IsNumericalType(string sMnemo);

        bool ConsistencyDisabled { get; }

        /// <summary>
        /// Tells whether the parameter's values may be negative, which matters when reading its
        /// min, max and current values.
        /// </summary>
        bool IsParameterSigned(string sMnemo);
         
        /// <summary>
        /// Gives access to the whole parameter object for the given mnemonic.
        /// </summary>
        FortisParameter GetParameter(string mNemo);
	}
}
