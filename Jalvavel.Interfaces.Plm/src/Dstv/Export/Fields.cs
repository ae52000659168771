namespace Jalvavel.Interfaces.Plm.Dstv.Export
{
    /// <summary>
    /// The fields a marking text can hold as "$NAME$" placeholders, which the DSTV export replaces
    /// with the part file's header values (in no part; written from Export.ExportPartForPlm, which
    /// builds each placeholder from the member's name).
    /// </summary>
    public enum Fields
    {
        DRAWING,
        ASSEMBLY,
        PART,
        PART_GUID
    }
}
