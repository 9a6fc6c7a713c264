namespace EvlaFen.Services.DriveAutoTest
{
    /// <summary>
    /// Diagnostic action codes written to the diagnostic command parameter (DIAC, 13702). The
    /// supply (4) and thyristor (7) tests write their codes as numbers; these are the fan and the
    /// motor IGBT tests' codes.
    /// </summary>
    public enum ENUM_PARMS_DUACDIAC_VALUE : ushort
    {
        DIAG_ACT_FANS = 5,
        DIAG_ACT_MOTOR_VFD_IGBT = 6,
    }

    /// <summary>
    /// Values of the diagnostic status parameter; DIAG_REQ_DONE (2, as the supply test reads it)
    /// means the requested diagnostic has finished.
    /// </summary>
    public enum ENUM_INDUS_FAULTS_VALUE : uint
    {
        DIAG_REQ_DONE = 2,
    }

    /// <summary>
    /// PWM inhibit values (PWMI, 1521) of the motor IGBT test: each value switches on transistor Tn
    /// alone, without on/off pulses and without PWM; bit n-1 selects Tn.
    /// </summary>
    public enum ENUM_T1_ENABLE_VALUE : ushort
    {
        AUTOTEST_T1_NOON_NOOFF_NONPWM = 1 << 0,
    }

    public enum ENUM_T2_ENABLE_VALUE : ushort
    {
        AUTOTEST_T2_NOON_NOOFF_NONPWM = 1 << 1,
    }

    public enum ENUM_T3_ENABLE_VALUE : ushort
    {
        AUTOTEST_T3_NOON_NOOFF_NONPWM = 1 << 2,
    }

    public enum ENUM_T4_ENABLE_VALUE : ushort
    {
        AUTOTEST_T4_NOON_NOOFF_NONPWM = 1 << 3,
    }

    public enum ENUM_T5_ENABLE_VALUE : ushort
    {
        AUTOTEST_T5_NOON_NOOFF_NONPWM = 1 << 4,
    }

    public enum ENUM_T6_ENABLE_VALUE : ushort
    {
        AUTOTEST_T6_NOON_NOOFF_NONPWM = 1 << 5,
    }
}
