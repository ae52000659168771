namespace NormeLin.Plm.JobDet
{
    /// <summary>
    /// Statuses of a material batch (LBAS_STATUS) that JobDet_Table's batch update still counts as
    /// open before it sets them to 2 or 3; the values are chosen.
    /// </summary>
    internal enum ST
    {
        NORMAL = 0,
        WARNING = 1,
    }
}
