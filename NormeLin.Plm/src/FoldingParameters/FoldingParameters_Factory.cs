/*
 * Loads folding-parameter tables through ConnexionManager.PlmMain by record id, by company id or
 * in full, and writes an edited table back with Save. Every load replaces the shared static
 * adapter s_Da. Save passes that adapter to SaveTable, so it uses the adapter of the most recent
 * load, whichever table it is given.
 */
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.FoldingParameters
{
public static class FoldingParameters_Factory
{
    /// <summary>
    /// Null until a load has run; each Get method overwrites it, either through ref or by
    /// assignment.
    /// </summary>
    static DbDataAdapter s_Da;
 
    public static FoldingParameters_Table GetById(int UNF_ID)
    {
        FoldingParameters_Table tbl = new FoldingParameters_Table( ConnexionManager.PlmMain.GetSPById( lm.iwe(550111),
                                                                                                                    lm.iwe(550831),
                                                                                                                    UNF_ID,
                                                                                                                    ref s_Da));
        return tbl;
    }
    public static FoldingParameters_Table GetByCpyId(int cpyId)
    {
        string sql;
        DbCommand dbc;

        sql = lm.iwe(550707);
        sql += lm.iwe(550701);
        dbc = ConnexionManager.PlmMain.GetCommand(sql);
        ConnexionManager.PlmMain.AddParameter(dbc, lm.iwe(550741), DbType.Int32, cpyId);
        SP_DataTable dt = null;
        // dt is filled through ref, and the returned adapter replaces s_Da.
        s_Da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbc, ref dt);
        return new FoldingParameters_Table(dt);
    }
    public static FoldingParameters_Table GetAll()
    {
        FoldingParameters_Table tbl = new FoldingParameters_Table(ConnexionManager.PlmMain.GetSPAll( lm.iwe(550707),
                                                                                                     ref s_Da));
        return tbl;
    }
    public static void Save(FoldingParameters_Table tblUnf)
    {
        ConnexionManager.PlmMain.SaveTable(s_Da, tblUnf);
    }
}
}
