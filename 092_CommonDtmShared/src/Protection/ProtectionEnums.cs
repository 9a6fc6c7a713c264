namespace CommonDtmShared.Protection
{
    /// <summary>What a protection unlock is asked for (argument of the device service "ProtectionUnlock").</summary>
    public enum ProtectionMode
    {
        Write = 0,
        Protected = 1,
    }

    /// <summary>
    /// Slots of the "ProtectionUnlock" reply: the user cancelled, a transaction may go on, the
    /// device must be relocked afterwards. Count is the number of slots; a reply holds more than
    /// Count entries (the slots, then the service's own data).
    /// </summary>
    public enum ProtectionAction
    {
        Cancelled = 0,
        Transaction = 1,
        Relocked = 2,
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
