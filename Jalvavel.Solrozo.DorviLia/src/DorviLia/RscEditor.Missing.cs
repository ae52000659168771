using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.DorviLia
{
    // Members that RscEditorApplication declares abstract and that no piece of this application holds; they throw, as
    // nothing in the tree shows their work through the DorviLia loader (its RscEditor loader holds none of them).
    partial class RscEditor
    {
        public override void ReloadActiveTechno()
        {
            throw new NotSupportedException("RscEditor.ReloadActiveTechno: its body did not come with the commit");
        }

        public override object GetToolClass(GenericTool plmTool)
        {
            throw new NotSupportedException("RscEditor.GetToolClass: its body did not come with the commit");
        }

        public override Dictionary<string, List<string>> GetDprTools(SolrozoConstants.Common.GetDprToolMethod method, params string[] dprFilePaths)
        {
            throw new NotSupportedException("RscEditor.GetDprTools: its body did not come with the commit");
        }

        public override int GetTypePreTrou(object actTool, out double Diameter)
        {
            throw new NotSupportedException("RscEditor.GetTypePreTrou: its body did not come with the commit");
        }
    }
}
