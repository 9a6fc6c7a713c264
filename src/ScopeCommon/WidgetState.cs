/*
 * Immutable serializable pair that records a widget's type and whether it is visible.
 */
namespace ScopeCommon
{
    using System;

    [Serializable]
    public struct WidgetState
    {
        public readonly WidgetType Type;
        public readonly Boolean Visible;

        public WidgetState(WidgetType type, Boolean visible)
        {
            Type = type;
            Visible = visible;
        }
    }
}
