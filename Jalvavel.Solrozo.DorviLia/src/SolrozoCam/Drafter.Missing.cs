using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.SolrozoCam
{
    // A member that DrafterApplication declares abstract and that no piece of this application holds; it throws, as
    // nothing in the tree shows its work through the SolrozoCam loader.
    partial class Drafter
    {
        public override void ConvertIniToDpr(string[] iniFilePaths, string dprOutputPath, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater = null, GenericToolList toolList = null)
        {
            throw new NotSupportedException("Drafter.ConvertIniToDpr: its body did not come with the commit");
        }
    }
}
