/*
 * Enumerates the action under way, numbered from 1 with UnKnown last.
 */
namespace BelroRa.Connect
{
    #region Enum defintion
    internal enum CurrentAction
    {
        Upload = 1,
        Download = 2,
        Connect = 3,
        UnKnown = 4
    };

    #endregion
}
