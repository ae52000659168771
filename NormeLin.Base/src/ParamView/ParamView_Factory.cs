/*
 * Builds lists of ParamView_Table views over one shared parameter table, one view per company id.
 * Each public method loads the whole ParamEnum table once and fetches a Param_Table from
 * Param_Factory. It passes both to every view it creates, so all views in a list filter the same
 * rows and share the same enum data. The first view in every list uses company id 0 and a
 * resource-string label.
 */
using ValvoNia.Base;
using NormeLin.Base.Param;

using System;
using System.Collections.Generic;
using System.Data.Common;

namespace NormeLin.Base.ParamView;

public static class ParamView_Factory
{
    #region Methode public
    /// <summary>
    /// The list holds the id-0 view first, then one view per company the reader returns for the
    /// user, in reader order. With no companies it holds only the id-0 view. userSP is passed to
    /// both Param_Factory and the company query.
    /// </summary>
    public static List<ParamView_Table> GetByUsrId(int UsrId, int iModule, bool userSP = false)
    {
        Param.Param_Table paramTable = default;
        List<ParamView_Table> tbls = default;
        SP_DataTable ParamEnumDataTable = _getPamEnum();

        paramTable = Param_Factory.GetParamVisibleForUser(UsrId, iModule, userSP);
        tbls = new List<ParamView_Table>();
        tbls.Add(new ParamView_Table(0, _TSC.global.global.global.BradavanResMsg.GlobalCurrentConnection, paramTable, ParamEnumDataTable));
        // The using block closes the reader once every row is read, or when a conversion throws
        // part way.
        using (DbDataReader dr = Group_ForUsers.Group_ForUsers_Factory.drGetCpyIdCpyNamForUser(UsrId, userSP))
        {
            while (dr.Read())
            {
                int cpyId = Convert.ToInt32(dr["CPY_ID"]);
                string cpyNam = dr["CPY_NAM"].ToString();
                tbls.Add(new ParamView_Table(cpyId, cpyNam, paramTable, ParamEnumDataTable));
            }
        }
        return tbls;
    }

    /// <summary>
    /// Always returns exactly two views, id 0 then cpyId. If cpyId is 0, both views filter to the
    /// same rows.
    /// </summary>
    public static List<ParamView_Table> GetByCpyId(int cpyId, string cpyNam, int iModule)
    {
        SP_DataTable ParamEnumDataTable = _getPamEnum();
        Param_Table paramTable = Param_Factory.GetParamVisibleByCompany(cpyId, iModule);

        return new List<ParamView_Table>()
        {
            new ParamView_Table(0, _TSC.global.global.global.BradavanResMsg.GlobalDefaultValue, paramTable, ParamEnumDataTable),
            new ParamView_Table(cpyId, cpyNam, paramTable, ParamEnumDataTable)
        };
    }
    /// <summary>
    /// Same shape as GetByCpyId, but over the parameters Param_Factory returns as not visible for
    /// the company, and with no module argument.
    /// </summary>
    public static List<ParamView_Table> GetByCpyIdNotVisible(int cpyId, string cpyNam)
    {
        SP_DataTable ParamEnumDataTable = _getPamEnum();
        Param_Table paramTable = Param_Factory.GetParamNotVisibleByCompany(cpyId);

        return new List<ParamView_Table>()
        {
            new ParamView_Table(0, _TSC.global.global.global.BradavanResMsg.GlobalDefaultValue, paramTable, ParamEnumDataTable),
            new ParamView_Table(cpyId, cpyNam, paramTable, ParamEnumDataTable)
        };
    }
    #endregion
    #region Methode private Accesseur
    /// <summary>
    /// Runs an unfiltered SELECT of every ParamEnum column on the PlmMain connection and returns
    /// the table set through the ref argument. It is queried anew on each public call, not cached.
    /// </summary>
    private static SP_DataTable _getPamEnum()
    {
        SP_DataTable ParamEnumDataTable = null;
        string strSQLRun = "";

        strSQLRun += "SELECT";
        strSQLRun += System.Environment.NewLine;
        strSQLRun += " e.*";
        strSQLRun += System.Environment.NewLine;
        strSQLRun += "FROM ParamEnum e";
        strSQLRun += System.Environment.NewLine;


        DbCommand cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(strSQLRun);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, ref ParamEnumDataTable);

        return ParamEnumDataTable;
    }

    #endregion
}
