namespace ScopeGUI.IView
{
    /// <summary>
    /// The capture data widget as seen by CaptureDataController.
    /// </summary>
    public interface ICaptureView
    {
    }
}
