// Stand-in for the missing functions manager: DialogThread, runs a dialog on the thread that may show windows.
namespace DD.FM.Architecture
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Runs dialog code where WinForms allows it: on the UI thread of the first open form when
    /// there is one, otherwise on the calling thread when it is STA, otherwise on a new STA thread
    /// that the caller waits for. Services call the dialogs from their worker threads.
    /// </summary>
    internal static class DialogThread
    {
        /// <summary>
        /// False when no window can be shown (no X display on Unix, a non-interactive session on Windows):
        /// the dialogs then answer with their default result.
        /// </summary>
        internal static bool CanShowWindows
        {
            get
            {
                PlatformID platform = Environment.OSVersion.Platform;
                if (platform == PlatformID.Unix || platform == PlatformID.MacOSX)
                {
                    // Mono reports UserInteractive false everywhere; an X display is what counts.
                    return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"));
                }
                return Environment.UserInteractive;
            }
        }

        /// <summary>The first open form (owner of the dialogs), or null.</summary>
        internal static Form MainForm
        {
            get
            {
                try
                {
                    return Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                }
                catch (InvalidOperationException)
                {
                    return null;
                }
            }
        }

        internal static T Run<T>(Func<IWin32Window, T> dialog)
        {
            Form owner = MainForm;
            if (owner != null && !owner.IsDisposed && owner.IsHandleCreated)
            {
                if (owner.InvokeRequired)
                {
                    return (T)owner.Invoke(new Func<T>(() => dialog(owner)));
                }
                return dialog(owner);
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                return dialog(null);
            }

            T result = default(T);
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    result = dialog(null);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw new InvalidOperationException("The dialog failed: " + failure.Message, failure);
            }
            return result;
        }
    }
}
