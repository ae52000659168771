// DBSQLObravex is in no part: Function_Form reads the columns of a menu row through it. The commit does not give the
// column names (the ribbon screens that fill these rows name them through hidden strings), so each one throws.
using System;

namespace ElnoRa
{
    internal static class DBSQLObravex
    {
        private static string Unknown(string name)
        {
            throw new NotImplementedException("DBSQLObravex." + name + ": the menu column name did not come with the commit.");
        }

        public static string constcId => Unknown(nameof(constcId));
        public static string constcTXT_NAME_FUNCTION => Unknown(nameof(constcTXT_NAME_FUNCTION));
        public static string constcTXT_TYPE_FUNCTION => Unknown(nameof(constcTXT_TYPE_FUNCTION));
        public static string constcBIT_BY_COMPANY => Unknown(nameof(constcBIT_BY_COMPANY));
        public static string constcBIT_CREATION => Unknown(nameof(constcBIT_CREATION));
        public static string constcBIT_MODIFICATION => Unknown(nameof(constcBIT_MODIFICATION));
        public static string constcBIT_DELETE => Unknown(nameof(constcBIT_DELETE));
        public static string constcTEXT_FEATURE => Unknown(nameof(constcTEXT_FEATURE));
    }
}
