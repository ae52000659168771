using System;
using System.Collections.Generic;

namespace Jalvavel.Graphics.Solids
{
    // Members that the ElnoRa.Graphics work units (169: AssemblyPreviewWorkUnitSolid3D.ToolpathsSolidCall3D, PartPreviewWorkUnitSolid3D.AddLeadcuts)
    // read on a marking text solid and whose bodies did not come with the commit; no part holds another copy of them.
    public sealed partial class TextSolid
    {
        // The real marking solids of the text.
        public List<devDept.Eyeshot.Entities.Solid> SubSolids => throw new NotSupportedException("TextSolid.SubSolids: its body did not come with the commit");

        // The marking shells of the text on the given part solids.
        public List<devDept.Eyeshot.Entities.Solid> GetMarkingShell(List<devDept.Eyeshot.Entities.Solid> parts)
        {
            throw new NotSupportedException("TextSolid.GetMarkingShell: its body did not come with the commit");
        }
    }
}
