/*
 * A WinForms user control that shows two things: a column of eleven pin cells (pins 4 to 24, even
 * numbers) whose status label is lit or plain, and seven SI rows whose assignment text and colours
 * change when they differ from a default. Callers drive it only through write-only bool
 * properties, string clear setters and the SI1–SI7 methods. Each of these funnels into one of
 * three private helpers. A helper first hops onto the UI thread when needed, then restyles a
 * single SafetyAssignmentControl. InitializeComponent builds the layout from the resource file in
 * three TableLayoutPanels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonSafetyPanel.Display.DSM
{
    public class DSM_SafetyInputs : UserControl
    {
        #region fields
        private System.ComponentModel.IContainer components = null;
        private Label lblSafetyInputs;
        /// <summary>
        /// Pin cells show only their status label, whose text InitializeComponent sets to the pin
        /// number; their assignment label is hidden, so only StatusBackColor and its siblings
        /// change at runtime.
        /// </summary>
        private CommonSafetyControls.SafetyAssignmentControl iPin22;
        private CommonSafetyControls.SafetyAssignmentControl iPin18;
        private CommonSafetyControls.SafetyAssignmentControl iPin6;
        private CommonSafetyControls.SafetyAssignmentControl iPin20;
        private CommonSafetyControls.SafetyAssignmentControl iPin4;
        private CommonSafetyControls.SafetyAssignmentControl iPin10;
        private Label lblPinNo;
        private CommonSafetyControls.SafetyAssignmentControl iPin24;
        private CommonSafetyControls.SafetyAssignmentControl iPin12;
        private CommonSafetyControls.SafetyAssignmentControl iPin16;
        private TableLayoutPanel tableLayoutPanel2;
        private CommonSafetyControls.SafetyAssignmentControl iPin8;
        private CommonSafetyControls.SafetyAssignmentControl iPin14;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblLabelsName;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label1;
        private Label lblAssignments;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        /// <summary>
        /// SI rows are the reverse of the pin cells: the assignment label is visible and the status
        /// label is hidden. Each starts with the text "Not Assigned".
        /// </summary>
        private CommonSafetyControls.SafetyAssignmentControl SI1AssignmentControl;
        private CommonSafetyControls.SafetyAssignmentControl SI3AssignmentControl;
        private CommonSafetyControls.SafetyAssignmentControl SI4AssignmentControl;
        private CommonSafetyControls.SafetyAssignmentControl SI2AssignmentControl;
        private CommonSafetyControls.SafetyAssignmentControl SI6AssignmentControl;
        private CommonSafetyControls.SafetyAssignmentControl SI7AssignmentControl;
        private CommonSafetyControls.SafetyAssignmentControl SI5AssignmentControl;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        #endregion

        public DSM_SafetyInputs()
        {
            // Must run before any setter or SI method is used, because until then every child
            // field is null and the helpers silently skip null controls.
            InitializeComponent();
        }

        public string SS1AssignmentId { get; set; }
        /// <summary>
        /// Each StatusPinNBackColor setter is write-only and targets one pin cell: true gives a
        /// filled blue label with no border, false gives a white label with a single-line border.
        /// </summary>
        public bool StatusPin4BackColor
        {
            set
            {
                SetPinStatusLabelBackColor(this.iPin4, value);
            }
        }
        public bool StatusPin6BackColor
        {
            set
            {
                SetPinStatusLabelBackColor(this.iPin6, value);
            }
        }
        public bool StatusPin8BackColor
        {
            set
            {
                SetPinStatusLabelBackColor(this.iPin8, value);
            }
        }
        public bool StatusPin10BackColor
        {
            set
            {
                SetPinStatusLabelBackColor(this.iPin10, value);
            }
        }
        public bool StatusPin12BackColor
        {
            set
            {
                SetPinStatusLabelBackColor(this.iPin12, value);
            }
        }
        public bool StatusPin14BackColor
        {
            set
            {
                SetPinStatusLabelBackColor(this.iPin14, value);
            }
        }
        public bool StatusPin16BackColor
        {
            set
            {
                SetPinStatusLabelBackColor(this.iPin16, value);
            }
        }
        public bool StatusPin18BackColor
        {
            set
            {
                SetPinStatusLabelBackColor(this.iPin18, value);
            }
        }
        public bool StatusPin20BackColor
        {
            set
            {
                SetPinStatusLabelBackColor(this.iPin20, value);
            }
        }
        public bool StatusPin22BackColor
        {
            set
            {
                SetPinStatusLabelBackColor(this.iPin22, value);
            }
        }
        public bool StatusPin24BackColor
        {
            set
            {
                SetPinStatusLabelBackColor(this.iPin24, value);
            }
        }
        /// <summary>
        /// Resets SI1 to SI6 to white on black and shows the given text; SI7 is left alone and has
        /// its own setter below.
        /// </summary>
        public string ClearInputAssignment { 
            set {
                SetSIAssignmentBackColorClear(this.SI1AssignmentControl, value);
                SetSIAssignmentBackColorClear(this.SI2AssignmentControl, value);
                SetSIAssignmentBackColorClear(this.SI3AssignmentControl, value);
                SetSIAssignmentBackColorClear(this.SI4AssignmentControl, value);
                SetSIAssignmentBackColorClear(this.SI5AssignmentControl, value);
                SetSIAssignmentBackColorClear(this.SI6AssignmentControl, value);
            }
        }
        public string ClearSI7Assignment
        {
            set
            {
                SetSIAssignmentBackColorClear(this.SI7AssignmentControl, value);
            }
        }

        #region methods
        #region private
        /// <summary>
        /// When called from a non-UI thread after the handle exists, the helper posts itself with
        /// BeginInvoke and returns at once, so the change is applied later and asynchronously.
        /// Before the handle is created it runs directly on the calling thread.
        /// </summary>
        private void SetSIAssignmentBackColorClear(CommonSafetyControls.SafetyAssignmentControl control, string value)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    SetSIAssignmentBackColorClear(control, value);

                });
                return;
            }
            if (control != null)
            {
                control.AssignmentBackColor = Color.White;
                control.AssignmentForeColor = Color.Black;
                control.AssignmentDescription = value;
            }
        }
        /// <summary>
        /// Uses the same thread hop as the clear helper. The bool is captured in the closure, so
        /// the queued call applies the state it was given even if a later call arrives first.
        /// </summary>
        private void SetPinStatusLabelBackColor(CommonSafetyControls.SafetyAssignmentControl control, bool value)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    SetPinStatusLabelBackColor(control, value);

                });

                return;
            }

            if (control != null)
            {
                if (value)
                {
                    control.StatusBackColor = Color.FromArgb(0, 135, 205);
                    control.StatusForeColor = Color.White;
                    control.StatusBorderStyle = BorderStyle.None;
                }
                else
                {
                    control.StatusBackColor = Color.White;
                    control.StatusForeColor = Color.Black;
                    control.StatusBorderStyle = BorderStyle.FixedSingle;
                }
                // Forces an immediate repaint of the whole user control on every call, not just
                // the changed cell. Setting all eleven pins therefore repaints eleven times.
                this.Refresh();
            }
        }
        #endregion
        #region public
            /// <summary>
            /// Each SIn method forwards to the shared helper for its own row; value is the current
            /// assignment and defaultValue the expected one.
            /// </summary>
            public void SI1Assignment(string value, string defaultValue)
            {
                SetSIAssignmentBackColor(SI1AssignmentControl, value, defaultValue);
            }
            public void SI2Assignment(string value, string defaultValue)
            {
                SetSIAssignmentBackColor(SI2AssignmentControl, value, defaultValue);
            }
            public void SI3Assignment(string value, string defaultValue)
            {
                SetSIAssignmentBackColor(SI3AssignmentControl, value, defaultValue);
            }
            public void SI4Assignment(string value, string defaultValue)
            {
                SetSIAssignmentBackColor(SI4AssignmentControl, value, defaultValue);
            }
            public void SI5Assignment(string value, string defaultValue)
            {
                SetSIAssignmentBackColor(SI5AssignmentControl, value, defaultValue);
            }
            public void SI6Assignment(string value, string defaultValue)
            {
                SetSIAssignmentBackColor(SI6AssignmentControl, value, defaultValue);
            }
            public void SI7Assignment(string value, string defaultValue)
            {
                SetSIAssignmentBackColor(SI7AssignmentControl, value, defaultValue);
            }
            /// <summary>
            /// Marks a row orange only when it differs from a non-empty default. For example, with
            /// default "Not Assigned" and value "Stop", the row turns orange with white text
            /// showing "Stop". With value "Not Assigned", it turns white with black text showing
            /// the default.
            /// </summary>
            private void SetSIAssignmentBackColor(CommonSafetyControls.SafetyAssignmentControl control, string value, string defaultValue)
            {
                if (this.InvokeRequired && this.IsHandleCreated)
                {
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        SetSIAssignmentBackColor(control, value, defaultValue);

                    });

                    return;
                }

                if (control != null)
                {
                    // The comparison is ordinal and case-sensitive, so "stop" and "Stop" count as
                    // different. When defaultValue is null or empty, value is ignored and the row
                    // shows that empty default. When defaultValue is non-empty, value must not be
                    // null because Equals is called on it.
                    if (!string.IsNullOrEmpty(defaultValue) && !value.Equals(defaultValue))
                    {
                        control.AssignmentBackColor = Color.FromArgb(228, 127, 0);
                        control.AssignmentForeColor = Color.White;
                        control.AssignmentDescription = value;
                    }
                    else
                    {
                        control.AssignmentBackColor = Color.White;
                        control.AssignmentForeColor = Color.Black;
                        control.AssignmentDescription = defaultValue;
                    }
                }
            }
        #endregion
        #endregion

        #region designer
        /// <summary>
        /// The components container is disposed only on an explicit Dispose (disposing true); child
        /// controls are released by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layouts are suspended while children are added and resumed only at the end, so sizes and
        /// positions from ApplyResources take effect together. Pin rows are interleaved rather than
        /// sorted: row 1 is pin 24, row 2 is pin 10, row 3 is pin 22, and so on, and
        /// tableLayoutPanel1 holds label2–label12 in the same row positions. SI1–SI7 sit in column
        /// 1 of tableLayoutPanel3, rows 1–7, beside picture boxes in rows 1–4.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DSM_SafetyInputs));
            this.lblSafetyInputs = new Label();
            this.lblPinNo = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.iPin10 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin24 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin22 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin8 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin18 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin20 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin4 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin6 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin12 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin14 = new CommonSafetyControls.SafetyAssignmentControl();
            this.iPin16 = new CommonSafetyControls.SafetyAssignmentControl();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblLabelsName = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.label12 = new Label();
            this.label11 = new Label();
            this.label10 = new Label();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.pictureBox2 = new PictureBox();
            this.label1 = new Label();
            this.lblAssignments = new Label();
            this.pictureBox3 = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.pictureBox5 = new PictureBox();
            this.SI1AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.SI3AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.SI2AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.SI4AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.SI6AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.SI5AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.SI7AssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSafetyInputs
            // 
            resources.ApplyResources(this.lblSafetyInputs, "lblSafetyInputs");
            this.lblSafetyInputs.ForeColor = Color.FromArgb(50, 173, 60);
            this.lblSafetyInputs.Name = "lblSafetyInputs";
            // 
            // lblPinNo
            // 
            resources.ApplyResources(this.lblPinNo, "lblPinNo");
            this.lblPinNo.BackColor = Color.FromArgb(159, 164, 160);
            this.lblPinNo.ForeColor = Color.White;
            this.lblPinNo.Name = "lblPinNo";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = Color.White;
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.iPin10, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblPinNo, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.iPin24, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.iPin22, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.iPin8, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.iPin18, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.iPin20, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.iPin4, 0, 8);
            this.tableLayoutPanel2.Controls.Add(this.iPin6, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.iPin12, 0, 9);
            this.tableLayoutPanel2.Controls.Add(this.iPin14, 0, 11);
            this.tableLayoutPanel2.Controls.Add(this.iPin16, 0, 10);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // iPin10
            // 
            this.iPin10.AssignmentBackColor = Color.White;
            this.iPin10.AssignmentBorderStyle = BorderStyle.None;
            this.iPin10.AssignmentDescription = "Safety Function GDL";
            this.iPin10.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.iPin10.AssignmentForeColor = SystemColors.ControlText;
            this.iPin10.AssignmentLabelHeight = 19;
            this.iPin10.AssignmentLabelVisible = false;
            this.iPin10.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin10, "iPin10");
            this.iPin10.Name = "iPin10";
            this.iPin10.StatusBackColor = Color.White;
            this.iPin10.StatusBorderStyle = BorderStyle.None;
            this.iPin10.StatusForeColor = SystemColors.ControlText;
            this.iPin10.StatusLabelHeight = 23;
            this.iPin10.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.iPin10.StatusLabelVisible = true;
            this.iPin10.StatusLabelWidth = 27;
            this.iPin10.StatusText = "10";
            // 
            // iPin24
            // 
            this.iPin24.AssignmentBackColor = Color.White;
            this.iPin24.AssignmentBorderStyle = BorderStyle.None;
            this.iPin24.AssignmentDescription = "Safety Function GDL";
            this.iPin24.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.iPin24.AssignmentForeColor = SystemColors.ControlText;
            this.iPin24.AssignmentLabelHeight = 19;
            this.iPin24.AssignmentLabelVisible = false;
            this.iPin24.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin24, "iPin24");
            this.iPin24.Name = "iPin24";
            this.iPin24.StatusBackColor = Color.White;
            this.iPin24.StatusBorderStyle = BorderStyle.None;
            this.iPin24.StatusForeColor = SystemColors.ControlText;
            this.iPin24.StatusLabelHeight = 23;
            this.iPin24.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.iPin24.StatusLabelVisible = true;
            this.iPin24.StatusLabelWidth = 27;
            this.iPin24.StatusText = "24";
            // 
            // iPin22
            // 
            this.iPin22.AssignmentBackColor = Color.White;
            this.iPin22.AssignmentBorderStyle = BorderStyle.None;
            this.iPin22.AssignmentDescription = "Safety Function GDL";
            this.iPin22.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.iPin22.AssignmentForeColor = SystemColors.ControlText;
            this.iPin22.AssignmentLabelHeight = 19;
            this.iPin22.AssignmentLabelVisible = false;
            this.iPin22.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin22, "iPin22");
            this.iPin22.Name = "iPin22";
            this.iPin22.StatusBackColor = Color.White;
            this.iPin22.StatusBorderStyle = BorderStyle.None;
            this.iPin22.StatusForeColor = SystemColors.ControlText;
            this.iPin22.StatusLabelHeight = 23;
            this.iPin22.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.iPin22.StatusLabelVisible = true;
            this.iPin22.StatusLabelWidth = 27;
            this.iPin22.StatusText = "22";
            // 
            // iPin8
            // 
            this.iPin8.AssignmentBackColor = Color.White;
            this.iPin8.AssignmentBorderStyle = BorderStyle.None;
            this.iPin8.AssignmentDescription = "Safety Function GDL";
            this.iPin8.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.iPin8.AssignmentForeColor = SystemColors.ControlText;
            this.iPin8.AssignmentLabelHeight = 19;
            this.iPin8.AssignmentLabelVisible = false;
            this.iPin8.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin8, "iPin8");
            this.iPin8.Name = "iPin8";
            this.iPin8.StatusBackColor = Color.White;
            this.iPin8.StatusBorderStyle = BorderStyle.None;
            this.iPin8.StatusForeColor = SystemColors.ControlText;
            this.iPin8.StatusLabelHeight = 23;
            this.iPin8.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.iPin8.StatusLabelVisible = true;
            this.iPin8.StatusLabelWidth = 27;
            this.iPin8.StatusText = "8";
            // 
            // iPin18
            // 
            this.iPin18.AssignmentBackColor = Color.White;
            this.iPin18.AssignmentBorderStyle = BorderStyle.None;
            this.iPin18.AssignmentDescription = "Safety Function GDL";
            this.iPin18.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.iPin18.AssignmentForeColor = SystemColors.ControlText;
            this.iPin18.AssignmentLabelHeight = 19;
            this.iPin18.AssignmentLabelVisible = false;
            this.iPin18.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin18, "iPin18");
            this.iPin18.Name = "iPin18";
            this.iPin18.StatusBackColor = Color.White;
            this.iPin18.StatusBorderStyle = BorderStyle.None;
            this.iPin18.StatusForeColor = SystemColors.ControlText;
            this.iPin18.StatusLabelHeight = 23;
            this.iPin18.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.iPin18.StatusLabelVisible = true;
            this.iPin18.StatusLabelWidth = 27;
            this.iPin18.StatusText = "18";
            // 
            // iPin20
            // 
            this.iPin20.AssignmentBackColor = Color.White;
            this.iPin20.AssignmentBorderStyle = BorderStyle.None;
            this.iPin20.AssignmentDescription = "Safety Function GDL";
            this.iPin20.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.iPin20.AssignmentForeColor = SystemColors.ControlText;
            this.iPin20.AssignmentLabelHeight = 19;
            this.iPin20.AssignmentLabelVisible = false;
            this.iPin20.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin20, "iPin20");
            this.iPin20.Name = "iPin20";
            this.iPin20.StatusBackColor = Color.White;
            this.iPin20.StatusBorderStyle = BorderStyle.None;
            this.iPin20.StatusForeColor = SystemColors.ControlText;
            this.iPin20.StatusLabelHeight = 23;
            this.iPin20.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.iPin20.StatusLabelVisible = true;
            this.iPin20.StatusLabelWidth = 27;
            this.iPin20.StatusText = "20";
            // 
            // iPin4
            // 
            this.iPin4.AssignmentBackColor = Color.White;
            this.iPin4.AssignmentBorderStyle = BorderStyle.None;
            this.iPin4.AssignmentDescription = "Safety Function GDL";
            this.iPin4.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.iPin4.AssignmentForeColor = SystemColors.ControlText;
            this.iPin4.AssignmentLabelHeight = 19;
            this.iPin4.AssignmentLabelVisible = false;
            this.iPin4.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin4, "iPin4");
            this.iPin4.Name = "iPin4";
            this.iPin4.StatusBackColor = Color.White;
            this.iPin4.StatusBorderStyle = BorderStyle.None;
            this.iPin4.StatusForeColor = SystemColors.ControlText;
            this.iPin4.StatusLabelHeight = 23;
            this.iPin4.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.iPin4.StatusLabelVisible = true;
            this.iPin4.StatusLabelWidth = 27;
            this.iPin4.StatusText = "4";
            // 
            // iPin6
            // 
            this.iPin6.AssignmentBackColor = Color.White;
            this.iPin6.AssignmentBorderStyle = BorderStyle.None;
            this.iPin6.AssignmentDescription = "Safety Function GDL";
            this.iPin6.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.iPin6.AssignmentForeColor = SystemColors.ControlText;
            this.iPin6.AssignmentLabelHeight = 19;
            this.iPin6.AssignmentLabelVisible = false;
            this.iPin6.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin6, "iPin6");
            this.iPin6.Name = "iPin6";
            this.iPin6.StatusBackColor = Color.White;
            this.iPin6.StatusBorderStyle = BorderStyle.None;
            this.iPin6.StatusForeColor = SystemColors.ControlText;
            this.iPin6.StatusLabelHeight = 23;
            this.iPin6.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.iPin6.StatusLabelVisible = true;
            this.iPin6.StatusLabelWidth = 27;
            this.iPin6.StatusText = "6";
            // 
            // iPin12
            // 
            this.iPin12.AssignmentBackColor = Color.White;
            this.iPin12.AssignmentBorderStyle = BorderStyle.None;
            this.iPin12.AssignmentDescription = "Safety Function GDL";
            this.iPin12.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.iPin12.AssignmentForeColor = SystemColors.ControlText;
            this.iPin12.AssignmentLabelHeight = 19;
            this.iPin12.AssignmentLabelVisible = false;
            this.iPin12.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin12, "iPin12");
            this.iPin12.Name = "iPin12";
            this.iPin12.StatusBackColor = Color.White;
            this.iPin12.StatusBorderStyle = BorderStyle.None;
            this.iPin12.StatusForeColor = SystemColors.ControlText;
            this.iPin12.StatusLabelHeight = 23;
            this.iPin12.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.iPin12.StatusLabelVisible = true;
            this.iPin12.StatusLabelWidth = 27;
            this.iPin12.StatusText = "12";
            // 
            // iPin14
            // 
            this.iPin14.AssignmentBackColor = Color.White;
            this.iPin14.AssignmentBorderStyle = BorderStyle.None;
            this.iPin14.AssignmentDescription = "Safety Function GDL";
            this.iPin14.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.iPin14.AssignmentForeColor = SystemColors.ControlText;
            this.iPin14.AssignmentLabelHeight = 19;
            this.iPin14.AssignmentLabelVisible = false;
            this.iPin14.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin14, "iPin14");
            this.iPin14.Name = "iPin14";
            this.iPin14.StatusBackColor = Color.White;
            this.iPin14.StatusBorderStyle = BorderStyle.None;
            this.iPin14.StatusForeColor = SystemColors.ControlText;
            this.iPin14.StatusLabelHeight = 23;
            this.iPin14.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.iPin14.StatusLabelVisible = true;
            this.iPin14.StatusLabelWidth = 27;
            this.iPin14.StatusText = "14";
            // 
            // iPin16
            // 
            this.iPin16.AssignmentBackColor = Color.White;
            this.iPin16.AssignmentBorderStyle = BorderStyle.None;
            this.iPin16.AssignmentDescription = "Safety Function GDL";
            this.iPin16.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.iPin16.AssignmentForeColor = SystemColors.ControlText;
            this.iPin16.AssignmentLabelHeight = 19;
            this.iPin16.AssignmentLabelVisible = false;
            this.iPin16.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.iPin16, "iPin16");
            this.iPin16.Name = "iPin16";
            this.iPin16.StatusBackColor = Color.White;
            this.iPin16.StatusBorderStyle = BorderStyle.None;
            this.iPin16.StatusForeColor = SystemColors.ControlText;
            this.iPin16.StatusLabelHeight = 23;
            this.iPin16.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.iPin16.StatusLabelVisible = true;
            this.iPin16.StatusLabelWidth = 27;
            this.iPin16.StatusText = "16";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.White;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblLabelsName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.label11, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.label10, 0, 10);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblLabelsName
            // 
            resources.ApplyResources(this.lblLabelsName, "lblLabelsName");
            this.lblLabelsName.BackColor = Color.FromArgb(159, 164, 160);
            this.lblLabelsName.ForeColor = Color.White;
            this.lblLabelsName.Name = "lblLabelsName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = Color.White;
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.pictureBox2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblAssignments, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox3, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox4, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox5, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.SI1AssignmentControl, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.SI3AssignmentControl, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.SI2AssignmentControl, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.SI4AssignmentControl, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.SI6AssignmentControl, 1, 6);
            this.tableLayoutPanel3.Controls.Add(this.SI5AssignmentControl, 1, 5);
            this.tableLayoutPanel3.Controls.Add(this.SI7AssignmentControl, 1, 7);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = CommonSafetyPanel.Properties.Resources.Labels;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.FromArgb(159, 164, 160);
            this.label1.ForeColor = Color.FromArgb(51, 51, 51);
            this.label1.Name = "label1";
            // 
            // lblAssignments
            // 
            resources.ApplyResources(this.lblAssignments, "lblAssignments");
            this.lblAssignments.BackColor = Color.FromArgb(159, 164, 160);
            this.lblAssignments.ForeColor = Color.White;
            this.lblAssignments.Name = "lblAssignments";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = CommonSafetyPanel.Properties.Resources.Labels;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = CommonSafetyPanel.Properties.Resources.Labels;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = CommonSafetyPanel.Properties.Resources.Labels;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // SI1AssignmentControl
            // 
            this.SI1AssignmentControl.AssignmentBackColor = Color.White;
            this.SI1AssignmentControl.AssignmentBorderStyle = BorderStyle.None;
            this.SI1AssignmentControl.AssignmentDescription = "Not Assigned";
            this.SI1AssignmentControl.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.SI1AssignmentControl.AssignmentForeColor = SystemColors.ControlText;
            this.SI1AssignmentControl.AssignmentLabelHeight = 27;
            this.SI1AssignmentControl.AssignmentLabelVisible = true;
            this.SI1AssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.SI1AssignmentControl, "SI1AssignmentControl");
            this.SI1AssignmentControl.Name = "SI1AssignmentControl";
            this.SI1AssignmentControl.StatusBackColor = Color.White;
            this.SI1AssignmentControl.StatusBorderStyle = BorderStyle.None;
            this.SI1AssignmentControl.StatusForeColor = SystemColors.ControlText;
            this.SI1AssignmentControl.StatusLabelHeight = 19;
            this.SI1AssignmentControl.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.SI1AssignmentControl.StatusLabelVisible = false;
            this.SI1AssignmentControl.StatusLabelWidth = 71;
            this.SI1AssignmentControl.StatusText = "Status";
            // 
            // SI3AssignmentControl
            // 
            this.SI3AssignmentControl.AssignmentBackColor = Color.White;
            this.SI3AssignmentControl.AssignmentBorderStyle = BorderStyle.None;
            this.SI3AssignmentControl.AssignmentDescription = "Not Assigned";
            this.SI3AssignmentControl.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.SI3AssignmentControl.AssignmentForeColor = SystemColors.ControlText;
            this.SI3AssignmentControl.AssignmentLabelHeight = 25;
            this.SI3AssignmentControl.AssignmentLabelVisible = true;
            this.SI3AssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.SI3AssignmentControl, "SI3AssignmentControl");
            this.SI3AssignmentControl.Name = "SI3AssignmentControl";
            this.SI3AssignmentControl.StatusBackColor = Color.White;
            this.SI3AssignmentControl.StatusBorderStyle = BorderStyle.None;
            this.SI3AssignmentControl.StatusForeColor = SystemColors.ControlText;
            this.SI3AssignmentControl.StatusLabelHeight = 19;
            this.SI3AssignmentControl.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.SI3AssignmentControl.StatusLabelVisible = false;
            this.SI3AssignmentControl.StatusLabelWidth = 71;
            this.SI3AssignmentControl.StatusText = "Status";
            // 
            // SI2AssignmentControl
            // 
            this.SI2AssignmentControl.AssignmentBackColor = Color.White;
            this.SI2AssignmentControl.AssignmentBorderStyle = BorderStyle.None;
            this.SI2AssignmentControl.AssignmentDescription = "Not Assigned";
            this.SI2AssignmentControl.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.SI2AssignmentControl.AssignmentForeColor = SystemColors.ControlText;
            this.SI2AssignmentControl.AssignmentLabelHeight = 25;
            this.SI2AssignmentControl.AssignmentLabelVisible = true;
            this.SI2AssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.SI2AssignmentControl, "SI2AssignmentControl");
            this.SI2AssignmentControl.Name = "SI2AssignmentControl";
            this.SI2AssignmentControl.StatusBackColor = Color.White;
            this.SI2AssignmentControl.StatusBorderStyle = BorderStyle.None;
            this.SI2AssignmentControl.StatusForeColor = SystemColors.ControlText;
            this.SI2AssignmentControl.StatusLabelHeight = 19;
            this.SI2AssignmentControl.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.SI2AssignmentControl.StatusLabelVisible = false;
            this.SI2AssignmentControl.StatusLabelWidth = 71;
            this.SI2AssignmentControl.StatusText = "Status";
            // 
            // SI4AssignmentControl
            // 
            this.SI4AssignmentControl.AssignmentBackColor = Color.White;
            this.SI4AssignmentControl.AssignmentBorderStyle = BorderStyle.None;
            this.SI4AssignmentControl.AssignmentDescription = "Not Assigned";
            this.SI4AssignmentControl.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.SI4AssignmentControl.AssignmentForeColor = SystemColors.ControlText;
            this.SI4AssignmentControl.AssignmentLabelHeight = 25;
            this.SI4AssignmentControl.AssignmentLabelVisible = true;
            this.SI4AssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.SI4AssignmentControl, "SI4AssignmentControl");
            this.SI4AssignmentControl.Name = "SI4AssignmentControl";
            this.SI4AssignmentControl.StatusBackColor = Color.White;
            this.SI4AssignmentControl.StatusBorderStyle = BorderStyle.None;
            this.SI4AssignmentControl.StatusForeColor = SystemColors.ControlText;
            this.SI4AssignmentControl.StatusLabelHeight = 19;
            this.SI4AssignmentControl.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.SI4AssignmentControl.StatusLabelVisible = false;
            this.SI4AssignmentControl.StatusLabelWidth = 71;
            this.SI4AssignmentControl.StatusText = "Status";
            // 
            // SI6AssignmentControl
            // 
            this.SI6AssignmentControl.AssignmentBackColor = Color.White;
            this.SI6AssignmentControl.AssignmentBorderStyle = BorderStyle.None;
            this.SI6AssignmentControl.AssignmentDescription = "Not Assigned";
            this.SI6AssignmentControl.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.SI6AssignmentControl.AssignmentForeColor = SystemColors.ControlText;
            this.SI6AssignmentControl.AssignmentLabelHeight = 25;
            this.SI6AssignmentControl.AssignmentLabelVisible = true;
            this.SI6AssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.SI6AssignmentControl, "SI6AssignmentControl");
            this.SI6AssignmentControl.Name = "SI6AssignmentControl";
            this.SI6AssignmentControl.StatusBackColor = Color.White;
            this.SI6AssignmentControl.StatusBorderStyle = BorderStyle.None;
            this.SI6AssignmentControl.StatusForeColor = SystemColors.ControlText;
            this.SI6AssignmentControl.StatusLabelHeight = 19;
            this.SI6AssignmentControl.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.SI6AssignmentControl.StatusLabelVisible = false;
            this.SI6AssignmentControl.StatusLabelWidth = 71;
            this.SI6AssignmentControl.StatusText = "Status";
            // 
            // SI5AssignmentControl
            // 
            this.SI5AssignmentControl.AssignmentBackColor = Color.White;
            this.SI5AssignmentControl.AssignmentBorderStyle = BorderStyle.None;
            this.SI5AssignmentControl.AssignmentDescription = "Not Assigned";
            this.SI5AssignmentControl.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.SI5AssignmentControl.AssignmentForeColor = SystemColors.ControlText;
            this.SI5AssignmentControl.AssignmentLabelHeight = 25;
            this.SI5AssignmentControl.AssignmentLabelVisible = true;
            this.SI5AssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.SI5AssignmentControl, "SI5AssignmentControl");
            this.SI5AssignmentControl.Name = "SI5AssignmentControl";
            this.SI5AssignmentControl.StatusBackColor = Color.White;
            this.SI5AssignmentControl.StatusBorderStyle = BorderStyle.None;
            this.SI5AssignmentControl.StatusForeColor = SystemColors.ControlText;
            this.SI5AssignmentControl.StatusLabelHeight = 19;
            this.SI5AssignmentControl.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.SI5AssignmentControl.StatusLabelVisible = false;
            this.SI5AssignmentControl.StatusLabelWidth = 71;
            this.SI5AssignmentControl.StatusText = "Status";
            // 
            // SI7AssignmentControl
            // 
            this.SI7AssignmentControl.AssignmentBackColor = Color.White;
            this.SI7AssignmentControl.AssignmentBorderStyle = BorderStyle.None;
            this.SI7AssignmentControl.AssignmentDescription = "Not Assigned";
            this.SI7AssignmentControl.AssignmentDescTextAlign = ContentAlignment.MiddleLeft;
            this.SI7AssignmentControl.AssignmentForeColor = SystemColors.ControlText;
            this.SI7AssignmentControl.AssignmentLabelHeight = 25;
            this.SI7AssignmentControl.AssignmentLabelVisible = true;
            this.SI7AssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.SI7AssignmentControl, "SI7AssignmentControl");
            this.SI7AssignmentControl.Name = "SI7AssignmentControl";
            this.SI7AssignmentControl.StatusBackColor = Color.White;
            this.SI7AssignmentControl.StatusBorderStyle = BorderStyle.None;
            this.SI7AssignmentControl.StatusForeColor = SystemColors.ControlText;
            this.SI7AssignmentControl.StatusLabelHeight = 19;
            this.SI7AssignmentControl.StatusLabelTextAlign = ContentAlignment.MiddleCenter;
            this.SI7AssignmentControl.StatusLabelVisible = false;
            this.SI7AssignmentControl.StatusLabelWidth = 71;
            this.SI7AssignmentControl.StatusText = "Status";
            // 
            // DSM_SafetyInputs
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.lblSafetyInputs);
            resources.ApplyResources(this, "$this");
            this.Name = "DSM_SafetyInputs";
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
