/*
 * Notification panel subclass that adds no behavior of its own.
 */
using DiagnosticPanel.Panels;

namespace DalvoNo.Diagnostic
{
    public class Test2 : BaseNotificationPanel
    {
        public Test2()
        { }
    }
}
