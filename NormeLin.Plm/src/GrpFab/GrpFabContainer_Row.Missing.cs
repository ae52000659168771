// The fabrication-group container row of another version (in no part), written from its one caller, 053's workflow base
// manager (FormWorkflowBaseManager.LoadAndCreateDependency): only its key column, which no query of this tree gives, so it throws.
using System;
using System.Data;

namespace NormeLin.Plm.GrpFab
{
    public static class GrpFabContainer_Row
    {
        public static DataColumn GRPFAB_GRP_FAB_IDColumn => throw new NotImplementedException("GrpFabContainer_Row.GRPFAB_GRP_FAB_IDColumn: another version's column; no query of this tree gives it");
    }
}
