using ScopeGUI.Architecture;
using ScopeGUI.Services;

namespace ScopeGUI.ScopeData
{
	/// <summary>
	/// Provides all objects to be consumed by UI.
	/// Provides all object to typecast UI related ones to UI types
	/// </summary>
	public abstract class WidgetData
	{
		#region Fields

		/// <summary>
		/// Fetched once at construction and never refreshed, so the service must be registered
		/// before any widget data is created.
		/// </summary>
		private readonly IDeviceParameterService iDeviceParameterService;

		/// <summary>
		/// -1 marks a value that has not been set; subclasses hide this property with their own
		/// capability-based getters.
		/// </summary>
		private int scopeMaxParameters = -1;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the WidgetData class.
		/// </summary>
		/// <param name="serviceManager">Instance of Service Manager</param>
		protected WidgetData(ServiceManager serviceManager)
		{
			// If IDeviceParameterService is not registered this is null, and every subclass getter
			// then throws on access.
			iDeviceParameterService = serviceManager.GetService<IDeviceParameterService>();
		}

		#endregion Constructors

		#region Properties


		/// <summary>
		/// Maximum Parameters
		/// </summary>
		public int ScopeMaxParameters
		{
			get
			{
				return scopeMaxParameters; 
			}
			set
			{
				scopeMaxParameters = value;
			}
		}

		/// <summary>
		/// Property to access Device Parameter Service Object
		/// </summary>
		protected IDeviceParameterService DeviceParameterService
		{
			get { return iDeviceParameterService; }
		}

		#endregion Properties
	}
}
