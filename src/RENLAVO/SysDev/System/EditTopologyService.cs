/*
 * Function service that opens the complex dialog box registered under the EditTopologyDialog model
 * id through the owning system device's function manager, and reports success.
 */
using System;

using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using DD.FM;
using RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.System
{
    public class EditTopologyService : Device.FunctionService
    {
        public const String _FunctionModelId            = "EditTopologyDialog";
        public const string _ServiceId                  = "EditTopologyDialogService";
        readonly RENLAVO.SysDev.Architecture.SystemDeviceBrick systemDeviceBrick = null;

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="serviceOwner"></param>
        public EditTopologyService(IArchitectureElement serviceOwner) :
            base( _FunctionModelId, _ServiceId, serviceOwner)
        {
            // The cast needs the owner to be a SystemDeviceBrick; any other non-null owner type
            // throws here, not later in ExecuteFunction.
            systemDeviceBrick = (RENLAVO.SysDev.Architecture.SystemDeviceBrick)serviceOwner;
        }

        /// <summary>
        /// Ouverture du Dialog Box qui affiche le TOPOLOGY dans le CD
        /// </summary>
        /// <returns></returns>
        protected override bool ExecuteFunction()
        {
            systemDeviceBrick.functionManager.DisplayComplexDialogBox(_FunctionModelId);
            return true;
        }
        
    }
}
