// Stand-in for the missing usage-telemetry library: ImprovementProgramWatcher (the user's consent to usage statistics).
using System;
using JaldeMex.SutContracts;

namespace JaldeMex.SutBrick
{
    /// <summary>
    /// Holds whether the user agreed to take part in the improvement program. The answer is no
    /// until someone sets it; every change raises SutUploadAllowedChanged.
    /// </summary>
    public static class ImprovementProgramWatcher
    {
        private static readonly object Sync = new object();
        private static bool isSutUploadAllowed;

        public static event EventHandler<SutUploadAllowedChangedEventArgs> SutUploadAllowedChanged;

        public static bool IsSutUploadAllowed
        {
            get
            {
                lock (Sync)
                {
                    return isSutUploadAllowed;
                }
            }

            set
            {
                bool changed;
                lock (Sync)
                {
                    changed = isSutUploadAllowed != value;
                    isSutUploadAllowed = value;
                }

                if (changed)
                {
                    EventHandler<SutUploadAllowedChangedEventArgs> handler = SutUploadAllowedChanged;
                    if (handler != null)
                    {
                        handler(null, new SutUploadAllowedChangedEventArgs(value));
                    }
                }
            }
        }
    }
}
