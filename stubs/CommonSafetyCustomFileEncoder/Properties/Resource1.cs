// Stand-in for the missing resources of the safety password file encoder (SafetyCustomFileEncoder): the texts of its corrupted-file message.
namespace CommonSafetyCustomFileEncoder.Properties
{
    public static class Resource1
    {
        public static string Warning
        {
            get { return "Warning"; }
        }

        public static string FileCorrupted
        {
            get { return "The safety password file read from the drive is corrupted."; }
        }
    }
}
