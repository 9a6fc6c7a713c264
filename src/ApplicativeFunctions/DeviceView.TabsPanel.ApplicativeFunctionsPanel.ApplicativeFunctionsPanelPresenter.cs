/*
 * Presenter bound to an applicative functions panel: the base class receives the container, and a
 * typed reference to the same panel is kept in a field.
 */
using CommonFmkHmiLib.TreeViewScreenPanel;
using KernelInterfaces.Techno;

namespace ApplicativeFunctions
{
    public class ApplicativeFunctionsPanelPresenter : TreeViewScreenHMIPresenter
    {
        ApplicativeFunctionsPanel applicativeFuntionsPanel;

        public ApplicativeFunctionsPanelPresenter(TreeViewScreenPanel panelContainer) : base(panelContainer)
        {
            // The as cast leaves the field null, rather than throwing, when the container is
            // another TreeViewScreenPanel subclass.
            applicativeFuntionsPanel = panelContainer as ApplicativeFunctionsPanel;
        }

        /// <summary>
        /// NotifyAsyncRequestFinish
        /// </summary>
        /// <param name="responseMessages"></param>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }
    }
}
