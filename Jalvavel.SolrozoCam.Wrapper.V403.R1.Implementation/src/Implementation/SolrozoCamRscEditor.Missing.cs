using System;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// The part tool names that the wrapper interface (of a later version) asks the resource editor for; no version's
    /// resource editor holds this routine and nothing shows its work, so it throws.
    /// </summary>
    public partial class SolrozoCamRscEditor
    {
        public Dictionary<string, List<string>> GetPartListTools(string[] partGuidList)
        {
            throw new NotImplementedException("SolrozoCamRscEditor.GetPartListTools: no version of the wrapper holds this routine.");
        }

        // The nesting stage tables the 4.0.3 nesting manager reads its nestings from (chosen names).
        public const string sRSC_NESTINGAGD_CAM2NC = "_NESTING_CAM2NC";
        public const string sRSC_NESTINGAGD_ARCCAM = "_NESTING_ARCCAM";
        public const string sRSC_NESTINGAGD_ARCNEST = "_NESTING_ARCNEST";
        public const string sRSC_NESTINGAGD_ARCNC40 = "_NESTING_ARCNC40";
        public const string sRSC_NESTINGAGD_ARCCUT = "_NESTING_ARCCUT";
        public const string sRSC_NESTINGAGD_ARCSHOT = "_NESTING_ARCSHOT";

        /// <summary>
        /// The records of a nesting stage table, which the 4.0.3 nesting manager asks the resource editor for with no context.
        /// Nothing shows how the editor reaches the engine's records without one: it throws.
        /// </summary>
        public static List<Wpm.Implement.Manager.IEntity> FindNestingAspIDs(string agdName)
        {
            throw new NotSupportedException("SolrozoCamRscEditor.FindNestingAspIDs: the 4.0.3 resource editor's lookup did not come with the commit.");
        }
    }
}
