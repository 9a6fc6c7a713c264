using System;
using System.Collections.Generic;

using FortisInterpreter;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

using CommonParametersManager;

namespace FortisParametersManager
{
    /// <summary>
    /// Thin adapter: each member hands the call to the Fortis brick and returns its result as is,
    /// so the behaviour lives in FortisParametersManagerBrick.
    /// </summary>
    public class FortisParametersManagerPort : ParametersManagerPort, IDtmParametersManagerPort
    {
        private FortisParametersManagerBrick _fortisPmBrick;

        public FortisParametersManagerPort(ParametersManagerBrick myParametersManagerBrick, ArchitectureLayer.Architecture.IArchitectureElement myPortOwner)
            : base(myParametersManagerBrick, myPortOwner)
        {
            // The as cast yields null when the brick is another kind of ParametersManagerBrick.
            // Only DisableConfigurationUpdate checks for that; every other member dereferences the
            // field directly and needs a Fortis brick.
            _fortisPmBrick = myParametersManagerBrick as FortisParametersManagerBrick;
        }

        #region IDtmParameterManagerPort

        /// <summary>
        /// Disable configuration update. 
        /// </summary>
        /// <param name="value"> True to disable </param>
        public void DisableConfigurationUpdate(bool value)
        {
            if (_fortisPmBrick != null)
            {
                _fortisPmBrick.DisableConfigurationUpdate(value);
            }
        }
        /// <summary>
        /// Disable the parameters dependencies. 
        /// </summary>
        /// <returns>True if disable was done </returns>
        public bool DisableConsistency()
        {
           return _fortisPmBrick.DisableConsistency();
        }
        /// <summary>
        /// Return the active interpreter.
        /// </summary>
        public IFortisInterpreter ActiveInterpreter
        {
            // Read through ActiveGP on every access, so it follows whichever struct_GP the brick
            // holds at the time; ps3Interpreter starts null in struct_GP.
            get { return _fortisPmBrick.ActiveGP.ps3Interpreter; }
        }

        /// <summary>
        /// Enable the parameters dependencies. 
        /// </summary>
        /// <returns>True if enable was done</returns>
        public bool EnableConsistency()
        {
            return _fortisPmBrick.EnableConsistency();
        }

        /// <summary>
        ///  return the value of drive is release or not.
        /// </summary>
        public bool Released
        {
            get
            {
                return _fortisPmBrick.Released;
            }
        }

        ///<summary>
        /// Method to get list of Advance Ethernet parameters
        ///</summary>
        ///<returns>Ethernet Advance parameters list.</returns>
        public List<string> GetEthernetAdvanceList
        {
            get 
            { 
                // The list getters are properties despite the Get prefix and hand back whatever
                // the brick returns.
                return _fortisPmBrick.GetEthernetAdvanceList;
            }
        }

        ///<summary>
        /// Method to get list of Basic Ethernet parameters
        ///</summary>
        ///<returns>Ethernet Basic parameters list.</returns>
        public List<string> GetEthernetBasicList
        {
            get 
            { 
                return _fortisPmBrick.GetEthernetBasicList;
            }
        }

        ///<summary>
        /// Method to get list of Profinet List
        ///</summary>
        ///<returns>Ethernet Profinet List.</returns>
        public List<string> GetProfinetParametersList
        {
            get
            {
                return _fortisPmBrick.GetProfinetParametersList;
            }
        }

        ///<summary>
        /// Method to get list of Pump protection parameters
        ///</summary>
        ///<returns>Pump Protection parameters list.</returns>
        public List<string> GetPumpProtectionList
        {
            get
            {
                return _fortisPmBrick.GetPumpProtectionList;
            }
        }

        ///<summary>
        /// Method to get list of pump functions parameters
        ///</summary>
        ///<returns>Pump functions parameters list.</returns>
        public List<string> GetPumpFunctionsList
        {
            get
            {
                return _fortisPmBrick.GetPumpFunctionsList;
            }
        }

        ///<summary>
        /// Method to get list of ethernet device basic parameters list
        ///</summary>
        ///<returns>ethernet device basic parameters list.</returns>
        public List<string> GetEthernetDeviceParametersBasicList
        {
            get
            {
                return _fortisPmBrick.GetEthernetDeviceParametersBasicList;
            }
        }

        ///<summary>
        /// Method to get Mutable parameters
        ///</summary>
        ///<returns>true if it is mutable parameters</returns>
        public bool IsMutableParameter(IAttribute attribute)
        {
             return _fortisPmBrick.IsMutableParameter(attribute);
        }

        public void UpdateSignValue()
        {
            _fortisPmBrick.UpdateSignValue();
        }

        /// <summary>
        /// Transform RealValue to DisplayedValue
        /// </summary>
        public string TransformRealValueToDisplayedValue(IAttribute relatedAttribute, string realValue)
        {
            // Real-to-displayed and displayed-to-real are separate calls that take the same
            // attribute argument and work on strings.
            return _fortisPmBrick.TransformRealValueToDisplayedValue(relatedAttribute, realValue);
        }

        /// <summary>
        /// Transform DisplayedValue to RealValue
        /// </summary>
        public string TransformDisplayedValueToRealValue(IAttribute relatedAttribute, string displayedValue)
        {
            return _fortisPmBrick.TransformDisplayedValueToRealValue(relatedAttribute, displayedValue);
        }


        /// <summary>
        /// Call Transform DisplayedValue to RealValue
        /// </summary>
        /// <param name="deviceParameter">Custom Parameter</param>
        /// <param name="attributeId">Attribute id of the customparameter</param>
        public string TransformDisplayedValueToRealValue(ICustomParameter deviceParameter, string attributeId, string displayedValue)
        {
            // This overload names the attribute by id on a custom parameter instead of passing the
            // attribute itself.
            return _fortisPmBrick.TransformDisplayedValueToRealValue(deviceParameter, attributeId, displayedValue);
        }

        /// <summary>
        /// Update devicename of drive to Environment model. 
        /// </summary>
        public void UpdateDeviceNameToEnvModel()
        {
            _fortisPmBrick.UpdateDeviceNameToEnvModel();
        }

        /// <summary>
        /// Gets the percentage mode value of the attribute.
        /// </summary>
        /// <param name="deviceParameter">Custom parameter.</param>
        /// <param name="attributeId">Attribute id of the customparameter </param>
        public string GetPercentageModeValueOfAttribute(ICustomParameter deviceParameter, string attributeId)
        {
            // The three getters below take the same parameter and id pair and differ only in which
            // form of the value they return: percentage, raw device value or edit mode.
            return _fortisPmBrick.GetPercentageModeValueOfAttribute(deviceParameter, attributeId);
        }

        /// <summary>
        /// Gets the attribute value-device value of parameter with the help of attributeID.
        /// </summary>
        /// <param name="deviceParameter">Custom parameter.</param>
        /// <param name="attributeId">Attribute id of the customparameter </param>
        public string GetRawValueOfAttribute(ICustomParameter deviceParameter, string attributeId)
        {
            return _fortisPmBrick.GetRawValueOfAttribute(deviceParameter, attributeId);
        }

        /// <summary>
        /// Gets the edit mode value of the attribute.
        /// </summary>
        /// <param name="deviceParameter">Custom parameter.</param>
        /// <param name="attributeId">Attribute id of the customparameter </param>
        public string GetEditModeValueOfAttribute(ICustomParameter deviceParameter, string attributeId)
        {
            return _fortisPmBrick.GetEditModeValueOfAttribute(deviceParameter, attributeId);
        }

        /// <summary>
        /// Update ReadOnly property of the customparameters.
        /// </summary>
        public void UpdateReadOnlyPropertyOfParameters()
        {
            _fortisPmBrick.UpdateReadOnlyPropertyOfParameters();
        }

        /// <summary>
        /// Update gatting off status.
        /// </summary>
        public void UpdateGattingOffStatus()
        {
            _fortisPmBrick.UpdateGattingOffStatus();
        }

        /// <summary>
        /// reset to factory settings
        /// </summary>
        public void ResetToFactorySettings()
        {
            // The port name is plural, the brick method singular.
            _fortisPmBrick.ResetToFactorySetting();
        }

        public void ExecuteEthernetFCS()
        {
            _fortisPmBrick.ExecuteEthernetFCS();
        }

        public void ExecuteAdvancedEthernetFCS()
        {
        }

        public void CustomizeOemFactorySettings()
        {
            _fortisPmBrick.CustomizeOemFactorySettings();
        }

        public void CustomizeZallanexFactorySettings()
        {
            _fortisPmBrick.CustomizeZallanexFactorySettings();
        }

        public void ExecuteOemFactorySettings()
        {
            _fortisPmBrick.ExecuteOemFactorySettings();
        }

        public void CopyConfiguration(string targetConfName)
        {
            // Single-name overload. The four-argument CopyConfiguration further down names source
            // and target attributes and configurations explicitly.
            _fortisPmBrick.CopyConfiguration(targetConfName);
        }

        public void RestoreConfiguration(string SourceConfName)
        {
            // Takes the source configuration name, where the single-name copy above takes the
            // target.
            _fortisPmBrick.RestoreConfiguration(SourceConfName);
        }

        public void ClearMyMenuGroup()
        {
            _fortisPmBrick.ClearMyMenuGroup();
        }

        public void UpdatePresetParameter()
        {
            _fortisPmBrick.UpdatePresetParameter();
        }

        public void ClearVisibilityList()
        {
            _fortisPmBrick.ClearVisibilityList();
        }

        public void UpdateContinueLockModeStatus()
        {
            // The brick method is UpdateContinueInLockModeStatus, with In.
            _fortisPmBrick.UpdateContinueInLockModeStatus();
        }

        public uint GetParameterNumberOfDecimal(string sMnemo)
        {
            // Goes to the interpreter, not the brick, so an interpreter must be selected at call
            // time, and the answer comes from that one.
            return ActiveInterpreter.GetParameterNumberOfDecimal(sMnemo);
        }

        public void UpdateServiceSparepartManagementStatus()
        {
            _fortisPmBrick.UpdateServiceSparepartManagementStatus();
        }

        public bool IsSavedProject()
        {
            return _fortisPmBrick.IsSavedProject();
        }

        #endregion

        #region IParametersManagerPort Members

        public void CopyConfiguration(string sourceAttribute, string targetAttribute, ParametersManager.Valorizations.Configurations.IConfiguration sourceConf, ParametersManager.Valorizations.Configurations.IConfiguration targetConf)
        {
            _fortisPmBrick.CopyConfiguration(sourceAttribute, targetAttribute, sourceConf, targetConf);
        }

        public void UpdateMultiConfigStatus(string multiConf)
        {
            _fortisPmBrick.UpdateMultiConfigStatus(multiConf);
        }

        public void UpdateGridColumnHeaderFromTheModel(string columnName)
        {
            _fortisPmBrick.UpdateGridColumnHeaderFromTheModel(columnName);
        }

        public void ChangeGridColumnHeaderName(string columnName, string confName)
        {
            _fortisPmBrick.ChangeGridColumnHeaderName(columnName, confName);
        }

        public void ChangeGridColumnHeaderName(string columnName)
        {
           
        }

        public void UpdateGridColumnHeaderFromTheModel()
        {
            
        }

        public void EnableDisableTreeNodeofApmTabs(string tabName)
        {
            _fortisPmBrick.EnableDisableTreeNodeofApmTabs(tabName);
        }
        #endregion
    }
}
