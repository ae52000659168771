namespace NormeLin.Base.Tools
{
    /// <summary>
    /// Statuses of the material orders (MAT_MatOrd.mat_status) that NormeLin.Plm's production keeps the valid ones of;
    /// nothing in the tree shows the codes (value chosen).
    /// </summary>
    public enum MatStatus
    {
        Valid = 1 // chosen
    }
}
