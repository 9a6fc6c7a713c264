using System;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Scope.ScopeInterface;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;

namespace ValriZo.Scope
{
	/// <summary>Achieves scope stop acquisition when configuration saved after scope duration elapsed.</summary>
	public class DeviceStopAcquisitionDataV1 : SynchronousService
	{
		#region Constants

		/// <summary>Provides the service identifier.</summary>
		protected const string SERVICE_ID = "DeviceStopAcquisition";
		
		/// <summary>Establishes the service accessor.</summary>
		protected const string WRITE_PARAM_SERVICE_ID = "WriteSynchronizedParameters";
		
		#endregion Constants

		#region Variables declaration

		/// <summary>Device indexer.</summary>
		protected IDeviceBrick deviceBrick;
		
		private readonly IAttribute fScopeCommandAttr;
		
		public ScopeInterfaceAttributes ScopeInterfaceAttrs
		{
			get
			{
				return scopeInterfaceAttrs;
			}
		}
		
		private ScopeInterfaceAttributes scopeInterfaceAttrs;
		protected bool bInitialized;
		
		#endregion Variables declaration

		#region Methods

        /// <summary>
        /// Obtains a new instance.
        /// </summary>
		public DeviceStopAcquisitionDataV1(IDeviceBrick serviceOwner)
					: base(SERVICE_ID, serviceOwner)
		{
			// For a system-level owner the brick and command attribute stay null, so executing
			// this service on such an owner would fail on first use.
			if (!(serviceOwner is RENLAVO.SysDev.Architecture.SystemDeviceBrick))
			{
				deviceBrick = serviceOwner;
                fScopeCommandAttr = deviceBrick.ParametersManager.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#FCMD|ATB#Value") as IAttribute;
			}
		}

        /// <summary>Common code to execute before Service execution.</summary>
        /// <returns>In case of successful operation it returns true.</returns>
		public override bool BeforeExecute()
		{
			return true;
		}

        /// <summary>Executes the Service.</summary>
        /// <param name="arguments">Encapsulates the service arguments, which are: a DD.SysDev.Scope.ScopeInterface.ScopeInterfaceAttributes.</param>
        /// <returns>Encapsulates the service results, including: operation state and error message.</returns>
		protected override object[] DoExecute(params object[] arguments)
		{
			bool operationStatus = false;
			string errorMessage = String.Empty;

			if (!bInitialized)
			{
				// Only the first call reads the arguments; later calls keep the attributes from
				// that first call and ignore new ones.
				scopeInterfaceAttrs = (ScopeInterfaceAttributes)arguments[0];
				bInitialized = true;
			}

			// stop acquisition
			fScopeCommandAttr.ChangeFrom(this, DeviceScopeCommandStates.STOP);
			
			if(deviceBrick.SynchronousServiceExists(WRITE_PARAM_SERVICE_ID))
			{
				// The parent of the command attribute is passed so the whole parameter holding it
				// gets written; the result stays false when the write service is absent or returns
				// null.
				object[] response = this.kernel.ServicesManager.ExecuteInternalService(WRITE_PARAM_SERVICE_ID, deviceBrick, new object[] { fScopeCommandAttr.Parent } );
				if(response != null)
				{
                    // The first element of the write service's response is taken as the success
                    // flag; errorMessage is never filled and is always returned empty.
                    operationStatus = (bool)response[0];
				}
			}

		    return new object[] {operationStatus, errorMessage};
		}
		#endregion Methods

        /// <summary>
        /// STOP is declared first, so it has the underlying value 0 when passed to ChangeFrom.
        /// </summary>
        private enum DeviceScopeCommandStates { STOP, SGL, AUTO }
	}
}
