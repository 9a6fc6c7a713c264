// Stand-in for the missing third-party spreadsheet library: the border-line and ignored-error enumerations.
using System;

namespace Syncfusion.XlsIO
{
    public enum ExcelLineStyle
    {
        None,
        Thin,
        Medium,
        Thick,
        Dashed,
        Dotted,
        Double,
        Hair
    }

    [Flags]
    public enum ExcelIgnoreError
    {
        None = 0,
        EvaluateToError = 1,
        EmptyCellReferences = 2,
        NumberAsText = 4,
        OmittedCells = 8,
        InconsistentFormula = 16,
        TextDate = 32,
        UnlockedFormulaCells = 64,
        All = 127
    }
}
