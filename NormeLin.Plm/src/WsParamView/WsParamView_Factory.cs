/*
 * Builds the parameter view for one Ws row by loading its WSPARAM rows and three lookup tables,
 * then handing them with the row to WsParamView_Table.
 */
using NormeLin.Plm.WSPARAM;
using System;

using sd = NormeLin;

using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;


namespace NormeLin.Plm.WsParamView
{
    public static class WsParamView_Factory
    {
        public static WsParamView_Table GetByWsId(Ws_Row wsRow)
        {
            // Convert.ToInt32 throws if WS_ID cannot be converted or exceeds the Int32 range, so
            // nothing else loads.
            WSPARAM_Table wsParamTbl = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetByWsId(Convert.ToInt32(wsRow.WS_ID));

            sd.SP_DataTable wsParamListTbl = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetWsParamListTable();
            sd.SP_DataTable wsParamTypTbl = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetWsParamTypTable();
            sd.SP_DataTable wsParamEnum = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetWsParamEnum();
            return new WsParamView_Table(wsRow, wsParamTbl, wsParamListTbl, wsParamTypTbl, wsParamEnum);
        }
    }
}
