using System;

namespace CommonDtmShared.ImportExport
{
    /// <summary>
    /// One parameter read from an imported parameter list (for example an Excel export): the
    /// imported id and value, and what the import found out about it. The entries that could not
    /// be applied are handed to the import summary dialog, so the class is serializable.
    /// </summary>
    [Serializable]
    public class ImportData
    {
        /// <summary>
        /// Id of the parameter in the device's parameter model (for example "ACC").
        /// </summary>
        public string ImportParamId { get; set; }

        /// <summary>
        /// Value as found in the imported file.
        /// </summary>
        public string ImportValue { get; set; }

        /// <summary>
        /// Long label of the parameter in the model; null when the parameter is unknown.
        /// </summary>
        public string LongLabel { get; set; }

        /// <summary>
        /// Value the device model holds after the import (shown next to the imported value for
        /// rejected entries).
        /// </summary>
        public string ParameterValue { get; set; }

        /// <summary>
        /// Why the entry was not applied as imported; empty when it was.
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// True when the imported value lies within the parameter's range and was accepted.
        /// (The spelling is the one the import services use.)
        /// </summary>
        public bool IsInRagne { get; set; }

        /// <summary>
        /// True when the imported value is missing or empty.
        /// </summary>
        public bool InValidValue { get; set; }

        /// <summary>
        /// True when the same parameter id occurs more than once in the imported file.
        /// </summary>
        public bool IsDuplicate { get; set; }

        /// <summary>
        /// Creates an empty entry.
        /// </summary>
        public ImportData()
        {
            this.ImportParamId = string.Empty;
            this.ImportValue = string.Empty;
            this.ParameterValue = string.Empty;
            this.Remark = string.Empty;
        }

        /// <summary>
        /// "ID = value (remark)", for logs and lists.
        /// </summary>
        public override string ToString()
        {
            string text = this.ImportParamId + " = " + this.ImportValue;
            if (!string.IsNullOrEmpty(this.Remark))
            {
                text += " (" + this.Remark + ")";
            }
            return text;
        }
    }
}
