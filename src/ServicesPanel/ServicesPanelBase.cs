/*
 * Empty TreeViewScreenPanel subclass that MainServicesPanel uses as its base class.
 */
using CommonFmkHmiLib.TreeViewScreenPanel;

namespace ServicesPanel
{
    public class ServicesPanelBase : TreeViewScreenPanel
    {
    }
}
