namespace Jalvavel.RabbitMQInstall.AccessDatabaseEngineVersion
{
    /// <summary>
    /// Enum AccessDatabaseEnginePrerequisiteState
    /// </summary>
    public enum AccessDatabaseEngineVersionPrerequisiteState
    {
        /// <summary>
        /// 正常
        /// </summary>
        Ok,
        /// <summary>
        /// 警告
        /// </summary>
        Warning,
        /// <summary>
        /// 错误
        /// </summary>
        Error
    }
}
