// Stand-in for the missing framework's parameter model: ModifiedParametersInfo, one row of the modified-parameters report.
using System;

namespace ParametersManager.Architecture
{
    /// <summary>
    /// One modified parameter as the parameters manager services report it (GET_MODIFIED_PARAMETERS_INFO):
    /// its code, its long label, its current value and the value last persisted (with its unit).
    /// </summary>
    [Serializable]
    public class ModifiedParametersInfo
    {
        public ModifiedParametersInfo()
        {
            this.Code = string.Empty;
            this.LongLabel = string.Empty;
            this.CurrentValue = string.Empty;
            this.PersistedValue = string.Empty;
        }

        public string Code { get; set; }

        public string LongLabel { get; set; }

        public string CurrentValue { get; set; }

        public string PersistedValue { get; set; }

        public override string ToString()
        {
            return this.Code + " (" + this.LongLabel + "): " + this.PersistedValue + " -> " + this.CurrentValue;
        }
    }
}
