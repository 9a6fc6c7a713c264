namespace CommonSafetyPanel
{
    /// <summary>Sections of the safety settings wizard a page reports its status for ("PageStatus").</summary>
    public enum panelIdPositions
    {
        SafetyConfigPanel,
        SLSSection,
        IOModule,
        SQ1,
        SQ2,
        SubProtocol,
        STO,
        SBC
    }
}
