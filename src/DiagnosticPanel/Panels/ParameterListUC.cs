/*
 * A user control showing a DataTable in a read-only grid that fills the control, with a
 * fixed-height label docked above the grid for the acknowledgement state. Each of the three
 * acknowledgement properties stores its value and rebuilds the label. They can therefore be set in
 * any order, and the label always reflects all three.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DiagnosticPanel.Panels
{
    /// <summary>
    /// Context parameters of the selected notification, as a read-only table (one row per
    /// parameter, the columns of the data table), with an optional acknowledgement line above it.
    /// </summary>
    public class ParameterListUC : UserControl
    {
        private readonly Label acknowledgeLabel;

        private readonly DataGridView grid;

        private DataTable dataSource;

        private string acknowlodgeDateTime = string.Empty;

        private bool displayAckDetails;

        private bool isAcknowlodge;

        public ParameterListUC()
        {
            this.acknowledgeLabel = new Label();
            this.grid = new DataGridView();
            // Layout is suspended while both children are set up and resumed once at the end.
            this.SuspendLayout();

            this.acknowledgeLabel.Dock = DockStyle.Top;
            this.acknowledgeLabel.AutoSize = false;
            this.acknowledgeLabel.Height = 20;
            this.acknowledgeLabel.TextAlign = ContentAlignment.MiddleLeft;
            // Stays hidden until DisplayAckDetails is set to true.
            this.acknowledgeLabel.Visible = false;
            this.acknowledgeLabel.Name = "acknowledgeLabel";

            this.grid.Dock = DockStyle.Fill;
            this.grid.ReadOnly = true;
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.RowHeadersVisible = false;
            this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.BackgroundColor = Color.White;
            this.grid.BorderStyle = BorderStyle.None;
            this.grid.Name = "grid";

            // The label is added last, so it is docked first: it takes the top strip and the Fill
            // grid takes the rest. Adding them in the other order would let the grid cover the
            // label.
            this.Controls.Add(this.grid);
            this.Controls.Add(this.acknowledgeLabel);
            this.BackColor = Color.White;
            this.Name = "ParameterListUC";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Parameters shown; null empties the table.
        /// </summary>
        public DataTable DataSource
        {
            get
            {
                return this.dataSource;
            }

            set
            {
                this.dataSource = value;
                // The grid is bound directly to the table, so later changes to the table's rows
                // show without setting the property again.
                this.grid.DataSource = value;
            }
        }

        /// <summary>
        /// Date and time the notification was acknowledged (shown in the acknowledgement line).
        /// </summary>
        public string AcknowlodgeDateTime
        {
            get
            {
                return this.acknowlodgeDateTime;
            }

            set
            {
                // Null is stored as empty, which keeps the Length test in UpdateAcknowledgeLine
                // from failing.
                this.acknowlodgeDateTime = value ?? string.Empty;
                this.UpdateAcknowledgeLine();
            }
        }

        /// <summary>
        /// Whether the acknowledgement line is shown at all.
        /// </summary>
        public bool DisplayAckDetails
        {
            get
            {
                return this.displayAckDetails;
            }

            set
            {
                this.displayAckDetails = value;
                this.UpdateAcknowledgeLine();
            }
        }

        /// <summary>
        /// Whether the notification has been acknowledged.
        /// </summary>
        public bool IsAcknowlodge
        {
            get
            {
                return this.isAcknowlodge;
            }

            set
            {
                this.isAcknowlodge = value;
                this.UpdateAcknowledgeLine();
            }
        }

        private void UpdateAcknowledgeLine()
        {
            // With IsAcknowlodge true and AcknowlodgeDateTime "X", the text is "Acknowledged: X";
            // with an empty value it is just "Acknowledged".
            this.acknowledgeLabel.Text = this.isAcknowlodge
                ? ("Acknowledged" + (this.acknowlodgeDateTime.Length > 0 ? ": " + this.acknowlodgeDateTime : string.Empty))
                : "Not acknowledged";
            // Visibility depends only on DisplayAckDetails; the text is kept current even while
            // the label is hidden.
            this.acknowledgeLabel.Visible = this.displayAckDetails;
        }
    }
}
