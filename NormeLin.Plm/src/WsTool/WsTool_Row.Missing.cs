// Other-version column statics of WsTool_Row that 053's workflow base manager (FormWorkflowBaseManager.LoadAndCreateDependency)
// names in its table dependencies, written from that caller: no query of this tree gives these columns, so each throws.
using System;
using System.Data;

namespace NormeLin.Plm.WsTool
{
    public partial class WsTool_Row
    {
        public static DataColumn WS_PATH_IDColumn => throw new NotImplementedException("WsTool_Row.WS_PATH_IDColumn: another version's column; no query of this tree gives it");
        public static DataColumn NAME_WS_TLColumn => throw new NotImplementedException("WsTool_Row.NAME_WS_TLColumn: another version's column; no query of this tree gives it");
    }
}
