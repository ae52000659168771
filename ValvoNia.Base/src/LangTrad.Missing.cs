// The text table ValvoNia.Base.LangTrad (in no part), written from its caller, 053's bundle-tracking screen (FormBundleTrackingManager): no piece gives its texts, each read throws.
using System;

namespace ValvoNia.Base
{
    public static class LangTrad
    {
        /// <summary>The format of the "results found" state message (a count and what is counted).</summary>
        public static string ResultFound5 => throw new NotSupportedException("ValvoNia.Base.LangTrad: no piece gives its texts");
    }
}
