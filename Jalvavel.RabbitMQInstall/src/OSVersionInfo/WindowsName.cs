namespace Jalvavel.RabbitMQInstall.OSVersionInfo
{
    /// <summary>
    /// Enum WindowsName
    /// </summary>
    public enum WindowsName
    {
        /// <summary>
        /// The unknown
        /// </summary>
        Unknown,
        /// <summary>
        /// The windows31
        /// </summary>
        Windows31,
        /// <summary>
        /// The windows ce
        /// </summary>
        WindowsCE,
        /// <summary>
        /// The windows95 osr2
        /// </summary>
        Windows95OSR2,
        /// <summary>
        /// The windows95
        /// </summary>
        Windows95,
        /// <summary>
        /// The windows98 second edition
        /// </summary>
        Windows98SecondEdition,
        /// <summary>
        /// The windows98
        /// </summary>
        Windows98,
        /// <summary>
        /// The windows me
        /// </summary>
        WindowsMe,
        /// <summary>
        /// The windows NT351
        /// </summary>
        WindowsNT351,
        /// <summary>
        /// The windows NT40
        /// </summary>
        WindowsNT40,
        /// <summary>
        /// The windows NT40 server
        /// </summary>
        WindowsNT40Server,
        /// <summary>
        /// The windows2000
        /// </summary>
        Windows2000,
        /// <summary>
        /// The windows xp
        /// </summary>
        WindowsXP,
        /// <summary>
        /// The windows server2003
        /// </summary>
        WindowsServer2003,
        /// <summary>
        /// The windows vista
        /// </summary>
        WindowsVista,
        /// <summary>
        /// The windows server2008
        /// </summary>
        WindowsServer2008,
        /// <summary>
        /// The windows7
        /// </summary>
        Windows7,
        /// <summary>
        /// The windows server2008 R2
        /// </summary>
        WindowsServer2008R2,
        /// <summary>
        /// The windows8
        /// </summary>
        Windows8,
        /// <summary>
        /// The windows server2012
        /// </summary>
        WindowsServer2012,
        /// <summary>
        /// The windows81
        /// </summary>
        Windows81,
        /// <summary>
        /// The windows server2012 R2
        /// </summary>
        WindowsServer2012R2,
        /// <summary>
        /// The windows10
        /// </summary>
        Windows10,
        /// <summary>
        /// The windows server10
        /// </summary>
        WindowsServer10
    }
}
