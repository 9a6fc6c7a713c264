/*
 * Imports parameter values from a delimited string into the RAM configuration of the device's
 * "DeviceParameters" model and then reports the outcome. DoExecute resolves the parameters manager
 * port, model and configuration into fields, and PopulateImportDataList parses the string into
 * importedParameterList. UpdateParameterModel then writes the values between DisableConsistency
 * and EnableConsistency. ValidateImport gathers the excluded entries and shows either a summary
 * dialog or a success message. These steps share the fields, so they must run in this order within
 * one call. An exception returns { false }; otherwise { true } comes back even when some entries
 * were excluded.
 */
using ArchitectureLayer.Services;
using CommonDtmServices.Properties;
using CommonDtmShared.ImportExport;
using CommonParametersManager;
using DD.FM;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;


namespace CommonDtmServices.ImportExport
{
    public class ImportDataFromExcelService : SynchronousService
    {
        #region Members        
        private const string DeviceParameters = "DeviceParameters";
        private const string RamConfiguration = "RAM";
        private const string ImportSummaryDialog = "ImportSummaryDialog";
        private const string serviceId = "ImportDataFromExcelService";

        private const string ValueAttribute = "Value";
        private IDeviceBrick _deviceBrick;
        private List<ImportData> importedParameterList;

        private IDtmParametersManagerPort dtmParametersManagerPort;
        private IModel deviceParameterModel;
        private ParametersManager.Valorizations.Configurations.IConfiguration ramConfiguration;
        #endregion

        public ImportDataFromExcelService(IDeviceBrick serviceOwner) : base(serviceId, serviceOwner)
        {
            // The cast yields null when the owner is not a DeviceBrick, and the null-conditional
            // lookups in DoExecute then leave the port, model and configuration null.
            _deviceBrick = serviceOwner as DeviceBrick;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            try
            {
                if (arguments.Length < 0)
                {
                    return new object[] { false };
                }

                // An empty argument array or a non-string first argument throws here, and the
                // catch below turns that into { false }.
                string pDtmData = (string)arguments[0];

                if (string.IsNullOrEmpty(pDtmData))
                {
                    return new object[] { false };
                }

                // Every later step reads these three fields, and a null at any link leaves the
                // fields after it null as well.
                dtmParametersManagerPort = _deviceBrick?.ParametersManager as IDtmParametersManagerPort;
                deviceParameterModel = dtmParametersManagerPort?.GetModel(DeviceParameters);
                ramConfiguration = deviceParameterModel?.GetConfiguration(RamConfiguration);

                // For example, "P1|10$P2|$P3|7|x" gives three entries: P1 with value "10", P2
                // flagged InValidValue with an empty value, and P3 with value "7", its extra field
                // ignored. A string with no '$' at all, such as "P1|10", gives an empty list.
                PopulateImportDataList(pDtmData);

                BeforeModuleLoad();
                UpdateParameterModel();
                AfterModuleLoad();

                ValidateImport();

                return new object[] { true };
            }
            catch (Exception)
            {
                return new object[] { false };
            }
        }

        /// <summary>
        /// Populate imported parameter data and validate imported value is valid or not
        /// </summary>
        /// <param name="dtmData">Imported data from excel file</param>
        private void PopulateImportDataList(string dtmData)
        {
            const int _parameterIndex = 0;
            const int _valueIndex = 1;

            // The list is rebuilt on each execution, so entries from an earlier import are not
            // reported again.
            importedParameterList = new List<ImportData>();

            if (dtmData.Contains("$"))
            {
                foreach (var paramList in dtmData.Split('$'))
                {
                    if (paramList.Contains("|"))
                    {
                        var param = paramList.Split('|');
                        if (param.Length >= 2)
                        {
                            ImportData importdata = new ImportData();
                            // Segments whose id field is empty are dropped without any entry, so
                            // they never show up in the summary.
                            if (!string.IsNullOrEmpty(param[_parameterIndex]))
                            {
                                importdata.ImportParamId = param[_parameterIndex].ToString();

                                // An empty value is still added to the list; if the range check
                                // below fails, its remark replaces Invalid_Value.
                                if (string.IsNullOrEmpty(param[_valueIndex]))
                                {
                                    importdata.InValidValue = true;
                                    importdata.Remark = Resources.Invalid_Value;
                                    importdata.ParameterValue = string.Empty;
                                }

                                importdata.ImportValue = param[_valueIndex];

                                // LongLabel stays null when the configuration, the parameter or
                                // its attribute cannot be found.
                                importdata.LongLabel = ramConfiguration?.GetParameter(importdata.ImportParamId)?.GetAttribute("LongLabel")?.AsString();

                                // An unknown parameter or a missing configuration is treated as
                                // not in range here.
                                importdata.IsInRagne = ramConfiguration?
                                    .GetParameter(importdata.ImportParamId)?
                                    .GetAttribute(ValueAttribute)?
                                    .Range.IsInRange(importdata.ImportValue) ?? false;

                                if (!importdata.IsInRagne)
                                {
                                    importdata.Remark = Resources.Parameter_out_of_range;
                                }

                                importedParameterList.Add(importdata);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Before validating imported data disable consistency file 
        /// </summary>
        private void BeforeModuleLoad()
        {
            dtmParametersManagerPort?.DisableConsistency();
        }

        /// <summary>
        /// Update parameter value for valid imported data after validation
        /// </summary>
        private void UpdateParameterModel()
        {
            // Duplicates are counted over all parsed entries, including invalid ones. If P1
            // appears twice, both values are passed to ChangeFrom in list order and both entries
            // end up marked as duplicates.
            var dupicateIds = importedParameterList.GroupBy(x => x.ImportParamId).Where(y => y.Count() > 1).Select(a => a.Key).ToList();

            foreach (var importdada in importedParameterList)
            {
                // Entries flagged InValidValue are neither written nor marked as duplicates.
                // Entries that failed the range pre-check are still written, and only the
                // ChangeFrom result can change their flag here.
                if (!importdada.InValidValue)
                {
                    var parameter = ramConfiguration.GetParameter(importdada.ImportParamId);
                    if (parameter == null)
                    {
                        importdada.Remark = Resources.Parameter_not_exist;
                    }
                    else
                    {
                        // A false return from ChangeFrom marks the entry out of range, which puts
                        // it on the excluded list.
                        if (!parameter.GetAttribute(ValueAttribute).ChangeFrom(this, importdada.ImportValue.ToString(), true))
                        {
                            importdada.IsInRagne = false;
                            importdada.Remark = Resources.Parameter_out_of_range;
                        }
                    }

                    if (dupicateIds != null && dupicateIds.Contains(importdada.ImportParamId))
                    {
                        // The duplicate remark is set last, so it replaces any not-exist or
                        // out-of-range remark for the same entry.
                        importdada.IsDuplicate = true;
                        importdada.Remark = Resources.Duplicate_Value;
                    }
                }
            }
        }

        /// <summary>
        /// Enable consistency after data isgetting imported
        /// </summary>
        private void AfterModuleLoad()
        {
            dtmParametersManagerPort?.EnableConsistency();
        }


        /// <summary>
        /// Checks whether value has been set successfully after imported form excel
        /// </summary>
        private void ValidateImport()
        {
            foreach (var importData in importedParameterList)
            {
                // Only failed or duplicate entries get the device's current value, for display in
                // the summary.
                if (!importData.IsInRagne || importData.IsDuplicate)
                {
                    var parameterValue = string.Empty;
                    // An unknown parameter id makes GetParameter return null here, so no device
                    // value is shown for it.
                    var attribute = ramConfiguration.GetParameter(importData.ImportParamId)?.GetAttribute(ValueAttribute);
                    parameterValue = attribute?.AsObject().ToString() ?? string.Empty;


                    importData.ParameterValue = parameterValue;

                    // Enumerable attributes show the raw value followed by its displayed form in
                    // brackets, as in "2 [ text ]".
                    if (attribute != null && attribute is IEnumerableAttribute)
                    {
                        var paramDisplayedValue = attribute.AsDisplayedValue();
                        importData.ParameterValue = parameterValue + " [ " + paramDisplayedValue + " ]";
                    }

                    // A rejected entry counts as in range again when the device already holds
                    // exactly the imported string; for example, importing "5" where the current
                    // value is "5". The comparison uses the raw value, before any bracketed suffix
                    // is added.
                    if (!importData.IsInRagne && !string.IsNullOrEmpty(parameterValue) && importData.ImportValue.Equals(parameterValue))
                    {
                        importData.IsInRagne = true;
                    }
                }
            }

            // An unknown parameter keeps IsInRagne false, because the pre-check yields false and
            // the device value stays empty, so it always lands on this list.
            var excludedParamters = importedParameterList.
                                    Where(importObj => importObj.IsDuplicate || !importObj.IsInRagne || importObj.InValidValue).ToList();


            DisplayImportSummary(excludedParamters);
        }

        /// <summary>
        /// Display summary of imported parameter
        /// </summary>
        /// <param name="excludedParamters"> List parameter which is failed while importing</param>
        private void DisplayImportSummary(List<ImportData> excludedParamters)
        {
            if (excludedParamters.Count > 0)
            {
                // The dialog gets the excluded list wrapped in an array as its only argument.
                _deviceBrick.FunctionManager.DisplayComplexDialogBoxNoBorder(ImportSummaryDialog,new [] { excludedParamters });
            }
            else
            {
                var culture = kernel.ServicesManager.GetUICulture();

                if (culture != null)
                {
                    // The culture is set before the strings below are read, so the title and
                    // message follow the UI culture; a null culture leaves the current one
                    // unchanged.
                    Resources.Culture = culture;
                }

                DD.FM.MsgConf msgConf = new DD.FM.MsgConf(DD.FM.MsgIco.InformationDots, MsgStyle.ModaleLess, MsgBt.Ok, Resources.Import_Msg_Title);
                _deviceBrick.FunctionManager.DisplayMessageDialogBox(msgConf, new List<string>() { Resources.Import_Successful });
            }
        }

    }//End of Class
}//End of Namespace
