using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using ArchitectureLayer.Architecture;
using ParametersManager;
using ParametersManager.Services;

namespace GUILibraryInterfaces.UIPresenter
{
    /// <summary>
    /// Dialog-side presenter. It holds the dialog result and user data, records which dataset
    /// changed, and asks the parameters service whether the dialog may close.
    /// </summary>
    public abstract class PSDialogBoxGenericPresenter : BusinessPresenter
    {
        private TypeOfDatasetChange _typeOfDataChanged = TypeOfDatasetChange.NothingChanged;

        protected TypeOfDatasetChange TypeOfDataChanged
        {
            get { return _typeOfDataChanged; }
            set { _typeOfDataChanged = value; }
        } 

        private object[] resultTab = null;

        object[] userData = null;

        /// <summary>
        /// Slot 0 is reserved; SetUserData copies the user data into slots 1 and up.
        /// </summary>
        public object[] Result
        {
            get { return resultTab; }
            
        }
        public virtual void SetUserData(params object[] userData)
        {
            this.userData = userData;
            if (userData == null || userData.Length == 0)
            {
                // The result always has at least slot 0, even when there is no user data.
                resultTab = new object[1];
            }
            else
            {
                // Example: 2 user items give a result of length 3, with the items in slots 1 and
                // 2.
                resultTab = new object[userData.Length + 1];
                userData.CopyTo(resultTab, 1);
            }
        }


        Dictionary<string, object> functionalProperties = new Dictionary<string, object>();

        #region IUIPresenter Member

        public abstract UiResponseMessage TreatCurrentExternalRequest(UiRequestMessage request);
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            //@ : Here we know that it's the main panel that has managed the request, and it sends a result to the dialog box... (OK and Cancel)
            UiResponseMessage outputMessage = null;
            // Exact type match, so subclasses of SetInfoRqst fall through to
            // TreatCurrentExternalRequest.
            if (request.GetType() == typeof(SetInfoRqst))
            {
                SetInfoRqst srqst = request as SetInfoRqst; //@ For the OK button click (application dialog result), and Application data (TA object, DataModified event)

                string infoId = srqst.InfoId;
                switch (infoId)
                {
                    case "DialogResult": //@ sends data between main and dialog panel
                        //@ sends a UIMessagesLibrary.UISpecificMessages.SetInfoRsp object.
                        SetInfoRsp srsp = new SetInfoRsp(request.PanelId);
                        srsp.InfoId = srqst.InfoId;
                        // Replaces the whole result array that SetUserData built; a Value that is
                        // not an object[] makes the cast throw.
                        resultTab = (object[])srqst.Value;
                        srsp.Success = true;
                        outputMessage = srsp;
                        break;
                    case "DataModified":
                        //@ outputMessage : SetInfoRsp
                        //@ sends a UIMessagesLibrary.UISpecificMessages.SetInfoRsp object.
                        SetInfoRsp SetInfoRspObj = new SetInfoRsp(request.PanelId);
                        SetInfoRspObj.InfoId = srqst.InfoId;
                        if (srqst.Value is TypeOfDatasetChange)
                        {
                            TypeOfDataChanged = (TypeOfDatasetChange)srqst.Value;
                        }
                        else
                        {
                            // On success Success is never set here, so it keeps whatever default
                            // SetInfoRsp gives it.
                            SetInfoRspObj.Success = false;
                        }
                        outputMessage = SetInfoRspObj;
                        break;
                    case "UpdateModifiedDataType": //"Call ApplyParameters on PS side according to the TypeOfDatasetModified"
                        //@ outputMessage : UiResponseMessage
                        UpdateModifiedDataType();
                        break;
                    default: //@ forwards what it does not take for itself...
                        outputMessage = TreatCurrentExternalRequest(request);
                        break;
                }
            }
            else
            {
                //@ outputMessage : GetInfoRspObj || UiResponseMessage // for the UserData (TA object) and ValidateModification info :)
                //dialog box form part
                if (request.GetType() == typeof(GetInfoRqst))
                {
                    GetInfoRqst girqst = request as GetInfoRqst;

                    string infoId = girqst.InfoId;

                    switch (infoId)
                    {
                        case "UserData":
                            //@ outputMessage : GetInfoRspObj
                            GetInfoRsp GetInfoRspObj = new GetInfoRsp(request.PanelId);
                            GetInfoRspObj.InfoId = girqst.InfoId;
                            GetInfoRspObj.Value = userData;
                            outputMessage = GetInfoRspObj;
                            break;
                        case "ValidateModification":
                            //@ outputMessage : UiResponseMessage
                            GetInfoRsp GetInfoRsp_ValidateModification = new GetInfoRsp(request.PanelId);
                            GetInfoRsp_ValidateModification.InfoId = girqst.InfoId;
                            GetInfoRsp_ValidateModification.Value = ValidateModification();
                            outputMessage = GetInfoRsp_ValidateModification;
                            break;
                        default:
                            outputMessage = TreatCurrentExternalRequest(request);
                            break;
                    }
                }
                else
                {
                    //@ dialog box is on the front (screen part
                    // but data is treated by the main panel
                    //@ outputMessage : TreatCurrentExternalRequest (..)
                    outputMessage = TreatCurrentExternalRequest(request);
                }
            }
            return outputMessage;
        }

        protected virtual void UpdateModifiedDataType()
        {
            // The default marks both local and external data as changed; subclasses may narrow
            // this.
            _typeOfDataChanged = TypeOfDatasetChange.LocalAndExt;
        }

        protected bool ValidateModification()
        {
            bool resultOfClosing = true;

            //a dataset has been changed in the GUIPS
            if (TypeOfDataChanged != TypeOfDatasetChange.NothingChanged)
            {
                //executeInternalService
                string parameterServicesId = "ParametersManagerServices";

                // kernel is used without a null check here, unlike in ApplyModification, so it
                // must be set through SetKernel first.
                if (kernel.ServicesManager.SynchronousServiceRegistered(parameterServicesId) == true)
                {
                    //@ Call to the GetDataset method th retrieved the modified data...
                    object[] parameters = new object[] { 
                        PMServicesType.GET_MODIFIED_DATASETS, TypeOfDataChanged
                    };

                    object[] obects = kernel.ServicesManager.ExecuteInternalService(parameterServicesId, parameters);

                    if (obects != null)
                    {
                        if (obects.Length > 0)
                        {
                            // If the service returns nothing, an empty array or a non-bool first
                            // item, closing is allowed.
                            if (obects[0] is bool)
                            {
                                resultOfClosing = (bool)obects[0];
                            }
                        }
                    }
                }
            }

            return resultOfClosing;
        }

        /// <summary>
        /// Set the values for the current _modifiedDataType
        /// </summary>
		protected virtual bool ApplyModification()
		{
			bool isApplySuccess = false;

			if (kernel != null && kernel.ServicesManager != null)
			{
                //executeInternalService
                string parameterServicesId = "ParametersManagerServices";

                if (kernel.ServicesManager.SynchronousServiceRegistered(parameterServicesId) == true)
                {
                    // @ Call to the change parameters method of the parameter manager...
                    object[] parameters = new object[] { PMServicesType.CHANGE_PARAMETERS
                                                       };

                    object[] obects = kernel.ServicesManager.ExecuteInternalService(parameterServicesId, parameters);

                    if (obects != null)
                    {
                        if (obects.Length > 0)
                        {
                            if (obects[0] is bool)
                            {
                                // Stays false when the service is missing or returns no bool.
                                isApplySuccess = (bool)obects[0];
                            }
                        }
                    }
				}
			}

			return isApplySuccess;
		}


		#endregion

		#region IUIPresenter Membres
		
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

		#endregion

	   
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
			// Only stores the value: unlike the base version, no HMI or linked-property event is
			// raised.
			if (!functionalProperties.ContainsKey(propertyName))
			{
				functionalProperties.Add(propertyName, propertyValue);
			}
			else
			{
				functionalProperties[propertyName] = propertyValue;
			}
		}

		/// <summary>
		/// Get all properties 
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
			NotificationLinkedPropertyChanged nprc = new NotificationLinkedPropertyChanged(panelId);
			nprc.PropertyName = (string)objectId;
			nprc.PropertyValue = newValue;
			UiEventMessage[] lstEmMsgOut = { nprc };
			NotifyHMIEventOccured(lstEmMsgOut);
		}

		/// <summary>
		/// Set the dialog result of a Dialog form
		/// </summary>
		/// <param name="data"></param>
		public void SetDialogResult(object[] data)
		{
			// Replaces the array outright, so the slot layout from SetUserData is not kept.
			resultTab = data;
		}

    }
}
