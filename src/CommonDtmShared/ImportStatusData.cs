using System;

namespace CommonDtmShared
{
    /// <summary>
    /// Progress of an import to the device, shared between the worker that transfers the data and
    /// the status dialog that shows it. Every change of a value raises ImportStatusDataChanged, so
    /// the dialog can update (and close once ImportCompleted is true). The values are read and
    /// written from different threads.
    /// </summary>
    [Serializable]
    public class ImportStatusData
    {
        private readonly object sync = new object();

        private string status = string.Empty;

        private bool importCompleted;

        /// <summary>
        /// Raised after Status or ImportCompleted changed; sender is this object. It is raised on
        /// the thread that made the change.
        /// </summary>
        [field: NonSerialized]
        public event OnImportStatusDataChanged ImportStatusDataChanged;

        /// <summary>
        /// Text describing the current state, or the reason of a failure. Empty while nothing
        /// special has happened.
        /// </summary>
        public string Status
        {
            get
            {
                lock (this.sync)
                {
                    return this.status;
                }
            }

            set
            {
                string newValue = value ?? string.Empty;
                bool changed;
                lock (this.sync)
                {
                    changed = !string.Equals(this.status, newValue, StringComparison.Ordinal);
                    this.status = newValue;
                }

                if (changed)
                {
                    this.RaiseChanged();
                }
            }
        }

        /// <summary>
        /// True once the transfer has ended, whatever its outcome.
        /// </summary>
        public bool ImportCompleted
        {
            get
            {
                lock (this.sync)
                {
                    return this.importCompleted;
                }
            }

            set
            {
                bool changed;
                lock (this.sync)
                {
                    changed = this.importCompleted != value;
                    this.importCompleted = value;
                }

                if (changed)
                {
                    this.RaiseChanged();
                }
            }
        }

        private void RaiseChanged()
        {
            OnImportStatusDataChanged handler = this.ImportStatusDataChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
