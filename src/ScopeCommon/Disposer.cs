using System;
using System.ComponentModel;

namespace ScopeCommon
{
    /// <summary>
    /// Simple component that wraps a call back action in a component
    /// </summary>
    [ToolboxItem(false)]
    public class Disposer : Component
    {
        /// <summary>
        /// Invoked on every Dispose, so it must be non-null by then or Dispose throws.
        /// </summary>
        private Action<bool> dispose_;

        /// <summary>
        /// Returns a new instance of Disposer object
        /// </summary>
        /// <param name="disposeCallback">Callback action to execute on Dispose</param>
        public Disposer(Action<bool> disposeCallback)
        {
            dispose_ = disposeCallback;
        }

        /// <summary>
        /// Implements Component.Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The base component is released before the callback runs, so the callback cannot rely
            // on the component still being sited.
            base.Dispose(disposing);
            dispose_(disposing);
        }
    }
}
