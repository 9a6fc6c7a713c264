// Stand-in for the missing usage-telemetry library: SutUploadAllowedChangedEventArgs (the user's consent changed).
using System;

namespace JaldeMex.SutContracts
{
    /// <summary>Carries the new state of the user's consent to usage statistics.</summary>
    public class SutUploadAllowedChangedEventArgs : EventArgs
    {
        public SutUploadAllowedChangedEventArgs(bool uploadAllowed)
        {
            UploadAllowed = uploadAllowed;
        }

        public bool UploadAllowed { get; private set; }
    }
}
