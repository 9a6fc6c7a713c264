/*
 * WinForms view for exporting a service log file or an extended error history to a file the user
 * picks in a save dialog. It creates its presenter once, asks it whether the device is connected
 * when the layout is built, and passes export requests to it asynchronously. When an export
 * finishes, the presenter calls ShowPerformActionResponse, which restores the cursor and
 * re-enables the button that started it. Calls that may arrive off the UI thread are re-dispatched
 * onto it with Invoke or BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HMIDeviceLibrary.SketchView;
using GUILibraryInterfaces.UIPresenter;

namespace DalvoNo.Services
{
    public class DriveLogFiles : SketchViewBase
    {
        #region Fields

        /// <summary>
        /// This is set only in CreateHMIPresenter. BuildLayout and the click handlers dereference
        /// it, so CreateHMIPresenter must run before them.
        /// </summary>
        private DriveLogFilesPresenter driveLogFilesPresenter;
        bool isOnline;
        private const string IsConnected = "IsConnected";
        /// <summary>
        /// This id and the next are sent as ActionId, and they come back on the response. They must
        /// match the case labels in DriveLogFilesPresenter.NotifyAsyncRequestFinish and the
        /// comparisons in ShowPerformActionResponse.
        /// </summary>
        private const string ExportServiceLogFile = "ExportServiceLogFile";
        private const string ExportExtendedErrorHistory = "ExportExtendedErrorHistory";
        private IContainer components;
        private Label lblLogFiles;
        private Panel panel1;
        private Panel panel2;
        private Label lblErrorHistory;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape1;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape3;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape2;
        private Label lblServiceLogFile;
        private Panel panel3;
        private Label lblExtendedErrorHistory;
        private Panel panel4;
        private Button btnExportErrorHistory;
        private Button btnExportServiceLogFile;
        private Button btnExportExtErrorHistory;
        private Label lblDescErrorHistory;
        private Label lblDescServiceLog;
        private Label lblDescExtendedErrorHistory;
        private Label lblDesc2ErrorHistory;
        private SaveFileDialog saveFileDialog1;
        

        #endregion
        
        public DriveLogFiles()
        {
            InitializeComponent();
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // The presenter is created only on the first call; later calls return the same
            // instance and ignore id.
            if (SketchViewPresenter == null)
            {
                SketchViewPresenter = new DriveLogFilesPresenter(id, this);
                driveLogFilesPresenter = SketchViewPresenter as DriveLogFilesPresenter;
            }
            return SketchViewPresenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            return SketchViewPresenter;
        }

        public override void BuildLayout(string context)
        {
            // Makes a synchronous GetInfo round trip for "IsConnected" and unboxes the reply to
            // bool to set the initial button state.
            isOnline = (bool)driveLogFilesPresenter.SendGetInfoRequest(IsConnected);
            EnableButtons(isOnline);
            // This runs after EnableButtons, which never touches this button, so the error history
            // button starts disabled whatever the connection state.
            btnExportErrorHistory.Enabled = false;
            base.BuildLayout(context);
            // Comes after the base layout, so the whole control ends up disabled whenever
            // modification is not allowed.
            Enabled = AllowModification;            
        }

        public override void SetAllowModificationValue(bool allowModification)
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has applied the value, so the caller returns
                // only after Enabled is updated.
                Invoke(new MethodInvoker(delegate()
                {
                    SetAllowModificationValue(allowModification);
                }));
                return;
            }

            base.SetAllowModificationValue(allowModification);
            Enabled = AllowModification;
        }

        public void EnableButtons(bool enable)
        {
            if (InvokeRequired)
            {
                // BeginInvoke only queues the call and does not wait. A background caller
                // therefore returns before the buttons change.
                BeginInvoke(new MethodInvoker(delegate()
                {
                    EnableButtons(enable);
                }));
                return;
            }
          
            // Only the two export buttons follow the connection state.
            btnExportServiceLogFile.Enabled = enable;
            btnExportExtErrorHistory.Enabled = enable;
           
        }

        public void ShowPerformActionResponse(UIMessagesLibrary.UISpecificMessages.PerformActionRspExt result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate()
                {
                    ShowPerformActionResponse(result);
                }));
                return;
            }

            // Undoes the wait cursor set by the click handlers. ActionId selects which button to
            // re-enable; any other id only restores the cursor.
            Cursor = Cursors.Default;
            if (result.ActionId == ExportServiceLogFile)
            {
                btnExportServiceLogFile.Enabled = true;
            }
            else if (result.ActionId == ExportExtendedErrorHistory)
            {
                btnExportExtErrorHistory.Enabled = true;
            }
        }

        private void btnExportServiceLogFile_Click(object sender, EventArgs e)
        {
            // The button stays disabled and the cursor stays busy until the presenter reports
            // completion through ShowPerformActionResponse. If the dialog is cancelled, both are
            // restored immediately in the else branch.
            btnExportServiceLogFile.Enabled = false;
            Cursor = Cursors.WaitCursor;
            saveFileDialog1.Filter = "Text Files(*.txt)|*.txt|PDF(*.pdf)|*.pdf|CSV(*.csv)|*.csv";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is passed as the action argument; the export itself is done by
                // the presenter's asynchronous request.
                driveLogFilesPresenter.PerformAction(ExportServiceLogFile, saveFileDialog1.FileName);
            }
            else
            {
                Cursor = Cursors.Default;
                btnExportServiceLogFile.Enabled = true;
            }
        }

        private void btnExportExtErrorHistory_Click(object sender, EventArgs e)
        {
            btnExportExtErrorHistory.Enabled = false;
            Cursor = Cursors.WaitCursor;
            // The shared dialog gets its filter reset on each click, so each export offers only
            // its own file types.
            saveFileDialog1.Filter = "Excel Files(*.xls)|*.xls";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                driveLogFilesPresenter.PerformAction(ExportExtendedErrorHistory, saveFileDialog1.FileName);
            }
            else
            {
                Cursor = Cursors.Default;
                btnExportExtErrorHistory.Enabled = true;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriveLogFiles));
            this.lblLogFiles = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblErrorHistory = new System.Windows.Forms.Label();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.rectangleShape3 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.rectangleShape2 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.rectangleShape1 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.lblServiceLogFile = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblExtendedErrorHistory = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnExportErrorHistory = new System.Windows.Forms.Button();
            this.btnExportServiceLogFile = new System.Windows.Forms.Button();
            this.btnExportExtErrorHistory = new System.Windows.Forms.Button();
            this.lblDescErrorHistory = new System.Windows.Forms.Label();
            this.lblDescServiceLog = new System.Windows.Forms.Label();
            this.lblDescExtendedErrorHistory = new System.Windows.Forms.Label();
            this.lblDesc2ErrorHistory = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // lblLogFiles
            // 
            resources.ApplyResources(this.lblLogFiles, "lblLogFiles");
            this.lblLogFiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(148)))), ((int)(((byte)(49)))));
            this.lblLogFiles.Name = "lblLogFiles";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblErrorHistory
            // 
            resources.ApplyResources(this.lblErrorHistory, "lblErrorHistory");
            this.lblErrorHistory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.lblErrorHistory.Name = "lblErrorHistory";
            // 
            // shapeContainer1
            // 
            resources.ApplyResources(this.shapeContainer1, "shapeContainer1");
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rectangleShape3,
            this.rectangleShape2,
            this.rectangleShape1});
            this.shapeContainer1.TabStop = false;
            // 
            // rectangleShape3
            // 
            this.rectangleShape3.BackColor = System.Drawing.SystemColors.Menu;
            resources.ApplyResources(this.rectangleShape3, "rectangleShape3");
            this.rectangleShape3.Name = "rectangleShape3";
            // 
            // rectangleShape2
            // 
            this.rectangleShape2.BackColor = System.Drawing.SystemColors.Menu;
            resources.ApplyResources(this.rectangleShape2, "rectangleShape2");
            this.rectangleShape2.Name = "rectangleShape2";
            // 
            // rectangleShape1
            // 
            this.rectangleShape1.BackColor = System.Drawing.SystemColors.Menu;
            resources.ApplyResources(this.rectangleShape1, "rectangleShape1");
            this.rectangleShape1.Name = "rectangleShape1";
            // 
            // lblServiceLogFile
            // 
            resources.ApplyResources(this.lblServiceLogFile, "lblServiceLogFile");
            this.lblServiceLogFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.lblServiceLogFile.Name = "lblServiceLogFile";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // lblExtendedErrorHistory
            // 
            resources.ApplyResources(this.lblExtendedErrorHistory, "lblExtendedErrorHistory");
            this.lblExtendedErrorHistory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.lblExtendedErrorHistory.Name = "lblExtendedErrorHistory";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // btnExportErrorHistory
            // 
            resources.ApplyResources(this.btnExportErrorHistory, "btnExportErrorHistory");
            this.btnExportErrorHistory.Name = "btnExportErrorHistory";
            this.btnExportErrorHistory.UseVisualStyleBackColor = true;
            // 
            // btnExportServiceLogFile
            // 
            resources.ApplyResources(this.btnExportServiceLogFile, "btnExportServiceLogFile");
            this.btnExportServiceLogFile.Name = "btnExportServiceLogFile";
            this.btnExportServiceLogFile.UseVisualStyleBackColor = true;
            this.btnExportServiceLogFile.Click += new System.EventHandler(this.btnExportServiceLogFile_Click);
            // 
            // btnExportExtErrorHistory
            // 
            resources.ApplyResources(this.btnExportExtErrorHistory, "btnExportExtErrorHistory");
            this.btnExportExtErrorHistory.Name = "btnExportExtErrorHistory";
            this.btnExportExtErrorHistory.UseVisualStyleBackColor = true;
            this.btnExportExtErrorHistory.Click += new System.EventHandler(this.btnExportExtErrorHistory_Click);
            // 
            // lblDescErrorHistory
            // 
            resources.ApplyResources(this.lblDescErrorHistory, "lblDescErrorHistory");
            this.lblDescErrorHistory.Name = "lblDescErrorHistory";
            // 
            // lblDescServiceLog
            // 
            resources.ApplyResources(this.lblDescServiceLog, "lblDescServiceLog");
            this.lblDescServiceLog.Name = "lblDescServiceLog";
            // 
            // lblDescExtendedErrorHistory
            // 
            resources.ApplyResources(this.lblDescExtendedErrorHistory, "lblDescExtendedErrorHistory");
            this.lblDescExtendedErrorHistory.Name = "lblDescExtendedErrorHistory";
            // 
            // lblDesc2ErrorHistory
            // 
            resources.ApplyResources(this.lblDesc2ErrorHistory, "lblDesc2ErrorHistory");
            this.lblDesc2ErrorHistory.Name = "lblDesc2ErrorHistory";
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // DriveLogFiles
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblDesc2ErrorHistory);
            this.Controls.Add(this.lblDescExtendedErrorHistory);
            this.Controls.Add(this.lblDescServiceLog);
            this.Controls.Add(this.lblDescErrorHistory);
            this.Controls.Add(this.btnExportExtErrorHistory);
            this.Controls.Add(this.btnExportServiceLogFile);
            this.Controls.Add(this.btnExportErrorHistory);
            this.Controls.Add(this.lblExtendedErrorHistory);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.lblServiceLogFile);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lblErrorHistory);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblLogFiles);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.shapeContainer1);
            this.Name = "DriveLogFiles";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equals;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equals;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equals;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        }
}
