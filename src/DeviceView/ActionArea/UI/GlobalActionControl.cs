using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeviceView.ActionArea.Common;
using static CalveRen.MessageIds.Actions;
using DeviceView.ActionArea.UI.ActionControls;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;

namespace DeviceView.ActionArea.UI
{
    // This class is the functional panel for action Global actions OK, Cancel and Apply
    public partial class GlobalActionControl : FunctionalPanel
    {
        #region Private Members
        private GlobalActionsPresenter globalActionsPresenter;
        private GlobalActions globalAction;

        #endregion Private Members
        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalActionControl"/> class.
        /// </summary>
        public GlobalActionControl()
        {
            InitializeComponent();
        }

        #region Presenter Events

        /// <summary>
        /// This function will create the necessary presenter for the ui.
        /// </summary>
        /// <param name="id">Name of the panel</param>
        /// <returns>Returns the hmi presenter.</returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            return globalActionsPresenter ?? (globalActionsPresenter = new GlobalActionsPresenter(id, this));
        }

        /// <summary>
        /// This function is called when the hmi panel is loaded
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            //Ask the presenter to get the initial state of the different actions(OK,Cancel and Apply) in ActionList module.
            Dictionary<GlobalActions, bool> actionNameStateMapping = globalActionsPresenter.GetInitialStateOfActions();
            // Buttons with no entry in the map keep their designer default. If the presenter
            // returned null, the ContainsKey call here would throw.
            if (actionNameStateMapping.ContainsKey(GlobalActions.OK))
            {
                btnOK.Enabled = actionNameStateMapping[GlobalActions.OK];
            }
            if (actionNameStateMapping.ContainsKey(GlobalActions.Cancel))
            {
                btnCancel.Enabled = actionNameStateMapping[GlobalActions.Cancel];
            }
            if (actionNameStateMapping.ContainsKey(GlobalActions.Apply))
            {
                btnApply.Enabled = actionNameStateMapping[GlobalActions.Apply];
            }
            // Call OnLoad
            base.OnLoad(e);
        }

        #endregion Presenter Events

        #region UI Events

        /// <summary>
        /// This function will execute the appropriate action depending on the action button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void action_Click(object sender, EventArgs e)
        {
            // All three buttons share this handler, so the sender tells which one was clicked.
            var actionBtn = (Button) sender;
            //Disable the panel
            Enabled = false;
            //If the Ok button is clicked then execute the Done() Action
            if (actionBtn == btnOK)
            {
                ExecuteOKAction();
            }
                //Else if cancel button is clicked then execute the Cancel() Action
            else if (actionBtn == btnCancel)
            {
                ExecuteCancelAction();
            }
                //If the apply button is clicked then execute the Apply() Action
            else if (actionBtn == btnApply)
            {
                ExecuteApplyAction();
            }
            //Enable the button
            Enabled = true;
        }

        private void ExecuteOKAction()
        {
            //Perform the action
            globalAction = GlobalActions.OK;
            globalActionsPresenter.ExecuteAction(globalAction);
        }

        private void ExecuteCancelAction()
        {
            //Perform the action
            globalAction = GlobalActions.Cancel;
            globalActionsPresenter.ExecuteAction(globalAction);
        }

        private void ExecuteApplyAction()
        {
            //Perform the action
            globalAction = GlobalActions.Apply;
            globalActionsPresenter.ExecuteAction(globalAction);
        }
        #endregion UI Events

        #region UI Updation Methods

        internal void SetActionState(string infoId, object newValue)
        {
            //Avoid cross thread exception
            if (InvokeRequired)
            {
                MethodInvoker method = () => { SetActionState(infoId, newValue); };

                BeginInvoke(method);
                return;
            }
            // An infoId it does not recognise leaves every button unchanged. For a recognised one,
            // newValue must be a boxed bool or the cast throws.
            bool isActionEnabled = false;
            if (infoId != null)
            {
                switch (infoId)
                {
                    case "SetOkActionState":
                        isActionEnabled = (bool) newValue;
                        btnOK.Enabled = isActionEnabled;
                        break;
                    case "SetCancelActionState":
                        isActionEnabled = (bool) newValue;
                        btnCancel.Enabled = isActionEnabled;
                        break;
                    case "SetApplyActionState":
                        isActionEnabled = (bool) newValue;
                        btnApply.Enabled = isActionEnabled;
                        break;
                }    
            }
           
        }

        #endregion UI Updation Methods
    }
}
