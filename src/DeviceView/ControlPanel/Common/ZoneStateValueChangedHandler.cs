namespace DeviceView.ControlPanel.Common
{
    /// <summary>
    /// Raised by a <see cref="State"/> when the value of its attribute changed; sender is the
    /// state.
    /// </summary>
    public delegate void ZoneStateValueChangedHandler(object sender);
}
