namespace CommonSafetyDisplayEncoder
{
    /// <summary>
    /// Ids of the parameter models of a device's parameters manager.
    /// </summary>
    public enum ModelByType
    {
        DeviceParameters
    }
}
