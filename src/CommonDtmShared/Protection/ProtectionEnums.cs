namespace CommonDtmShared.Protection
{
    /// <summary>
    /// What a protection unlock is asked for (argument of the device service "ProtectionUnlock", one of CommonDtmFunctions.Protection.UnlockDevice's
    /// dialog flows): the connect unlock that may relock, and the connect check of a drive with a session already open.
    /// </summary>
    public enum ProtectionMode
    {
        Write = ProtectionOptions.CurrentAction.Connect,
        Protected = ProtectionOptions.CurrentAction.ConnectSecondSession,
    }

    /// <summary>
    /// Slots of the "ProtectionUnlock" reply (CommonDtmFunctions.Protection.UnlockDevice: unlocked, relock with the new
    /// password, cancelled, then the password): a transaction may go on, the device must be
    /// relocked afterwards, the user cancelled. A reply holds more than Count entries.
    /// </summary>
    public enum ProtectionAction
    {
        Transaction = 0,
        Relocked = 1,
        Cancelled = 2,
        Count = 3,
    }

    /// <summary>
    /// Card group of an option slot (the drive's O1CG..O3CG identification values); 0 means no card,
    /// any other value not listed here is another kind of card.
    /// </summary>
    public enum OptionCardType : ushort
    {
        None = 0,
        IO = 1,
        Communication = 2,
        Safety = 3,
    }
}
