namespace DeviceView.ControlPanel.Common
{
    /// <summary>
    /// Raised by a <see cref="Command"/> when the service behind it has run; sender is the
    /// command, result the service's result (result[0] is true on success).
    /// </summary>
    public delegate void ZoneCommandValueChangedHandler(object sender, object[] result);
}
