// Other-version column statics of WsPath_Row that 053's workflow base manager (FormWorkflowBaseManager.LoadAndCreateDependency)
// names in its table dependencies, written from that caller: no query of this tree gives these columns, so each throws.
using System;
using System.Data;

namespace NormeLin.Plm.WsPath
{
    public partial class WsPath_Row
    {
        public static DataColumn WS_PATH_GRP_IDColumn => throw new NotImplementedException("WsPath_Row.WS_PATH_GRP_IDColumn: another version's column; no query of this tree gives it");
        public static DataColumn WS_IFCOLUMN => throw new NotImplementedException("WsPath_Row.WS_IFCOLUMN: another version's column; no query of this tree gives it");
        public static DataColumn ORDER_COLUMN => throw new NotImplementedException("WsPath_Row.ORDER_COLUMN: another version's column; no query of this tree gives it");
        public static DataColumn WS_PATH_ID_NEXTColumn => throw new NotImplementedException("WsPath_Row.WS_PATH_ID_NEXTColumn: another version's column; no query of this tree gives it");
    }
}
