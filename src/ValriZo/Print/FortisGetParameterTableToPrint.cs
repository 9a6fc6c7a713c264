/*
 * Gives the parameter-table print service the attribute id behind each printable column, but only
 * for elements whose path starts with the "ParametersListDataSources" device group.
 */
using System;

using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using RENLAVO.SysDev.DTMTools;

using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;




namespace ValriZo.Print
{
    public class FortisGetParameterTableToPrint : GetParameterTableToPrint
    {
        #region Constructor

        public FortisGetParameterTableToPrint(DeviceBrick serviceOwner)
            : base(serviceOwner) { }

        #endregion
        #region Overrided methods
        /// <summary>
        /// Relies on the base DoExecute having set m_elementToPrint before the table is built. Six
        /// columns map to attributes: Label reads "LongLabel", and Minimum and Maximum read
        /// "MinValue" and "MaxValue". Any other column, or any element without the path prefix,
        /// yields null, so the base table leaves that column out. Such an element prints rows that
        /// carry only their id.
        /// </summary>
        protected override String GetFdtDocumentVariableMapping(eFdtDocVariable fdtDocVariable)
        {
            String returnValue = null;
            if (m_elementToPrint.Path.StartsWith("MDL#DeviceParameters|GRP#ParametersListDataSources"))
            {
                switch (fdtDocVariable)
                {
                    case eFdtDocVariable.Code:
                        returnValue = "Code";
                        break;
                    case eFdtDocVariable.Label:
                        returnValue = "LongLabel";
                        break;
                    case eFdtDocVariable.CurrentValue:
                        returnValue = "CurrentValue";
                        break;
                    case eFdtDocVariable.Minimum:
                        returnValue = "MinValue";
                        break;
                    case eFdtDocVariable.Maximum:
                        returnValue = "MaxValue";
                        break;
                    case eFdtDocVariable.Modified:
                        returnValue = "Modified";
                        break;
                    default:
                        returnValue = null;
                        break;
                }
            }
            return returnValue;
        }
        #endregion
    }
}
