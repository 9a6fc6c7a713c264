namespace ScopeCommon
{
    /// <summary>
    /// What a parameter selection dialog is opened for: adding parameters to a widget or
    /// modifying the ones it has.
    /// </summary>
    public enum WidgetAction
    {
        Add,
        Modify,
        ADD = Add,
        MODIFY = Modify
    }
}
