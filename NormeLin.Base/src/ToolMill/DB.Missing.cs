using System;

namespace NormeLin.Base
{
    /// <summary>
    /// The queries of the milling tool and supplier tool factories; their text did not come with the commit.
    /// </summary>
    internal static partial class DB
    {
        public static string QRY_TOOLMILL => throw new NotSupportedException("DB.QRY_TOOLMILL: its body did not come with the commit");

        public static string QRY_TOOLMILL_ALL => throw new NotSupportedException("DB.QRY_TOOLMILL_ALL: its body did not come with the commit");

        public static string QRY_TOOLMILL_FOR_SP => throw new NotSupportedException("DB.QRY_TOOLMILL_FOR_SP: its body did not come with the commit");

        public static string QRY_SUP_TOOL_DELETE_ALL => throw new NotSupportedException("DB.QRY_SUP_TOOL_DELETE_ALL: its body did not come with the commit");

        public static string CNT_SUPPLIER_TOOL => throw new NotSupportedException("DB.CNT_SUPPLIER_TOOL: its body did not come with the commit");
    }
}
