using System;
using Jalvavel.SqlServerInstall.SqlServerVersionItem;

namespace Jalvavel.SqlServerInstall
{
    public static class ItemFactory
    {
        /// <summary>
        /// Returns a new instance of the edition class of the given value.
        /// </summary>
        public static SqlServerVersionBase CreateVersion(SqlServerVersion version)
        {
            switch (version)
            {
                case SqlServerVersion.SQLServer2012: return new SqlServer2012();
                case SqlServerVersion.SQLServer2014: return new SqlServer2014();
                case SqlServerVersion.SQLServer2016: return new SqlServer2016();
                case SqlServerVersion.SQLServer2017: return new SqlServer2017();
                case SqlServerVersion.SQLServer2019: return new SqlServer2019();
                case SqlServerVersion.SQLServer2022: return new SqlServer2022();
                default: throw new ArgumentOutOfRangeException(nameof(version));
            }
        }
    }
}
