namespace NormeLin
{
    /// <summary>
    /// Version des serveurs SQL Server
    /// </summary>
    public enum MsSqlEdition
    {
        /// <summary>
        /// SQL SERVER 7.0
        /// </summary>
        SqlServer7,
        /// <summary>
        /// SQL SERVER 2000
        /// </summary>
        SqlServer2000,
        /// <summary>
        /// SQL SERVER 2005
        /// </summary>
        SqlServer2005,
        /// <summary>
        /// SQL SERVER 2008
        /// </summary>
        SqlServer2008,
        /// <summary>
        /// SQL SERVER 2008 R2
        /// </summary>
        SqlServer2008R2,
        /// <summary>
        /// SQL SERVER 2012
        /// </summary>
        SqlServer2012,
        /// <summary>
        /// SQL SERVER 2014
        /// </summary>
        SqlServer2014,
        /// <summary>
        /// SQL SERVER 2016
        /// </summary>
        SqlServer2016,
        /// <summary>
        /// SQL SERVER 2017
        /// </summary>
        SqlServer2017,
        /// <summary>
        /// SQL SERVER 2019
        /// </summary>
        SqlServer2019,
        /// <summary>
        /// SQL SERVER 2022
        /// </summary>
        SqlServer2022,
        /// <summary>
        /// SQL SERVER 2025
        /// </summary>
        SqlServer2025
    }

}
