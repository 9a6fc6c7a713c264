using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace GUILibraryInterfaces.UIPresenter
{
   public class BusinessPresenterGeneric:BusinessPresenter
	{

		#region IUIPresenter Membres
		Dictionary<string, object> functionalProperties = new Dictionary<string, object>();


		/// <summary>
		/// GUIPSTA -> PSCOMMONS.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
		{
			return null;
		}


		/// <summary>
		/// PSSCOMMON -> GUIPSTA
		/// </summary>
		/// <param name="panelId"></param>
		public override bool InitializePresenter(string panelId)
		{
			this.panelId = panelId;
			return true;
		}


		/// <summary>
		/// PSSCOMMON -> GUIPSTA
		/// </summary>
		public override bool ReleasePresenter()
		{
			return true;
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

			// An "UNREGISTER_CLIENT#..." name removes the entry stored under the matching
			// "REGISTER_CLIENT#..." name. For example, "UNREGISTER_CLIENT#A" removes
			// "REGISTER_CLIENT#A". The unregister name itself is never stored.
			if (propertyName.Contains("UNREGISTER_CLIENT#"))
			{
				// Replace swaps every occurrence, so the unregister key maps exactly onto the key
				// stored at registration time.
				string propertyNameInit = propertyName.Replace(
						"UNREGISTER_CLIENT", "REGISTER_CLIENT");

				if (functionalProperties.ContainsKey(propertyNameInit))
				{
					functionalProperties.Remove(propertyNameInit);
				}
			}
			else
			{
				if (!functionalProperties.ContainsKey(propertyName))
				{
					functionalProperties.Add(propertyName, propertyValue);
				}
				else
				{
					functionalProperties[propertyName] = propertyValue;
				}
			}

			// The graphical result
			UiEventMessage[] lstEmMsgOut = {
						new HMIEventMessage(panelId, propertyName, propertyValue)
					};

			// Goes out through SynchroBusinessEventOccured with asynchronousCall false, and the
			// HMI message is sent even for unregister names.
			NotifyHMIEventOccured(lstEmMsgOut, false);
		}

		/// <summary>
		/// Get all functional properties
		/// </summary>
		/// <returns></returns>
		public override Dictionary<string, object> GetFunctionnalProperties()
		{
			return functionalProperties;
		}
		
		/// <summary>
		/// Treat the properties linked to behaviours.
		/// </summary>
		/// <param name="objectId"></param>
		/// <param name="newValue"></param>
		public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
		{
			// Uses the panelId field set by InitializePresenter, so it is null if the linker fires
			// before initialization. A non-string objectId makes the cast throw.
			NotificationLinkedPropertyChanged nprc = new NotificationLinkedPropertyChanged(panelId);
			nprc.PropertyName = (string)objectId;
			nprc.PropertyValue = newValue;
			UiEventMessage[] lstEmMsgOut = { nprc };
			NotifyHMIEventOccured(lstEmMsgOut);
		}

		#endregion

	}
}
