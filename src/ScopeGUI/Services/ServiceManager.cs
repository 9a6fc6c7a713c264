using System;
using System.Collections.Generic;

namespace ScopeGUI.Services
{
	/// <summary>
	/// Generic service dictionary container. Each service instance is added as an object against its concrete interface type
	/// </summary>
	public class ServiceManager
	{
		#region Fields

		/// <summary>
		/// holds references to all concrete services
		/// </summary>
		private readonly Dictionary<String, Object> services = new Dictionary<String, Object>();

		#endregion Fields

		#region Public Methods

		/// <summary>
		/// Returns a service based on interface definition
		/// </summary>
		/// <typeparam name="T">Service interface type</typeparam>
		/// <returns>Service instance</returns>
		public T GetService<T>()
		{
			// Keys are the simple type name, so two interfaces with the same name in different
			// namespaces share one slot. An unregistered type yields default(T), which is null for
			// interfaces.
			if (!services.ContainsKey(typeof(T).Name))
				return default(T);

			return (T)services[typeof(T).Name];
		}

		/// <summary>
		/// Adds a service to the dictionary against its interface type
		/// </summary>
		/// <typeparam name="T">Service interface type</typeparam>
		/// <param name="concreteService">Service instance</param>
		public void RegisterService<T>(object concreteService)
		{
			// Re-registering replaces the earlier instance, and a null here overwrites it with
			// null.
			if (services.ContainsKey(typeof(T).Name))
			{
				services[typeof(T).Name] = concreteService;
			}
			else
			{
				// A first registration of null is ignored, so GetService keeps returning
				// default(T) for that type.
				if (concreteService != null)
					services.Add(typeof(T).Name, concreteService);
			}
		}

		/// <summary>
		/// Empties the registry; later GetService calls return default(T) until services are
		/// registered again.
		/// </summary>
		internal void UnRegisterServices()
		{
			if (services != null)
			{
				services.Clear();
			}
		}

		#endregion Public Methods
	}
}
