using System;

namespace NormeLin.Plm.Fabjob
{
    // The SQL texts the Fabjob part, tooling and nesting queries start from; their texts did not come with the commit.
    internal static class FabjobSqlString
    {
        public static string FABJOB_NESTING_S => throw new NotSupportedException("FabjobSqlString.FABJOB_NESTING_S: its body did not come with the commit");
        public static string FABJOB_PARTS_S => throw new NotSupportedException("FabjobSqlString.FABJOB_PARTS_S: its body did not come with the commit");
        public static string FLAT_NESTING_SQL => throw new NotSupportedException("FabjobSqlString.FLAT_NESTING_SQL: its body did not come with the commit");
        public static string NESTING_SQL_S => throw new NotSupportedException("FabjobSqlString.NESTING_SQL_S: its body did not come with the commit");
        public static string TOOLING_PER_PART_SQL_S => throw new NotSupportedException("FabjobSqlString.TOOLING_PER_PART_SQL_S: its body did not come with the commit");
    }
}
