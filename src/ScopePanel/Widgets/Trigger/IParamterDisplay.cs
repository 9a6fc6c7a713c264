/*
 * Converts parameter text between raw, edit and display forms, steps edit values up or down, and
 * validates entered text.
 */
namespace ScopePanel.Widgets.Trigger
{
    public interface IParamterDisplay
    {
        string GetEditModeIncDecrementedValue(string oldValue, bool increment);
        string GetRawValueFromDisplayModeValue(string text);
        string GetEditModeValueFromRawValue(string rawValue);
        string GetDisplayModeFromRawValue(string rawValue);
        object[] OnControlValidate(string text);
    }
}
