namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// One row of the printed topology table: a label, a value and, for section headers, a
    /// background colour ("#RRGGBB"; empty for ordinary rows).
    /// </summary>
    public class TopologyDescriptor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TopologyDescriptor"/> class for an ordinary row.
        /// </summary>
        /// <param name="label">The label (first column).</param>
        /// <param name="value">The value (second column).</param>
        public TopologyDescriptor(string label, string value)
            : this(label, value, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TopologyDescriptor"/> class.
        /// </summary>
        /// <param name="label">The label (first column).</param>
        /// <param name="value">The value (second column).</param>
        /// <param name="backgroundColor">The background colour of the row, e.g. "#C0C0C0".</param>
        public TopologyDescriptor(string label, string value, string backgroundColor)
        {
            this.Label = label ?? string.Empty;
            this.Value = value ?? string.Empty;
            this.BackgroundColor = backgroundColor ?? string.Empty;
        }

        /// <summary>Gets the label of the row.</summary>
        public string Label { get; private set; }

        /// <summary>Gets the value of the row.</summary>
        public string Value { get; private set; }

        /// <summary>Gets the background colour of the row; empty for an ordinary row.</summary>
        public string BackgroundColor { get; private set; }

        /// <summary>Gets a value indicating whether the row has a colour of its own (a section header).</summary>
        public bool IsHeader
        {
            get { return this.BackgroundColor.Length > 0; }
        }

        public override string ToString()
        {
            return this.Label + ": " + this.Value;
        }
    }
}
