using System;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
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
    }
}
