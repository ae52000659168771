// The name column of another version that the production plan's manager (FormProductionPlanManager) selects in the
// project grid, written from that caller; no piece shows which column it is, so the name throws.
using System;

namespace Jalvavel.Forms.Plm.Plan
{
    internal static class SP_ControlName
    {
        public static string Name => throw new NotImplementedException("SP_ControlName.Name: another version's column name; no piece shows which column of the project grid it is");
    }
}
