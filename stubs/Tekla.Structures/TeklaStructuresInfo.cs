// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;

namespace Tekla.Structures
{

    public class TeklaStructuresInfo
    {
        /// <summary>The release of the running host: the stand-in is no particular release, so it reports none ("").</summary>
        public static string GetCurrentProgramVersion()
        {
            return string.Empty;
        }
    }
}
