namespace Jalvavel.RabbitMQInstall.RabbitMQServerVersion
{
    /// <summary>
    /// Enum PrerequisiteState
    /// </summary>
    public enum RabbitMQServerPrerequisiteState
    {
        /// <summary>
        /// The ok
        /// </summary>
        Ok,
        /// <summary>
        /// The warning
        /// </summary>
        Warning,
        /// <summary>
        /// The error
        /// </summary>
        Error
    }

    /// <summary>
    /// Enum RabbitMQServerVersion
    /// </summary>
    public enum RabbitMQServerVersion
    {
        /// <summary>
        /// The rabbit MQ server3_7_x
        /// </summary>
        RabbitMQServer3_7_x,
        /// <summary>
        /// The rabbit MQ server3_8_x
        /// </summary>
        RabbitMQServer3_8_x,
        /// <summary>
        ///The rabbit MQ server4_3_x
        /// </summary>
        RabbitMQServer4_3_x
    }
}
