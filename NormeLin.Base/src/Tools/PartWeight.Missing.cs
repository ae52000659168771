using System;
using ValvoNia.Base.Enums;

namespace NormeLin.Base.Tools
{
    // Forms of DbField of another version that NormeLin.Plm calls (Drawing_Factory: a module id by machining;
    // KeyAss_Factory: a weight condition and a table alias); nothing in the tree shows their bodies.
    public static partial class PartWeight
    {
        public static string DbField(Usinage usinage)
        {
            throw new NotSupportedException("PartWeight.DbField(Usinage): its body did not come with the commit");
        }

        public static string DbField(string condition, string tableAlias)
        {
            throw new NotSupportedException("PartWeight.DbField(string, string): its body did not come with the commit");
        }
    }
}
