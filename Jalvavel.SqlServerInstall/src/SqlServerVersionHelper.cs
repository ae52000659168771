using System;

namespace Jalvavel.SqlServerInstall
{
    public static class SqlServerVersionHelper
    {
        /// <summary>
        /// Every edition value, oldest first.
        /// </summary>
        public static SqlServerVersion[] GetAllValues()
        {
            return (SqlServerVersion[])Enum.GetValues(typeof(SqlServerVersion));
        }
    }
}
