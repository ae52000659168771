using System;
using System.Runtime.CompilerServices;

namespace Jalvavel.Solrozo.V36
{
    // What Agi.TransferNesting's lambda classes read and the call-site caches they keep, which came without their
    // declarations: the exporter and format key a stock plate is matched to a format by, and the call sites created on
    // first use (as CallSiteCache..CallSiteCache3 beside them hold theirs).
    internal partial class AgiExporter
    {
        private sealed partial class FormatKeyHolder
        {
            public AgiExporter Importer;

            public string formatKey;
        }

        private static class CallSiteCache4
        {
            public static CallSite<Func<CallSite, object, bool>> IsFormatEnabled;

            public static CallSite<Func<CallSite, string, object, object>> FormatWithPrefix;

            public static CallSite<Func<CallSite, object, object>> GetFormatDetail;

            public static CallSite<Func<CallSite, object, string, object>> SetFormatAlias;

            public static CallSite<Func<CallSite, object, object>> GetFormatAlias;
        }

        private static class ap
        {
            public static CallSite<Func<CallSite, object, bool>> oq;

            public static CallSite<Func<CallSite, string, object, object>> op;

            public static CallSite<Func<CallSite, object, object>> oo;
        }
    }
}
