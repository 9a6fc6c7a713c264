/*
 * Shared base for the scope controllers, generic over the view interface each one drives. A
 * ServiceManager is given at construction, and the kernel and business presenter are set later
 * through setters; HMI messages go through that presenter as a single EventInfo tagged with its
 * panel id. Assigning View raises the Loading flag around OnViewSet, and ConfigureScopeService
 * does nothing while the flag is up, so scope reconfiguration is held back during view setup.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using ArchitectureLayer.Architecture;

using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.UIPresenter;

using KernelInterfaces.Techno;

using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

using ScopeCommon;

using ScopeGUI.Architecture;
using ScopeGUI.Architecture.ScopeModel;
using ScopeGUI.Controller;
using ScopeGUI.IView;
using ScopeGUI.ScopeData;
using ScopeGUI.Services;

using UIMessagesLibrary.UISpecificMessages;
namespace ScopeGUI.Controller
{
    public abstract class Controller<T>
    {
        #region Private Fields
        private T view;
        #endregion

        #region Protected Fields
        protected ScopeGUIBrick scopeGUIBrick;
        protected ServiceManager servicesManager;
        private ScopeBusinessPresenter businessPresenter;
        protected IKernel kernel;
        protected string funcModelId;
        #endregion

        #region Public Properties
        /// <summary>
        /// Setting the view runs OnViewSet with Loading true, so anything a subclass triggers while
        /// binding the new view skips ConfigureScopeService.
        /// </summary>
        public T View
        {
            get
            {
                return view;
            }
            set
            {
                Loading = true;
                view = value;
                OnViewSet();
                Loading = false;
            }
        }
        #endregion

        internal bool Loading { get; set; }

        protected virtual void OnViewSet() { }

        protected Controller(ServiceManager serviceManager)
        {
            servicesManager = serviceManager;
        }

        public void SetKernel(IKernel kernel1)
        {
            kernel = kernel1;
        }

        /// <summary>
        /// Skipped while Loading is set; otherwise calls ConfigureScope on the IScopeServices
        /// registered in the service manager.
        /// </summary>
        protected void ConfigureScopeService()
        {
            if (Loading)
                return;
            servicesManager.GetService<IScopeServices>().ConfigureScope();
        }

        /// <summary>
        /// Prunes nodes three levels below rootNode whose ChildParameters is null; a node with a
        /// non-null but empty child list stays. The dictionary maps each such node to its parent
        /// and is keyed by node, so a node is stored once. Removal runs after the walk, so no child
        /// collection changes while it is being enumerated.
        /// </summary>
        protected void RemoveEmtyConfigNode(ParameterTreeInfo rootNode)
        {
            Dictionary<ParameterTreeInfo, ParameterTreeInfo> removeConfigNodeList =
                new Dictionary<ParameterTreeInfo, ParameterTreeInfo>();

            // Look for last level node with no ChildParameters and store the result in a dictionary
            foreach (ParameterTreeInfo firstNode in rootNode.ChildParameters)
            {
                foreach (ParameterTreeInfo secondNode in firstNode.ChildParameters)
                {
                    foreach (ParameterTreeInfo thirdNode in secondNode.ChildParameters)
                    {
                        if ((thirdNode.ChildParameters == null) && !removeConfigNodeList.ContainsKey(thirdNode))
                            removeConfigNodeList.Add(thirdNode, secondNode);
                    }
                }
            }

            // Remove from tree each node found
            foreach (KeyValuePair<ParameterTreeInfo, ParameterTreeInfo> node in removeConfigNodeList)
            {
                node.Value.RemoveChild(node.Key);
            }
        }

        public virtual void SetBusinessPresenter(ScopeBusinessPresenter presenter)
        {
            businessPresenter = presenter;
        }

        /// <summary>
        /// Does nothing when no presenter has been set. The false flag marks this as the non-async
        /// notification, in contrast to SendInfoToHMIAsync, which passes true.
        /// </summary>
        public void SendInfoToHMI(string infoId, object newValue)
        {
            if (businessPresenter != null)
            {
                EventInfo eventInfo = new EventInfo(businessPresenter.PanelId) { InfoId = infoId, Value = newValue };
                businessPresenter.NotifyHMIEventOccured(new UiEventMessage[] { eventInfo }, false);
            }
        }

        public void SendInfoToHMIAsync(string infoId, object newValue)
        {
            if (businessPresenter != null)
            {
                EventInfo eventInfo = new EventInfo(businessPresenter.PanelId) { InfoId = infoId, Value = newValue };
                businessPresenter.NotifyHMIEventOccured(new UiEventMessage[] { eventInfo }, true);
            }
        }

        /// <summary>
        /// Writes the checked state as "True" or "False" (invariant culture) into the
        /// "Status.checked" property of the given function of funcModelId.
        /// </summary>
        internal void SetMenuCheckedState(string functionId, bool state)
        {
            scopeGUIBrick.functionManager.ChangeFunctionState(funcModelId, functionId, "Status.checked", state.ToString(CultureInfo.InvariantCulture));
        }
    }
}
