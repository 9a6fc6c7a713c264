namespace ScopeGUI.IView
{
    /// <summary>
    /// The channel widget as seen by ChannelController.
    /// </summary>
    public interface IChannelView
    {
    }
}
