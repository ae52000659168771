namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// State of a carriage, with the same values as the matching PackageStatus flags (8 is the
    /// closed state that CarriageStatusCollection adds by number).
    /// </summary>
    public enum CarriageStatus
    {
        Pending = 0x00,
        Checked = 0x01,
        Sent = 0x02,
        Delivered = 0x04
    }
}
