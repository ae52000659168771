namespace ValvoNia.Base.PartSetup
{
    /// <summary>
    /// The 3D export state of a nest detail's part (Nestdet_Row.PCE_3D_STATUS_EXPORT, stored as an int), as 053's 3D cutting
    /// screen reads and writes it. Written from its caller: the type is in no part; the values are chosen (0 stays the stored
    /// default, not exported; 2 is what the send-to-production screen writes for a part moved onto a crawler station).
    /// </summary>
    public enum Part3DStatusExport
    {
        Exported = 1,
        Corrupted = 3,
        Disable = 4,
    }
}
