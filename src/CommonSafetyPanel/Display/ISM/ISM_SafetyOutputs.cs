/*
 * Shows a module's safety outputs in three tables built in InitializeComponent: the pins (21, 15,
 * 23, 17 and 11), a column of labels, and the four assignment fields SQ1, SQ2A, SQ2B and SQ3
 * beside a picture. Callers push a status value for each pin through write-only properties. Each
 * setter colours that pin's status field and then the assignment it feeds. Pins 23, 11 and 17 map
 * their status straight onto one assignment each, while SQ1 is recomputed from the colours already
 * on pins 21 and 15. Once the handle exists, the colour helpers can be called from any thread and
 * post their work to the UI thread in call order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonSafetyControls;

namespace CommonSafetyPanel.Display.ISM
{
    /// <summary>
    /// Panel listing the module's output pins with their status, and the safety function each
    /// output is assigned to.
    /// </summary>
    public class ISM_SafetyOutputs : UserControl
    {
        /// <summary>
        /// Before any status setter runs, every pin and assignment field is white with no border,
        /// as set in InitializeComponent. Setting Normal later adds a single border to a pin's
        /// status field, so the starting look and Normal differ.
        /// </summary>
        public ISM_SafetyOutputs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Colours one pin's status field from its configured status. Calls from other threads are
        /// queued with BeginInvoke, so the setter returns before the colour changes.
        /// </summary>
        void SetStatusLabelBackColor(SafetyAssignmentControl control, CommonDtmShared.SafetyModule.DisplayConfiguredStatus value)
        {
            // Once the handle exists, calls from other threads are posted to the UI thread and
            // re-enter here. Before the handle exists, the update runs on the calling thread.
            if (InvokeRequired && IsHandleCreated)
            {
                // The closure captures control and value, so the posted call applies the values
                // given here even if the property is set again before it runs.
                BeginInvoke(new MethodInvoker(() =>
                {
                    SetStatusLabelBackColor(control, value);
                }));
            }
            else
            {
                // The null check is only on the UI-thread branch, so a null control passed from a
                // worker thread is posted first and then ignored.
                if (control == null) return;

                switch (value)
                {
                    // Status values not listed below leave the current colours and border
                    // unchanged.
                    default:
                        break;
                    // Normal is the only case that gives the status field a FixedSingle border;
                    // Warning and Error both set it to None.
                    case CommonDtmShared.SafetyModule.DisplayConfiguredStatus.Normal:
                        control.StatusBackColor = Color.White;
                        control.StatusForeColor = Color.FromArgb(51, 51, 51);
                        control.StatusBorderStyle = BorderStyle.FixedSingle;
                        break;
                    case CommonDtmShared.SafetyModule.DisplayConfiguredStatus.Warning:
                        // This warning orange is the same value UpdateSQ1AAssignmentControl uses
                        // for a mismatch, so a mixed SQ1 looks like a warning.
                        control.StatusBackColor = Color.FromArgb(228, 127, 0);
                        control.StatusForeColor = Color.White;
                        control.StatusBorderStyle = BorderStyle.None;
                        break;
                    case CommonDtmShared.SafetyModule.DisplayConfiguredStatus.Error:
                        control.StatusBackColor = Color.Red;
                        control.StatusForeColor = Color.White;
                        control.StatusBorderStyle = BorderStyle.None;
                        break;
                }
            }
        }

        /// <summary>
        /// Same marshalling as SetStatusLabelBackColor, but for the assignment field. Unlisted
        /// status values leave it unchanged.
        /// </summary>
        void SetAssignmentBackColor(SafetyAssignmentControl control, CommonDtmShared.SafetyModule.DisplayConfiguredStatus value)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    SetAssignmentBackColor(control, value);
                }));
            }
            else
            {
                if (control == null) return;
                // Only the Warning case writes AssignmentBorderStyle. Normal and Error keep
                // whatever border the field already has, which starts as None from
                // InitializeComponent.
                switch (value)
                {
                    default:
                        break;
                    case CommonDtmShared.SafetyModule.DisplayConfiguredStatus.Normal:
                        control.AssignmentBackColor = Color.White;
                        control.AssignmentForeColor = Color.FromArgb(51, 51, 51);
                        break;
                    case CommonDtmShared.SafetyModule.DisplayConfiguredStatus.Warning:
                        control.AssignmentBackColor = Color.FromArgb(228, 127, 0);
                        control.AssignmentForeColor = Color.White;
                        control.AssignmentBorderStyle = BorderStyle.None;
                        break;
                    case CommonDtmShared.SafetyModule.DisplayConfiguredStatus.Error:
                        control.AssignmentBackColor = Color.Red;
                        control.AssignmentForeColor = Color.White;
                        break;
                }
            }

        }

        /// <summary>
        /// Write-only. Setting it restyles pin 21 and recomputes the SQ1 assignment, which depends
        /// on pins 21 and 15 together.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(CommonDtmShared.SafetyModule.DisplayConfiguredStatus.Normal)]
        public CommonDtmShared.SafetyModule.DisplayConfiguredStatus StatusPin21BackColor
        {
            // On the UI thread both calls run at once in this order. On another thread with a
            // handle, both are posted.
            set
            {
                SetStatusLabelBackColor(iPin21, value);
                // Must run after the status colour is set. Both calls are queued in order on the
                // UI thread, so the comparison sees the new colour.
                UpdateSQ1AAssignmentControl();
            }
        }

        /// <summary>
        /// SQ1's colour is derived from the colours of pins 21 and 15, not from a status value.
        /// </summary>
        void UpdateSQ1AAssignmentControl()
        {
            // Color.Equals compares known-colour identity as well as ARGB, so the match works
            // because every white here is Color.White. Example: both pins Red gives Red with white
            // text, and both Normal gives White with dark text.
            if (InvokeRequired && IsHandleCreated)
                BeginInvoke(new MethodInvoker(UpdateSQ1AAssignmentControl));
            else
            {
                // If both pins share a colour, SQ1 takes it; otherwise it shows the warning
                // orange. Example: pin 21 White and pin 15 orange (228, 127, 0) gives orange.
                sq1AssignmentControl.AssignmentBackColor = iPin21.StatusBackColor.Equals(iPin15.StatusBackColor) ? iPin21.StatusBackColor : Color.FromArgb(228, 127, 0);
                // Dark text is used only on a white background, and white text on every other
                // colour.
                sq1AssignmentControl.AssignmentForeColor = sq1AssignmentControl.AssignmentBackColor.Equals(Color.White) ? Color.FromArgb(51, 51, 51) : Color.White;
            }
        }

        /// <summary>
        /// Counterpart of StatusPin21BackColor for the second pin that feeds SQ1. DefaultValue only
        /// informs the designer, so no colour is applied until the setter is called.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(CommonDtmShared.SafetyModule.DisplayConfiguredStatus.Normal)]
        public CommonDtmShared.SafetyModule.DisplayConfiguredStatus StatusPin15BackColor
        {
            set
            {
                SetStatusLabelBackColor(iPin15, value);
                // SQ1 equals a pin's colour only while both pins agree. Example: pins 21 and 15
                // both Error give red, and then setting pin 15 to Normal turns SQ1 orange.
                UpdateSQ1AAssignmentControl();
            }
        }

        /// <summary>
        /// Pin 23 drives the SQ2A assignment. Likewise, pin 11 drives SQ3 and pin 17 drives SQ2B.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(CommonDtmShared.SafetyModule.DisplayConfiguredStatus.Normal)]
        public CommonDtmShared.SafetyModule.DisplayConfiguredStatus StatusPin23BackColor
        {
            set
            {
                // The same status goes to the pin and to SQ2A, so Warning turns both orange with
                // white text and no border.
                SetStatusLabelBackColor(iPin23, value);
                SetAssignmentBackColor(sq2aAssignmentControl, value);
            }
        }

        [Browsable(true)]
        [DefaultValue(CommonDtmShared.SafetyModule.DisplayConfiguredStatus.Normal)]
        public CommonDtmShared.SafetyModule.DisplayConfiguredStatus StatusPin11BackColor
        {
            set
            {
                // As for pin 23, but the target is sq3AssignmentControl; no other setter colours
                // SQ3.
                SetStatusLabelBackColor(iPin11, value);
                SetAssignmentBackColor(sq3AssignmentControl, value);
            }
        }

        [Browsable(true)]
        [DefaultValue(CommonDtmShared.SafetyModule.DisplayConfiguredStatus.Normal)]
        public CommonDtmShared.SafetyModule.DisplayConfiguredStatus StatusPin17BackColor
        {
            set
            {
                // SQ2B's colours are written only here, so they follow pin 17's last Normal,
                // Warning or Error value.
                SetStatusLabelBackColor(iPin17, value);
                SetAssignmentBackColor(sq2bAssignmentControl, value);
            }
        }

        /// <summary>
        /// These pass straight through to the assignment controls' descriptions, with no thread
        /// marshalling.
        /// </summary>
        public String SQ1Assignment { get { return sq1AssignmentControl.AssignmentDescription; } set { sq1AssignmentControl.AssignmentDescription = value; } }
        public String SQ2AAssignment { get { return sq2aAssignmentControl.AssignmentDescription; } set { sq2aAssignmentControl.AssignmentDescription = value; } }
        public String SQ2BAssignment { get { return sq2bAssignmentControl.AssignmentDescription; } set { sq2bAssignmentControl.AssignmentDescription = value; } }
        public String SQ3Assignment { get { return sq3AssignmentControl.AssignmentDescription; } set { sq3AssignmentControl.AssignmentDescription = value; } }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check keeps Dispose from
            // throwing. Child controls are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three tables. tableLayoutPanel2 holds the lblPinNo header in row 0 and pins 21,
        /// 15, 23, 17 and 11 in rows 1 to 5. tableLayoutPanel1 holds lblLabelsName and label2 to
        /// label6 in rows 0 to 5. tableLayoutPanel3 holds label1 and pictureBox2 in column 0, and
        /// lblAssignments above SQ1, SQ2A, SQ2B and SQ3 in column 1. Layout is suspended until
        /// every child is added. ApplyResources loads label texts and layout values from the
        /// control's resources.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ISM_SafetyOutputs));
            lblSafetyOutputs = new System.Windows.Forms.Label();
            lblPinNo = new System.Windows.Forms.Label();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            iPin11 = new SafetyAssignmentControl();
            iPin17 = new SafetyAssignmentControl();
            iPin23 = new SafetyAssignmentControl();
            iPin15 = new SafetyAssignmentControl();
            iPin21 = new SafetyAssignmentControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            lblLabelsName = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            label1 = new System.Windows.Forms.Label();
            lblAssignments = new System.Windows.Forms.Label();
            sq1AssignmentControl = new SafetyAssignmentControl();
            sq2aAssignmentControl = new SafetyAssignmentControl();
            sq2bAssignmentControl = new SafetyAssignmentControl();
            sq3AssignmentControl = new SafetyAssignmentControl();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSafetyOutputs
            // 
            resources.ApplyResources(lblSafetyOutputs, "lblSafetyOutputs");
            lblSafetyOutputs.ForeColor = System.Drawing.Color.FromArgb(50, 173, 60);
            lblSafetyOutputs.Name = "lblSafetyOutputs";
            // 
            // lblPinNo
            // 
            resources.ApplyResources(lblPinNo, "lblPinNo");
            lblPinNo.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            lblPinNo.ForeColor = System.Drawing.Color.White;
            lblPinNo.Name = "lblPinNo";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(iPin11, 0, 5);
            tableLayoutPanel2.Controls.Add(iPin17, 0, 4);
            tableLayoutPanel2.Controls.Add(iPin23, 0, 3);
            tableLayoutPanel2.Controls.Add(iPin15, 0, 2);
            tableLayoutPanel2.Controls.Add(lblPinNo, 0, 0);
            tableLayoutPanel2.Controls.Add(iPin21, 0, 1);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // iPin11
            // 
            iPin11.AssignmentBackColor = System.Drawing.Color.White;
            iPin11.AssignmentBorderStyle = BorderStyle.None;
            iPin11.AssignmentDescription = "Safety Function GDL";
            iPin11.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            iPin11.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            iPin11.AssignmentLabelHeight = 19;
            iPin11.AssignmentLabelVisible = false;
            iPin11.AssignmentLabelWidth = 255;
            resources.ApplyResources(iPin11, "iPin11");
            iPin11.Name = "iPin11";
            iPin11.StatusBackColor = System.Drawing.Color.White;
            iPin11.StatusBorderStyle = BorderStyle.None;
            iPin11.StatusForeColor = System.Drawing.SystemColors.ControlText;
            iPin11.StatusLabelHeight = 23;
            iPin11.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iPin11.StatusLabelVisible = true;
            iPin11.StatusLabelWidth = 27;
            iPin11.StatusText = "11";
            // 
            // iPin17
            // 
            iPin17.AssignmentBackColor = System.Drawing.Color.White;
            iPin17.AssignmentBorderStyle = BorderStyle.None;
            iPin17.AssignmentDescription = "Safety Function GDL";
            iPin17.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            iPin17.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            iPin17.AssignmentLabelHeight = 19;
            iPin17.AssignmentLabelVisible = false;
            iPin17.AssignmentLabelWidth = 255;
            resources.ApplyResources(iPin17, "iPin17");
            iPin17.Name = "iPin17";
            iPin17.StatusBackColor = System.Drawing.Color.White;
            iPin17.StatusBorderStyle = BorderStyle.None;
            iPin17.StatusForeColor = System.Drawing.SystemColors.ControlText;
            iPin17.StatusLabelHeight = 23;
            iPin17.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iPin17.StatusLabelVisible = true;
            iPin17.StatusLabelWidth = 27;
            iPin17.StatusText = "17";
            // 
            // iPin23
            // 
            iPin23.AssignmentBackColor = System.Drawing.Color.White;
            iPin23.AssignmentBorderStyle = BorderStyle.None;
            iPin23.AssignmentDescription = "Safety Function GDL";
            iPin23.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            iPin23.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            iPin23.AssignmentLabelHeight = 19;
            iPin23.AssignmentLabelVisible = false;
            iPin23.AssignmentLabelWidth = 255;
            resources.ApplyResources(iPin23, "iPin23");
            iPin23.Name = "iPin23";
            iPin23.StatusBackColor = System.Drawing.Color.White;
            iPin23.StatusBorderStyle = BorderStyle.None;
            iPin23.StatusForeColor = System.Drawing.SystemColors.ControlText;
            iPin23.StatusLabelHeight = 23;
            iPin23.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iPin23.StatusLabelVisible = true;
            iPin23.StatusLabelWidth = 27;
            iPin23.StatusText = "23";
            // 
            // iPin15
            // 
            iPin15.AssignmentBackColor = System.Drawing.Color.White;
            iPin15.AssignmentBorderStyle = BorderStyle.None;
            iPin15.AssignmentDescription = "Safety Function GDL";
            iPin15.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            iPin15.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            iPin15.AssignmentLabelHeight = 19;
            iPin15.AssignmentLabelVisible = false;
            iPin15.AssignmentLabelWidth = 255;
            resources.ApplyResources(iPin15, "iPin15");
            iPin15.Name = "iPin15";
            iPin15.StatusBackColor = System.Drawing.Color.White;
            iPin15.StatusBorderStyle = BorderStyle.None;
            iPin15.StatusForeColor = System.Drawing.SystemColors.ControlText;
            iPin15.StatusLabelHeight = 23;
            iPin15.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iPin15.StatusLabelVisible = true;
            iPin15.StatusLabelWidth = 27;
            iPin15.StatusText = "15";
            // 
            // iPin21
            // 
            iPin21.AssignmentBackColor = System.Drawing.Color.White;
            iPin21.AssignmentBorderStyle = BorderStyle.None;
            iPin21.AssignmentDescription = "Safety Function GDL";
            iPin21.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            iPin21.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            iPin21.AssignmentLabelHeight = 19;
            iPin21.AssignmentLabelVisible = false;
            iPin21.AssignmentLabelWidth = 255;
            resources.ApplyResources(iPin21, "iPin21");
            iPin21.Name = "iPin21";
            iPin21.StatusBackColor = System.Drawing.Color.White;
            iPin21.StatusBorderStyle = BorderStyle.None;
            iPin21.StatusForeColor = System.Drawing.SystemColors.ControlText;
            iPin21.StatusLabelHeight = 23;
            iPin21.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iPin21.StatusLabelVisible = true;
            iPin21.StatusLabelWidth = 27;
            iPin21.StatusText = "21";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(lblLabelsName, 0, 0);
            tableLayoutPanel1.Controls.Add(label2, 0, 1);
            tableLayoutPanel1.Controls.Add(label3, 0, 2);
            tableLayoutPanel1.Controls.Add(label4, 0, 3);
            tableLayoutPanel1.Controls.Add(label5, 0, 4);
            tableLayoutPanel1.Controls.Add(label6, 0, 5);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblLabelsName
            // 
            resources.ApplyResources(lblLabelsName, "lblLabelsName");
            lblLabelsName.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            lblLabelsName.ForeColor = System.Drawing.Color.White;
            lblLabelsName.Name = "lblLabelsName";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(pictureBox2, 0, 1);
            tableLayoutPanel3.Controls.Add(label1, 0, 0);
            tableLayoutPanel3.Controls.Add(lblAssignments, 1, 0);
            tableLayoutPanel3.Controls.Add(sq1AssignmentControl, 1, 1);
            tableLayoutPanel3.Controls.Add(sq2aAssignmentControl, 1, 2);
            tableLayoutPanel3.Controls.Add(sq2bAssignmentControl, 1, 3);
            tableLayoutPanel3.Controls.Add(sq3AssignmentControl, 1, 4);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(pictureBox2, "pictureBox2");
            pictureBox2.Image = global::CommonSafetyPanel.Properties.Resources.Labels;
            pictureBox2.Name = "pictureBox2";
            pictureBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            label1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            label1.Name = "label1";
            // 
            // lblAssignments
            // 
            resources.ApplyResources(lblAssignments, "lblAssignments");
            lblAssignments.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            lblAssignments.ForeColor = System.Drawing.Color.White;
            lblAssignments.Name = "lblAssignments";
            // 
            // sq1AssignmentControl
            // 
            resources.ApplyResources(sq1AssignmentControl, "sq1AssignmentControl");
            sq1AssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
            sq1AssignmentControl.AssignmentBorderStyle = BorderStyle.None;
            sq1AssignmentControl.AssignmentDescription = "Brake With Delay";
            sq1AssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            sq1AssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            sq1AssignmentControl.AssignmentLabelHeight = 25;
            sq1AssignmentControl.AssignmentLabelVisible = true;
            sq1AssignmentControl.AssignmentLabelWidth = 255;
            sq1AssignmentControl.Name = "sq1AssignmentControl";
            sq1AssignmentControl.StatusBackColor = System.Drawing.Color.White;
            sq1AssignmentControl.StatusBorderStyle = BorderStyle.None;
            sq1AssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            sq1AssignmentControl.StatusLabelHeight = 19;
            sq1AssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            sq1AssignmentControl.StatusLabelVisible = false;
            sq1AssignmentControl.StatusLabelWidth = 71;
            sq1AssignmentControl.StatusText = "Status";
            // 
            // sq2aAssignmentControl
            // 
            sq2aAssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
            sq2aAssignmentControl.AssignmentBorderStyle = BorderStyle.None;
            sq2aAssignmentControl.AssignmentDescription = "Error Class 0";
            sq2aAssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            sq2aAssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            sq2aAssignmentControl.AssignmentLabelHeight = 25;
            sq2aAssignmentControl.AssignmentLabelVisible = true;
            sq2aAssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(sq2aAssignmentControl, "sq2aAssignmentControl");
            sq2aAssignmentControl.Name = "sq2aAssignmentControl";
            sq2aAssignmentControl.StatusBackColor = System.Drawing.Color.White;
            sq2aAssignmentControl.StatusBorderStyle = BorderStyle.None;
            sq2aAssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            sq2aAssignmentControl.StatusLabelHeight = 19;
            sq2aAssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            sq2aAssignmentControl.StatusLabelVisible = false;
            sq2aAssignmentControl.StatusLabelWidth = 71;
            sq2aAssignmentControl.StatusText = "Status";
            // 
            // sq2bAssignmentControl
            // 
            sq2bAssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
            sq2bAssignmentControl.AssignmentBorderStyle = BorderStyle.None;
            sq2bAssignmentControl.AssignmentDescription = "Not Assigned";
            sq2bAssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            sq2bAssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            sq2bAssignmentControl.AssignmentLabelHeight = 25;
            sq2bAssignmentControl.AssignmentLabelVisible = true;
            sq2bAssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(sq2bAssignmentControl, "sq2bAssignmentControl");
            sq2bAssignmentControl.Name = "sq2bAssignmentControl";
            sq2bAssignmentControl.StatusBackColor = System.Drawing.Color.White;
            sq2bAssignmentControl.StatusBorderStyle = BorderStyle.None;
            sq2bAssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            sq2bAssignmentControl.StatusLabelHeight = 19;
            sq2bAssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            sq2bAssignmentControl.StatusLabelVisible = false;
            sq2bAssignmentControl.StatusLabelWidth = 71;
            sq2bAssignmentControl.StatusText = "Status";
            // 
            // sq3AssignmentControl
            // 
            sq3AssignmentControl.AssignmentBackColor = System.Drawing.Color.White;
            sq3AssignmentControl.AssignmentBorderStyle = BorderStyle.None;
            sq3AssignmentControl.AssignmentDescription = "Not Assigned";
            sq3AssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            sq3AssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            sq3AssignmentControl.AssignmentLabelHeight = 25;
            sq3AssignmentControl.AssignmentLabelVisible = true;
            sq3AssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(sq3AssignmentControl, "sq3AssignmentControl");
            sq3AssignmentControl.Name = "sq3AssignmentControl";
            sq3AssignmentControl.StatusBackColor = System.Drawing.Color.White;
            sq3AssignmentControl.StatusBorderStyle = BorderStyle.None;
            sq3AssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            sq3AssignmentControl.StatusLabelHeight = 19;
            sq3AssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            sq3AssignmentControl.StatusLabelVisible = false;
            sq3AssignmentControl.StatusLabelWidth = 71;
            sq3AssignmentControl.StatusText = "Status";
            // 
            // ISM_SafetyOutputs
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(tableLayoutPanel3);
            this.Controls.Add(tableLayoutPanel1);
            this.Controls.Add(tableLayoutPanel2);
            this.Controls.Add(lblSafetyOutputs);
            this.Name = "ISM_SafetyOutputs";
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblSafetyOutputs;
        /// <summary>
        /// Pin rows show only their status part, with the pin number as its text.
        /// UpdateSQ1AAssignmentControl also reads back pins 21 and 15.
        /// </summary>
        private SafetyAssignmentControl iPin11;
        private SafetyAssignmentControl iPin17;
        private SafetyAssignmentControl iPin23;
        private SafetyAssignmentControl iPin15;
        private System.Windows.Forms.Label lblPinNo;
        private SafetyAssignmentControl iPin21;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblLabelsName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAssignments;
        private System.Windows.Forms.PictureBox pictureBox2;
        /// <summary>
        /// Assignment rows show only their description part. Their colours come from the pin
        /// setters and their texts from the SQ1Assignment to SQ3Assignment properties.
        /// </summary>
        private SafetyAssignmentControl sq1AssignmentControl;
        private SafetyAssignmentControl sq2bAssignmentControl;
        private SafetyAssignmentControl sq3AssignmentControl;
        private SafetyAssignmentControl sq2aAssignmentControl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
    }
}
