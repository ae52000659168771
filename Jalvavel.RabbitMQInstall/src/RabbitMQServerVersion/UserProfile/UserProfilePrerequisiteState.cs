namespace Jalvavel.RabbitMQInstall.RabbitMQServerVersion.UserProfile
{
    /// <summary>
    /// Enum UserProfilePrerequisiteState
    /// </summary>
    public enum UserProfilePrerequisiteState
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
}
