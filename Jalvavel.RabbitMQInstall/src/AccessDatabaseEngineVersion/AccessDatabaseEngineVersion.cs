namespace Jalvavel.RabbitMQInstall.AccessDatabaseEngineVersion
{
    /// <summary>
    /// Enum AccessDatabaseEngineVersion
    /// </summary>
    public enum AccessDatabaseEngineVersion
    {
        /// <summary>
        /// The access database engine2010_ sp2
        /// </summary>
        AccessDatabaseEngine2010_SP2,
    }
}
