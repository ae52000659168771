namespace Jalvavel.RabbitMQInstall
{

    /// <summary>
    /// Enum FrameworkVersion
    /// </summary>
    public enum FrameworkVersion
    {
        /// <summary>
        /// The v2
        /// </summary>
        V2 = 1,
        /// <summary>
        /// The v3
        /// </summary>
        V3 = 2,
        /// <summary>
        /// The v35
        /// </summary>
        V35 = 3,
        /// <summary>
        /// The v4 client
        /// </summary>
        V4Client = 4,
        /// <summary>
        /// The v4 full
        /// </summary>
        V4Full = 5,
        /// <summary>
        /// The v4_5
        /// </summary>
        V4_5 = 6,
        /// <summary>
        /// The v4_5_1
        /// </summary>
        V4_5_1 = 7,
        /// <summary>
        /// The V4_5_2
        /// </summary>
        V4_5_2 = 8,
        /// <summary>
        /// The V4_6
        /// </summary>
        V4_6 = 9,
        /// <summary>
        /// The V4_6_1
        /// </summary>
        V4_6_1 = 10
    }
}
