using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V36
{
    // Members that RscEditorApplication declares abstract and that no piece of this version holds; they throw, as
    // nothing in the tree shows their work over this version's resource library (only the SolrozoCam wrappers hold
    // them, over another API).
    internal partial class RscEditor
    {
        public override GenericToolList GetToolList(params ToolType[] toolTypes)
        {
            throw new NotSupportedException("RscEditor.GetToolList: its body did not come with the commit");
        }

        public override GenericTechnoParamsList GetTechnoParametersList()
        {
            throw new NotSupportedException("RscEditor.GetTechnoParametersList: its body did not come with the commit");
        }

        public override TechnoStyleList GetTechnoStyleList()
        {
            throw new NotSupportedException("RscEditor.GetTechnoStyleList: its body did not come with the commit");
        }

        public override Dictionary<string, List<string>> GetDprTools(SolrozoConstants.Common.GetDprToolMethod method, params string[] dprFilePaths)
        {
            throw new NotSupportedException("RscEditor.GetDprTools: its body did not come with the commit");
        }

        public override Dictionary<string, List<RemoteTool>> GetDprToolsCount(params string[] partGuidList)
        {
            throw new NotSupportedException("RscEditor.GetDprToolsCount: its body did not come with the commit");
        }

        public override TrapDoor GetEvacuationTrapDoor()
        {
            throw new NotSupportedException("RscEditor.GetEvacuationTrapDoor: its body did not come with the commit");
        }
    }
}
