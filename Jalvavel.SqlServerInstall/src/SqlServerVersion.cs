namespace Jalvavel.SqlServerInstall
{
    /// <summary>
    /// The SQL Server editions the wizard can install.
    /// </summary>
    public enum SqlServerVersion
    {
        SQLServer2012,
        SQLServer2014,
        SQLServer2016,
        SQLServer2017,
        SQLServer2019,
        SQLServer2022
    }
}
