/*
 * Runs a commissioning wizard container. It builds a page model from the panel's configuration XML
 * and answers requests for the header tree, the bitmap folder and the data model. It also runs
 * actions for showing a dialog, building an assembly path and clearing the data model.
 * InitializePresenter must run before header requests, because UpdateGroupDetails reads the model
 * it loads. Initialization takes the first Model element of the panel configuration, loads it into
 * the extra-data parameters manager if it is absent, and asks CreateCrModel for a creator.
 * UpdateGroupDetails walks the main-menu subgroups, and PopulateSubMenuHeaderGroups turns group
 * attributes into nested page groups and panel headers.
 */
using System;
using System.Linq;
using System.Text;
using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.UIPresenter;
using GUILibraryInterfaces.Common;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Groups;
using static GUILibraryInterfaces.Common.CommonSharedLibrary;
using DD.FM.Architecture;

namespace GUIDeviceLibrary.Commissioning
{
    public class CRContainerPanelBusinessPresenter : BusinessPresenter
    {
        /// <summary>
        /// Stays null unless a subclass overrides CreateCrModel; "ResetDataModel" does nothing
        /// while it is null.
        /// </summary>
        private ICRDataModelCreator CRModelCreator;

        /// <summary>
        /// Null until InitializePresenter finds a Model element with an id; UpdateGroupDetails
        /// dereferences it directly.
        /// </summary>
        protected IModel _wizardPageModel;

        /// <summary>
        /// Source id for the ResetCRDetails notification; responses to requests use the base
        /// panelId instead.
        /// </summary>
        public string tPanelId { get; set; } = "CommissiongReportPanel";

        /// <summary>
        /// Folder name resolved to an absolute path by GetFullBitmapPath for "GetBitmapsInfoPath".
        /// </summary>
        public string BitmapPath { get; set; } = "CAImages";

        /// <summary>
        /// Group id looked up in the wizard page model to build the header tree.
        /// </summary>
        public string GroupName { get; set; } = "CRWizardGroups";

        private bool _resetCrDetails = false;

        /// <summary>
        /// Gets or sets the flag to reset CR details.
        /// </summary>
        public bool ResetCrDetails
        {
            get { return _resetCrDetails; }
            // Every assignment notifies the panel, even when the value is unchanged, and the event
            // always carries true whatever value was set.
            set 
            {
                _resetCrDetails = value;
                CallNotifyToHmi();
            }
        }



        /// <summary>
        /// To call notify HMI
        /// </summary>
        private void CallNotifyToHmi()
        {
            EventInfo infoNotification = new EventInfo(tPanelId);
            infoNotification.InfoId = "ResetCRDetails";
            infoNotification.Value = true;
            NotifyHMIEventOccured(new UiEventMessage[] { infoNotification });
        }

        /// <summary>
        /// Perform the assigned actions
        /// </summary>
        /// <param name="request">the request message</param>
        /// <returns>the response</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;
            // Exact type comparison, so a subclass of either request type is not handled and the
            // result is null.
            if (request.GetType() == typeof(GetInfoRqst))
            {
                string infoId = ((GetInfoRqst)request).InfoId;
                response = GetInfoIdValue(infoId);
            }
            else if (request.GetType() == typeof(PerformActionRqst))
            {
                response = PerformAction(((PerformActionRqst)request).ActionId, ((PerformActionRqst)request).Arguments);
            }

            return response;
        }

        /// <summary>
        /// Always returns a response echoing the action id; only "GetAssemblyPath" fills Result,
        /// the dialog's return value is discarded, and unknown ids get an empty response.
        /// </summary>
        public UiResponseMessage PerformAction(string actionId, object arguments)
        {
            PerformActionRspExt responseAction = new PerformActionRspExt(panelId);
            responseAction.ActionId = actionId;

            switch (actionId)
            {
                case "ShowDialog":
                    ShowDialog(arguments);
                    break;
                case "GetAssemblyPath":
                    responseAction.Result = GetAssemblyPath(arguments as string);
                    break;
                case "ResetDataModel":
                    CRModelCreator?.ClearModel();
                    break;
            }

            return responseAction;
        }

        private string GetAssemblyPath(string assembly)
        {
            // With a null kernel the builder starts empty and the result is just the assembly
            // name; otherwise the name is appended to the bin path with no separator inserted.
            StringBuilder tempPath = new StringBuilder(kernel?.GetFullAbsoluteBinPath(""));
            tempPath.Append(assembly);
            return tempPath.ToString();
        }

        /// <summary>
        /// The argument is the id of the panel to show; a non-string becomes null through the
        /// as-cast, and the first FunctionsManagerBrick displays it.
        /// </summary>
        protected virtual object ShowDialog(object panelId)
        {
            if (panelId == null)
                return null;

            var functionsManagerProvider = kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();
            return (object[])functionsManagerProvider[0].DisplayComplexDialogBoxNoBorder(panelId as string, new object[0]);
        }

        /// <summary>
        /// Returns false when the panel data or its configuration is missing; otherwise returns
        /// true even if no model was loaded.
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            var window_pm = kernel.ElementsProvider.GetElements<GUIManager.Architecture.GUIManagerBrick>()[0];

            GUIManager.Common.PanelData panelData = window_pm.GetPanelData(id);
            if (panelData == null)
            {
                return false;
            }
            string configuration = panelData.Configuration;
            if (string.IsNullOrEmpty(configuration))
                return false;
            System.Xml.XmlDocument myDoc = new System.Xml.XmlDocument();
            // Assigning InnerXml parses the configuration, so malformed XML throws here.
            myDoc.InnerXml = configuration;
            System.Xml.XmlNodeList modelistList = myDoc.GetElementsByTagName("Model");
            // Fixed provider path under the domain id that hosts the wizard page model.
            string infoPMProviderLib = kernel.DomainId + "#DEV#Drive#DeviceModule.CD.ExtraData.ParameterModel";
            var parametersManagerProvider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(infoPMProviderLib);
            string infoPMModelId = string.Empty;
            string infoPMModel = string.Empty;
            if (modelistList.Count > 0)
            {
                System.Xml.XmlAttributeCollection modelAttributes = modelistList[0].Attributes;
                if (modelAttributes != null)
                {
                    // The model id is read from the first Model element's id attribute; later
                    // Model elements are ignored.
                    infoPMModelId = modelAttributes["id"].Value;
                }
                infoPMModel = modelistList[0].OuterXml;
            }
            if (!string.IsNullOrEmpty(infoPMModel) && !string.IsNullOrEmpty(infoPMModelId))
            {
                // Loads only when the model is absent, so a second initialization reuses the model
                // already in the provider.
                if (parametersManagerProvider.GetModel(infoPMModelId) == null)
                    parametersManagerProvider.LoadModelFromResource(infoPMModel, null);
                _wizardPageModel = parametersManagerProvider.GetModel(infoPMModelId);
            }

            // The base version returns null, which leaves CRDataModel null and makes
            // "ResetDataModel" a no-op.
            CRModelCreator = CreateCrModel();
                   
            return true;
        }

        protected virtual ICRDataModelCreator CreateCrModel()
        {
            return null;
        }

        public IComissioningDataModel CRDataModel
        {
            get { return CRModelCreator?.CRDataModel; }
        }
        
        public override bool ReleasePresenter()
        {
            return true;
        }

        /// <summary>
        /// To get infromation Id value
        /// </summary>
        /// <param name="infoId">Information Id</param>
        /// <returns>UiResponseMessage - response model object</returns>
        private UiResponseMessage GetInfoIdValue(string infoId)
        {
            // Always returns a response; for an unknown infoId, InfoId stays unset and Value stays
            // null.
            GetInfoRsp wizardPageResponse = new GetInfoRsp(panelId);
            switch (infoId)
            {
                case "GetWizardHeaderDetails":
                    WizardHeaders wizardHeaderObj = UpdateGroupDetails(GroupName);
                    wizardPageResponse.Value = wizardHeaderObj;
                    wizardPageResponse.InfoId = infoId;
                    break;

                case "GetBitmapsInfoPath":
                    wizardPageResponse.Value = GetFullBitmapPath(BitmapPath);
                    wizardPageResponse.InfoId = infoId;
                    break;

                case "GetCRDataModel":
                    wizardPageResponse.InfoId = infoId;
                    wizardPageResponse.Value = CRDataModel;
                    break;

            }
            return wizardPageResponse;
        }

        /// <summary>
        /// To get bitmaps full path
        /// </summary>
        /// <param name="bitmapPath">bitmap Path</param>
        /// <returns>full bitmap path</returns>
        protected string GetFullBitmapPath(string bitmapPath)
        {
            return kernel?.GetFullAbsoluteBitmapsPath(bitmapPath);
        }

        /// <summary>
        /// To form wizard main menu relative group 
        /// </summary>
        /// <param name="subGroup">iGroup model</param>
        /// <param name="wizardMainMenu">WizardMainHeader object</param>
        protected void PopulateSubMenuHeaderGroups(IGroup subGroup, ref WizardMainHeader wizardMainMenu)
        {

            // The entry for this group, filled with either child entries or panel headers, then
            // added to the main menu.
            WizardPageGroup subPageGroup = new WizardPageGroup
            {
                SubHeaderId = subGroup.Id,
                SubHeaderName = subGroup.GetAttribute("GroupName").AsString()
            };

            // With HasSubMenu true, each child subgroup adds to subPageGroup an entry carrying
            // this group's own id and name, while the child's own result goes straight into
            // wizardMainMenu. For group A with children B and C, the menu receives B, then C, then
            // A holding two copies of A's header.
            bool? hasSubMenuAtrb = subGroup.GetAttribute("GroupName")?.GetProperty("HasSubMenu")?.AsBoolean();
            // if subGroup is primary sub menu - call the group re-curssivaly
            if (hasSubMenuAtrb == true)
            {

                foreach (var item in subGroup.GetSubgroups())
                {
                    //create a parent item
                    WizardPageGroup parentSubPageGroup = new WizardPageGroup
                    {
                        SubHeaderId = subGroup.Id,
                        SubHeaderName = subGroup.GetAttribute("GroupName").AsString()
                    };
                    //add it to pagegroup list
                    subPageGroup.Add(parentSubPageGroup);
                    //Call recursively
                    PopulateSubMenuHeaderGroups(item, ref wizardMainMenu);
                }

            }
            // else, form the parenet containing details
            else
            {
                // Otherwise each parameter becomes a panel header, read from its PanelId attribute
                // and that attribute's properties; missing properties leave null fields.
                foreach (var panel in subGroup.GetParameters())
                {
                    //get parent panel details
                    PanelHeader mainPanel = new PanelHeader();
                    var panelProperties = panel?.GetAttribute("PanelId");
                    mainPanel.PanelId = panelProperties?.AsString();
                    mainPanel.PanelName = panelProperties?.GetProperty("PanelName")?.AsString();
                    mainPanel.ActiveImagePath = panelProperties?.GetProperty("ActiveImageName")?.AsString();
                    mainPanel.ConfiguredImagePath = panelProperties?.GetProperty("ConfiguredImageName")?.AsString();
                    mainPanel.NonConfiguredImagePath = panelProperties?.GetProperty("NonConfiguredImageName")?.AsString();
                    mainPanel.AssemblyPath = panelProperties?.GetProperty("AssemblyPath")?.AsString();
                    mainPanel.Type = panelProperties?.GetProperty("Type")?.AsString();
                    mainPanel.ModelObjectPath = panelProperties?.GetProperty("ModelObjectPath")?.AsString();
                    var isOnlineScreeAtrb = panelProperties?.GetProperty("IsOnlineScreen");
                    // Only an exact BooleanAttribute sets IsOnlineScreen; any other attribute type
                    // leaves the header's default.
                    if (isOnlineScreeAtrb != null && isOnlineScreeAtrb.GetType() == typeof(ParametersManager.Valorizations.Attributes.BooleanAttribute))
                    {
                        mainPanel.IsOnlineScreen = isOnlineScreeAtrb.AsBoolean();
                    }

                    subPageGroup.Add(mainPanel);
                }
            }
            // Added after the recursive calls, so child entries come before their parent in the
            // main menu.
            wizardMainMenu.Add(subPageGroup);
        }

        /// <summary>
        /// To update wizard page panel group details
        /// </summary>
        /// <param name="groupName">Panel groups Group Name</param>
        /// <returns>updated panel object</returns>
        protected WizardHeaders UpdateGroupDetails(string groupName)
        {
            var group = _wizardPageModel.GetGroup(groupName);
            // The header object takes the group's Context attribute; the tree below is filled only
            // when the group exists.
            WizardHeaders updatedPanelObject = new WizardHeaders(group?.GetAttribute("Context").AsString());

            if (group != null)
            {
               foreach (var item in group.GetSubgroups())
               {
                  // Only subgroups whose GroupName attribute has IsMainMenu true become top
                  // headers; the others are skipped.
                  bool? isMainPageMenu = item?.GetAttribute("GroupName")?.GetProperty("IsMainMenu")?.AsBoolean();
                  if (isMainPageMenu == true)
                  {
                    // Parent Menu "General", "Data Logging" etc.  
                    WizardMainHeader wizardMainMenu = new WizardMainHeader
                    {
                        HeaderId = item.Id,
                        HeaderName = item.GetAttribute("GroupName").AsString()
                    };

                    // With HasSubMenu true, each subgroup is expanded; otherwise the main group
                    // itself is passed, giving one entry holding its own parameters as panels.
                    bool? hasSubMenuAtrb = item.GetAttribute("GroupName")?.GetProperty("HasSubMenu")?.AsBoolean();

                    // if mainMenu has sub menu - call the group re-curssivaly
                    if (hasSubMenuAtrb == true)
                    {
                       foreach (var subGroup in item.GetSubgroups())
                       {
                         PopulateSubMenuHeaderGroups(subGroup, ref wizardMainMenu);
                       }
                    }
                    // else, form the parenet containing details
                    else
                    {
                        PopulateSubMenuHeaderGroups(item, ref wizardMainMenu);
                    }

                    // add into the wizard mainHeader
                    updatedPanelObject.AddPanel(wizardMainMenu);
                   }
               }
            }

            return updatedPanelObject;
        }
    }
}
