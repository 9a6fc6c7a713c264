using System;
using System.Collections.Generic;
using GUILibraryInterfaces.Common;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;
using ArchitectureLayer.Architecture;


namespace GUILibraryInterfaces.UIPresenter
{
   public abstract partial class BusinessPresenter: IBusinessPresenter, Linker.ILinkerOwner, IWidgetPresenter
	{
		/// <summary>
		/// Created by SetKernel and dropped by Unload, so it is null before SetKernel and after
		/// Unload; subclasses reach it through the Linker property.
		/// </summary>
		private Linker.ILinker linker = null;
		protected IKernel kernel;
		protected string panelId = null;
		/// <summary>
		/// Only cleared here; this class never adds entries, so the dictionary returned by
		/// GetAttributesPropertiesList is the same live instance.
		/// </summary>
		private readonly Dictionary<string, PropertyModel> propertiesList = new Dictionary<string, PropertyModel>();


		#region IUIPresenter Membres

		public abstract UiResponseMessage TreatCurrentRequest(UiRequestMessage request);
		public abstract bool InitializePresenter(string id);
		public abstract bool ReleasePresenter();
		public event DtmEventOccuredEventHandler BusinessEventOccured;
        public event DtmEventOccuredSynchroEventHandler SynchroBusinessEventOccured;

		/// <summary>
		/// Returns false only when a subscriber throws; having no subscriber still counts as
		/// success.
		/// </summary>
		public bool NotifyHMIEventOccured(UiEventMessage[] eventMessages)
		{
			bool success = true;
			try
			{
				// The null check and the raise read the event field twice, so the shown code does
				// not copy the delegate before invoking it.
				if (BusinessEventOccured != null)
				{
					BusinessEventOccured(eventMessages);
				}
			}
			catch (Exception)
			{
				success = false;
			}
			return success;
		}

        /// <summary>
        /// Raises SynchroBusinessEventOccured instead of BusinessEventOccured; subscribers of one
        /// event never see messages sent through the other.
        /// </summary>
        public bool NotifyHMIEventOccured(UiEventMessage[] eventMessages, bool asynchronousCall)
        {
            bool success = true;
            try
            {
                if (SynchroBusinessEventOccured != null)
                {
                    SynchroBusinessEventOccured(eventMessages, asynchronousCall);
                }
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }

		/// <summary>
		/// Provide necessary the tools to use the windows manager
		/// </summary>
		/// <param name="kernel"></param>
		public virtual void SetKernel(IKernel kernel)
		{
			// The linker is built before the kernel field is set, and a second call replaces the
			// earlier linker without unloading it.
			this.linker = new Linker.Linker(this, kernel);
			this.kernel = kernel;
		}


		/// <summary>
		/// Return the functional properties (specific to each psta module)
		/// </summary>
		/// <returns></returns>
		public virtual Dictionary<string, object> GetFunctionnalProperties()
		{
			return null;
		}

        public bool IsReleasePresenterCalled
        {
            get;
            set;
        }

		/// <summary>
		/// The method must be surcharged for each presenter.
		/// The method not take into account the propertyName passed in parameter 
		/// but the panelId can be used to specifie the instance for which the property must be applied.
		/// </summary>
		/// <param name="panelId"></param>
		/// <param name="propertyName"></param>
		/// <param name="propertyValue"></param>
		public virtual void ApplyProperty(string panelId, string propertyName, object propertyValue)
		{
			// The base version forwards to SetPropertyValue, so subclasses that override only
			// SetPropertyValue still change what ApplyProperty does.
			SetPropertyValue(panelId, propertyName, propertyValue);
		}

		/// <summary>
		/// The PSProperty_Changed to this presenter.
		/// </summary>
		/// <param name="panelId"></param>
		/// <param name="propertyName"></param>
		/// <param name="propertyValue"></param>
		public virtual void SetPropertyValue(string panelId, string propertyName, object propertyValue)
		{
			// The panel id comes from the argument, not from the panelId field, so callers choose
			// which instance gets the notification.
			NotificationLinkedPropertyChanged nprc = new NotificationLinkedPropertyChanged(panelId);
			nprc.PropertyName = propertyName;
			nprc.PropertyValue = propertyValue;
			UiEventMessage[] lstEmMsgOut = { nprc };
			NotifyHMIEventOccured(lstEmMsgOut);
		}


		/// <summary>
        /// Gets the class attributes properties list.
		/// </summary>
		public Dictionary<string, PropertyModel> GetAttributesPropertiesList()
		{
			return propertiesList;
		}

		/// <summary>
		/// Test if property is a Design Time attribut or not.
		/// Each subclass must rewrite this method.
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public virtual bool IsPropertySupported(string propertyName)
		{
			return false;
		}

		/// <summary>
		/// Update the property value of this presenter.
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="propertyValue"></param>
		/// <returns></returns>
		public virtual bool UpdatePropertyValue(string propertyName, object propertyValue)
		{
			return false;
		}

		/// <summary>
		/// Get all properties of this presenter.
		/// </summary>
		/// <returns></returns>
		public virtual Dictionary<string, object> GetPropertiesValues()
		{
			return null;
		}



		/// <summary>
		/// Call before the constructor by the architecture
		/// </summary>
		public virtual void Unload()
		{
			// Unload may run before SetKernel, when no linker exists yet.
			if (linker != null)
			{
				linker.Unload();
			}
			propertiesList.Clear();
			linker = null;
		}



		#endregion

		#region Linker

		protected Linker.ILinker Linker
		{
			get { return linker; }
			set { linker = value; }
		}

		/// <summary>
		/// Call from the Linker.
		/// </summary>
		/// <param name="objectId"></param>
		/// <param name="newValue"></param>
		public virtual void NotificationLinkedDataHasChanged(object objectId, object newValue)
		{
		}

		#endregion
	}
}
