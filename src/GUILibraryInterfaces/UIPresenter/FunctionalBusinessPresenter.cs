using System.Collections.Generic;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace GUILibraryInterfaces.UIPresenter
{
    /// <summary>
    /// Keeps its own property store, separate from the one in the base class. Subclasses must still
    /// provide TreatCurrentRequest, InitializePresenter and ReleasePresenter.
    /// </summary>
    public abstract class FunctionalBusinessPresenter: BusinessPresenter
	{
		// Zone for the system properties. This properties are set on each BusinessPresenter instance.
		public const string KERNEL_PROPERTY = "KERNEL";
		public const string GUI_MANAGER_PROPERTY = "GUI_MANAGER_PROPERTY";
		public const string UI_OWNER_ID_NAME_PROPERTY = "UI_OWNER_ID_NAME_PROPERTY";

        private readonly Dictionary<string, object> functionalProperties = new Dictionary<string,object>();


		#region IUIPresenter Membres

		/// <summary>
		/// GUIPSTA -> PSCOMMONS.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public abstract override UiResponseMessage TreatCurrentRequest(UiRequestMessage request);

		
		public override void ApplyProperty(string panelId, string propertyName, object propertyValue)
		{
			SetPropertyValue(panelId, propertyName, propertyValue);
		}

		/// <summary>
		/// PSCOMMON to PSTA 
		/// 
		/// Si PropertyName est un attribut de types PSM, alors transfert a UIPLC par Propertychanged vers UIWidget.
		/// Sinon PSTA
		/// </summary>
		/// <param name="panelId"></param>
		/// <param name="propertyName"></param>
		/// <param name="propertyValue"></param>
		public override void SetPropertyValue(string panelId, string propertyName, object propertyValue)
		{

			// The functional result
			if (!functionalProperties.ContainsKey(propertyName))
			{
				// Either branch ends with the key holding the latest value; the split only avoids
				// Add throwing on a duplicate key.
				functionalProperties.Add(propertyName, propertyValue);
			}
			else
			{
				functionalProperties[propertyName] = propertyValue;
			}
			
			// The graphical result
			UiEventMessage[] lstEmMsgOut = { 
				new HMIEventMessage(panelId, propertyName, propertyValue)
			};
			
			// Sent on the plain BusinessEventOccured event, unlike BusinessPresenterGeneric, which
			// sends on the synchro event.
			NotifyHMIEventOccured(lstEmMsgOut);
		}

		/// <summary>
		/// PSCOMMON to PSTA
		/// 
		/// Get the value of the property identify by the propertyName key
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public override object GetPropertyValue(string propertyName)
		{
			object value = null;
			 
			// An unknown name returns null, just as a name whose stored value is null does.
			if (functionalProperties.ContainsKey(propertyName))
			{
				value = functionalProperties[propertyName];
			}

			return value;
		}


		/// <summary>
		/// Test if property is a Design Time attribut or not.
		/// Each subclass must rewrite this method.
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public override bool IsPropertySupported(string propertyName)
		{
			return false;
		}

		/// <summary>
		/// Update the property value of this presenter.
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="propertyValue"></param>
		/// <returns></returns>
		public override bool UpdatePropertyValue(string propertyName, object propertyValue)
		{
			bool propertyIsUpdated = false;

			// Only names already added by SetPropertyValue are updated. Unknown names return false
			// and are not added, and no HMI event is raised.
			if (functionalProperties.ContainsKey(propertyName))
			{
				functionalProperties[propertyName] = propertyValue;
				propertyIsUpdated = true;
			}

			return propertyIsUpdated;
		}


		/// <summary>
		/// Get all properties of this presenter.
		/// </summary>
		/// <returns></returns>
		public override Dictionary<string, object> GetPropertiesValues()
		{
			// Returns the live dictionary, so callers that change it change the presenter's state.
			return functionalProperties;
		}



		/// <summary>
		/// Call before the constructor by the architecture
		/// </summary>
		public override void Unload()
		{
			// The base Unload clears the linker and attribute list first, then the functional
			// store is emptied.
			base.Unload();
			functionalProperties.Clear();
		}



		#endregion

	}
}
