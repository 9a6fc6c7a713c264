using System.Collections.Generic;

namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// What the parameter selection dialog shows: the groups of the supported and of the current
    /// parameters and what the user may do with them. Given to the dialog as its first user data.
    /// </summary>
    public class ParameterSelectionDialogSettings
    {
        /// <summary>
        /// Selection of up to maxAllowed parameters (0 or less: no limit).
        /// </summary>
        public ParameterSelectionDialogSettings(string supportedParametersGroup, string currentParametersGroup, int maxAllowed,
            bool currentParametersMutable, bool currentParametersSortable, bool supportsReorder)
        {
            SupportedParamtersGroup = supportedParametersGroup;
            CurrentParamtersGroup = currentParametersGroup;
            MaxAllowed = maxAllowed;
            CurrentParametersMutable = currentParametersMutable;
            CurrentParametersSortable = currentParametersSortable;
            SupportsReorder = supportsReorder;
            SelectedParameterId = NoSelectedParameterId;
        }

        /// <summary>
        /// Replacement of one parameter: the current list holds only the code being replaced, and
        /// one parameter may be chosen.
        /// </summary>
        public ParameterSelectionDialogSettings(string supportedParametersGroup, string currentParametersGroup, string parameterToReplace)
            : this(supportedParametersGroup, currentParametersGroup, 1, true, false, false)
        {
            if (parameterToReplace != null)
            {
                CurrentParameterList = new List<string> { parameterToReplace };
                SelectedParameterId = parameterToReplace;
            }
        }

        /// <summary>SelectedParameterId when no parameter is replaced (a new one is added).</summary>
        public const string NoSelectedParameterId = "-";

        public string SupportedParamtersGroup { get; set; }

        public string CurrentParamtersGroup { get; set; }

        public int MaxAllowed { get; set; }

        public bool CurrentParametersMutable { get; set; }

        public bool CurrentParametersSortable { get; set; }

        public bool SupportsReorder { get; set; }

        public bool AllowInternalParameters { get; set; }

        public bool SelectionLimitByBitLength { get; set; }

        /// <summary>
        /// Code of the parameter the modify dialog replaces, or NoSelectedParameterId ("-") when a
        /// parameter is added.
        /// </summary>
        public string SelectedParameterId { get; set; }

        /// <summary>
        /// Codes to show as current instead of the current group's content (null: use the group).
        /// </summary>
        public IList<string> CurrentParameterList { get; set; }
    }
}
