/*
 * Shows a borderless please-wait dialog on a separate thread, lets the caller block until the
 * dialog is built, and closes it later. PleaseDialogBoxManager starts a thread that calls
 * ShowModal, which wraps the data as { false, { ModalParam } } for the function manager brick;
 * SetUserData reads the ModalParam back out of that shape. BuildLayout starts a watcher thread and
 * sets BeforeClosing, which releases LaunchWaitDialogBox. CloseWaitDialogBox sets CloseDialogBox;
 * the watcher takes that signal, sets it again for BeforeClosing, and closes the dialog on the UI
 * thread. LaunchWaitDialogBox must run before CloseWaitDialogBox, which uses the fields it
 * creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Architecture;
using GUILibraryInterfaces.DialogBox;
using DD.FM.Architecture;
using System.Threading;

namespace CommonDtmShared.PleaseWaitDialogBox
{
    /// <summary>
    /// Class for managin please dialog box window
    /// </summary>
    public class PleaseDialogBoxManager
    {
        /// <summary>
        /// These fields are replaced by each LaunchWaitDialogBox call and read by
        /// CloseWaitDialogBox.
        /// </summary>
        PleaseWaitDialogBox.ModalParam waitParam;
        Thread waitThread;
        DeviceBrick rootDevice;
        /// <summary>
        /// Default contructor
        /// </summary>
        /// <param name="systemDevice">System device for showing dialog box</param>
        public PleaseDialogBoxManager(DeviceBrick systemDevice)
        {
            rootDevice = systemDevice;
        }

        /// <summary>
        /// Runs on the worker thread, where ShowModal blocks for as long as the dialog is shown.
        /// </summary>
        private void PleaseWaitDialogBoxLauncher(object param)
        {
            object[] userData = { param };
            PleaseWaitDialogBox.ShowModal(rootDevice.Kernel, userData);
            // Releases LaunchWaitDialogBox when the dialog could not be shown or built.
            ((PleaseWaitDialogBox.ModalParam)param).BeforeClosing.Set();
        }

        /// <summary>
        /// Launches the please wait dialog box
        /// </summary>
        /// <returns>True if success </returns>
        public bool LaunchWaitDialogBox()
        {
            // Param is null here; only the two events are used.
            waitParam = new PleaseWaitDialogBox.ModalParam(null);
            waitThread = new Thread(PleaseWaitDialogBoxLauncher);
            waitThread.Start(waitParam);
            // Blocks until BuildLayout signals BeforeClosing, so the caller resumes only once the
            // dialog is built. If the dialog never reaches BuildLayout, the launcher signals it on return.
            waitParam.BeforeClosing.WaitOne();
            return true;
        }

        /// <summary>
        /// Closes the please wait dialog box
        /// </summary>
        /// <returns>True if success</returns>
        public bool CloseWaitDialogBox()
        {
            // Wakes OnWaitDialog, then waits for the launcher thread to end, which happens once
            // ShowModal has returned.
            waitParam.CloseDialogBox.Set();
            waitThread.Join();
            return true;
        }
    }

    /// <summary>
    /// Class for showing please dialog box window
    /// </summary>
    public class PleaseWaitDialogBox : PSDialogBoxGeneric
    {
        /// <summary>
        /// Delegate for close dialog box
        /// </summary>
        public delegate void CloseDialogBoxInvoker();

        public const string PLEASE_WAIT_DIALOG_BOX_ID = "PleaseWaitDialogBoxId";
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// Modal param.
        /// </summary>
        protected ModalParam modalParam;

        /// <summary>
        /// The thread used to perform the SetUserData process.
        /// </summary>
        private Thread onCloseDialogThread;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label waitLabel;
        private System.Windows.Forms.Label progressLabel;
        public System.Windows.Forms.ProgressBar waitProgress;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PleaseWaitDialogBox()
        {
            InitializeComponent();
            Title = Properties.Resource.WAIT_DIALOG_BOX_TITLE;
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            if (userData != null && userData.Length > 0)
            {
                // Assumes userData[1] is an object[] whose first item is the ModalParam, matching
                // the { false, { ModalParam } } array built in ShowModal.
                if (((object[])userData[1])[0] is ModalParam)
                {
                    modalParam = (ModalParam)((object[])userData[1])[0];
                }
            }
        }

        /// <summary>
        /// Blocks until CloseDialogBox is signalled, so a close can only go through after
        /// CloseWaitDialogBox.
        /// </summary>
        public override bool BeforeClosing()
        {
            modalParam.CloseDialogBox.WaitOne();
            CanBeClosed = true;
            return true;
        }

        private void OnWaitDialog()
        {
            modalParam.CloseDialogBox.WaitOne();
            // Signal again so the wait in BeforeClosing also passes.
            modalParam.CloseDialogBox.Set();
            CanBeClosed = true;
            CloseDialog();
        }

        private void CloseDialog()
        {
            if (this.InvokeRequired)
            {
                // Re-posts itself to the UI thread, because OnWaitDialog calls it from a worker
                // thread.
                this.BeginInvoke(new CloseDialogBoxInvoker(this.CloseDialog));
                return;
            }
            this.CloseDialogBox();
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // The watcher is started and CanBeClosed is cleared before BeforeClosing is set, so by
            // the time LaunchWaitDialogBox returns, the dialog is already waiting for
            // CloseDialogBox.
            onCloseDialogThread = new Thread(OnWaitDialog);
            onCloseDialogThread.Start();
            CanBeClosed = false;
            modalParam.BeforeClosing.Set();
        }


        public static CommonEnums.ModalResult ShowModal(IKernel kernel, object[] userData)
        {
            CommonEnums.ModalResult modalResult = CommonEnums.ModalResult.MrNone;
            try
            {
                // The brick path is built from the kernel's domain id; if no brick is found, the
                // result stays MrNone and nothing is shown.
                FunctionsManagerBrick functionsManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
                if (functionsManager != null)
                {
                    // The caller's array becomes item 1, after false, which is the position
                    // SetUserData reads.
                    userData = new object[2] { false, userData };
                    Object[] result = functionsManager.DisplayComplexDialogBoxNoBorder(PLEASE_WAIT_DIALOG_BOX_ID, userData);
                    // Only the first result item is used; any exception, including a failed cast,
                    // gives MrError.
                    if (result != null && result.Length > 0)
                        modalResult = (CommonEnums.ModalResult)result[0];
                }
            }
            catch (Exception)
            {
                modalResult = CommonEnums.ModalResult.MrError;
            }
            return modalResult;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PleaseWaitDialogBox));
            this.waitLabel = new System.Windows.Forms.Label();
            this.progressLabel = new System.Windows.Forms.Label();
            this.waitProgress = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // waitLabel
            // 
            resources.ApplyResources(this.waitLabel, "waitLabel");
            this.waitLabel.Name = "waitLabel";
            // 
            // progressLabel
            // 
            resources.ApplyResources(this.progressLabel, "progressLabel");
            this.progressLabel.Name = "progressLabel";
            // 
            // waitProgress
            // 
            this.waitProgress.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.waitProgress, "waitProgress");
            this.waitProgress.MarqueeAnimationSpeed = 75;
            this.waitProgress.Name = "waitProgress";
            this.waitProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // PleaseWaitDialogBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.waitProgress);
            this.Controls.Add(this.waitLabel);
            this.Controls.Add(this.progressLabel);
            this.Name = "PleaseWaitDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = ((GUILibraryInterfaces.Common.PropertyModel.OperationValue)(0));
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = ((GUILibraryInterfaces.Common.PropertyModel.OperationValue)(0));
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = ((GUILibraryInterfaces.Common.PropertyModel.OperationValue)(0));
            this.ResumeLayout(false);

        }
				
		public class ModalParam
        {
            /// <summary>
            /// Each AutoResetEvent releases one waiter per Set: BeforeClosing tells the launching
            /// caller the dialog is built, and CloseDialogBox carries the close request.
            /// </summary>
            public ModalParam(object param)
            {
                Param = param;
                BeforeClosing = new AutoResetEvent(false);
                CloseDialogBox = new AutoResetEvent(false);
                Result = null;
            }

            public object Param { get; set; }
            public AutoResetEvent BeforeClosing { get; private set; }
            public AutoResetEvent CloseDialogBox { get; private set; }
            public object Result { get; set; }
        }
    }
}
