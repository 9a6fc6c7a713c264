/*
 * Defines named integer codes for SIWA status values.
 */
namespace CommonSafetyPanel.Display
{
    public enum SIWAStatus
    {
        SIWA_SI1A = 0,
        SIWA_SI2A = 1,
        SIWA_SI3A = 3,
        SIWA_SI4A = 4,
        /// <summary>
        /// Codes are not sequential; 2, 5 and 7 have no name.
        /// </summary>
        SIWA_SI5A = 8,
        SIWA_SI6A = 6,
        SIWA_SI7A = 9
    }
}
