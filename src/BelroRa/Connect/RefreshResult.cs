/*
 * Refresh outcome codes: zero is Success; nonzero values report timeout or reconnect.
 */
namespace BelroRa.Connect
{
    public enum RefreshResult
    {
        Success             = 0x00,
        TimeOut             = 0x01,
        NeedReConnect       = 0x02
    }
}
