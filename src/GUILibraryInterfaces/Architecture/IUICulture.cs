using System.Globalization;

namespace GUILibraryInterfaces.Architecture
{
    /// <summary>
    /// A control that can switch its texts to another UI culture and suspend/resume its drawing
    /// while it is updated.
    /// </summary>
    public interface IUICulture
    {
        void ChangeUICulture(CultureInfo newCulture);

        void SuspendUI();

        void ResumeUI();
    }
}
