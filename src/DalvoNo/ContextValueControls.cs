using System;
using System.Windows.Forms;
using CommonDtmPanels.Common;

namespace DalvoNo
{
    /// <summary>
    /// The value controls of a plain page: one per parameter code of the panel's context (comma separated).
    /// </summary>
    internal static class ContextValueControls
    {
        internal static void Add(Control layout, string context)
        {
            foreach (string code in (context ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                layout.Controls.Add(new SketchviewUserControl { Name = code.Trim() + "SketchviewUserControl", LinkedParameterName = code.Trim() });
            }
        }
    }
}
