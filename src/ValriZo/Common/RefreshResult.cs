/*
 * Outcome codes for a refresh: success, timeout, or reconnect needed.
 */
namespace ValriZo.Common
{
    public enum RefreshResult
    {
        Success,
        TimeOut,
        NeedReConnect,
        /// <summary>
        /// Good, Ok and Refreshed share Success's value, so they compare equal to it.
        /// </summary>
        Good = Success,
        Ok = Success,
        Refreshed = Success
    }
}
