namespace NormeLin
{
    /// <summary>
    /// Version des Services Packs  SQL Server
    /// </summary>
    public enum MsSqlServicePack
    {
        /// <summary>
        /// Aucun SP
        /// </summary>
        None,
        /// <summary>
        /// SP1
        /// </summary>
        SP1,
        /// <summary>
        /// SP2
        /// </summary>
        SP2,
        /// <summary>
        /// SP3
        /// </summary>
        SP3,
        /// <summary>
        /// SP4
        /// </summary>
        SP4
    }        
}
