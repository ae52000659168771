/*
 * Four static queries on the partial factory class each build a SQL text, pass it to
 * ConnexionManager.PlmMain.GetSPTableEtDataAdapter, and return the SP_DataTable that call fills
 * through its ref argument. The first two put their filter values straight into the SQL text. The
 * other two build a command with GetCommand and send the detail ids as a list parameter, added
 * under the name NedIdListTable, along with typed parameters. They share only static settings from
 * Param and names from QueryManager. No method depends on another having run first. Three of the
 * four tables get a primary key after loading, so their rows can be looked up by id.
 */
using Newtonsoft.Json;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Cn;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory
    {
        #region Get Nestdet
        /// <summary>
        /// Returns the Nestdet_VentilationView rows of one piece, narrowed by each id on nestdetRow
        /// that holds a value. For example, with PCE_ID 12, mefId 0, DWG_ID 5, ASS_ID DBNull and
        /// Param.bPhase false, the text becomes WHERE PCE_ID = 12 AND DWG_ID = 5 ORDER BY NED_ID.
        /// </summary>
        public static DataTable GetVentilationNestdet(int mefId, Nestdet_Row nestdetRow)
        {
            string qry = string.Empty;
            SP_DataTable rslt = null;

            qry += @"SELECT    Nestdet_VentilationView.*
                    FROM        Nestdet_VentilationView 
";
            // PCE_ID is the one filter that is always written, so the WHERE clause always exists
            // and every later condition can safely begin with AND.
            qry += "WHERE       Nestdet_VentilationView.PCE_ID              = " + nestdetRow.PCE_ID.ToString() + Environment.NewLine;
            // A mefId of zero or below means no MEF_ID filter, so rows of every MEF_ID for the
            // piece come back.
            if (mefId > 0)
            {
                qry += "AND         Nestdet_VentilationView.MEF_ID              = " + mefId.ToString() + Environment.NewLine;
            }
            // A column holding DBNull.Value adds no condition; any other value is turned into text
            // with ToString and compared with equality.
            if (nestdetRow.DWG_ID != DBNull.Value) qry += "AND         Nestdet_VentilationView.DWG_ID              = " + nestdetRow.DWG_ID.ToString() + Environment.NewLine;
            if (nestdetRow.ASS_ID != DBNull.Value) qry += "AND         Nestdet_VentilationView.ASS_ID              = " + nestdetRow.ASS_ID.ToString() + Environment.NewLine;
            // FAS_ID and JOB_ID narrow the result only when Param.bPhase is true; otherwise their
            // values on nestdetRow are ignored even when set.
            if (Param.bPhase == true)
            {
                if (nestdetRow.FAS_ID != DBNull.Value) qry += "AND       Nestdet_VentilationView.FAS_ID              = " + nestdetRow.FAS_ID.ToString() + Environment.NewLine;
                if (nestdetRow.JOB_ID != DBNull.Value) qry += "AND       Nestdet_VentilationView.JOB_ID              = " + nestdetRow.JOB_ID.ToString() + Environment.NewLine;
            }
            // Sorting by NED_ID gives callers the rows in detail id order.
            qry += "ORDER BY      Nestdet_VentilationView.NED_ID " + Environment.NewLine;
            // rslt is filled through the ref argument; the return value of the call is kept in dataAdapter
            // and not checked here.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(qry, ref rslt);
            // Unlike the other three methods, no primary key is set on this table, so Rows.Find
            // cannot be used on it.
            return rslt;
        }

        /// <summary>
        /// Loads the item rows of one nesting from Nestdet, with their ids, material, item number
        /// and quantity, and keys the table by NESDET_ID.
        /// </summary>
        public static DataTable GetNestDetStatForDalsanixNestingExport(int nesId)
        {
            // The guard runs before any SQL is built, so a nesId of zero or below never reaches
            // the database.
            if (nesId <= 0) { throw new ArgumentOutOfRangeException("GetNestDetStatForDalsanixNestingExport , [NES_ID] <= 0"); }
            string qry = string.Empty;
            qry += "SELECT" + Environment.NewLine;
            qry += "[Nestdet].NESDET_ID," + Environment.NewLine;
            qry += "[Nestdet].NES_ID," + Environment.NewLine;
            qry += "[Nestdet].JOB_ID," + Environment.NewLine;
            qry += "[Nestdet].FAS_ID," + Environment.NewLine;
            qry += "[Nestdet].DWG_ID," + Environment.NewLine;
            qry += "[Nestdet].ASS_ID," + Environment.NewLine;
            qry += "[Nestdet].PCE_ID," + Environment.NewLine;
            qry += "[Nestdet].MAT_ID," + Environment.NewLine;
            qry += "[Nestdet].ITM_NUM," + Environment.NewLine;
            qry += "[Nestdet].ITM_QTY" + Environment.NewLine;
            qry += "FROM" + Environment.NewLine;
            qry += "[Nestdet]" + Environment.NewLine;
            // nesId goes straight into the text; the guard above ensures it is a positive integer.
            qry += "WHERE[Nestdet].NES_ID= " + nesId.ToString() + Environment.NewLine;
            SP_DataTable rslt = null;
            // The return value of the call is dropped here; only the table filled through the ref
            // argument is used.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(qry, ref rslt);
            // Setting the key makes Rows.Find(nesdetId) work and makes the table reject any later
            // row with the same NESDET_ID. If the loaded rows already held a duplicate NESDET_ID,
            // this assignment would throw.
            rslt.PrimaryKey = new DataColumn[] { rslt.Columns["NESDET_ID"] };
            return rslt;
        }

        /// <summary>
        /// For a set of detail ids, returns their cut and pattern rows whose edge gap passes the
        /// tolerance checks, reduced to one row per NED_ID and keyed by it. A null set throws, but
        /// any failure inside the try returns null instead of a table.
        /// </summary>
        public static DataTable GetNestDetStandartEdgeGap(HashSet<int> nedIdList)
        {
            // This check sits outside the try, so the exception reaches the caller and is not
            // turned into null by the catch below.
            if (nedIdList == null) { throw new ArgumentNullException("nedIdList void "); }
            try
            {
                SP_DataTable rslt = null;

                string commandText = string.Empty;
                // The leading semicolon ends any statement that precedes the text, because T-SQL
                // requires the statement before a WITH clause to be terminated.
                commandText += ";WITH ";
                commandText += Environment.NewLine;
                commandText += "stdedgedetecte(";
                commandText += Environment.NewLine;
                commandText += "    [NED_ID]";
                commandText += Environment.NewLine;
                commandText += "   ,[PCE_ID]";
                commandText += Environment.NewLine;
                commandText += "   ,[FPC_ID]";
                commandText += Environment.NewLine;
                commandText += "   ,[PATT_ID]";
                commandText += Environment.NewLine;
                commandText += "   ,[WST_ID]";
                commandText += Environment.NewLine;
                commandText += "   ,[TKR_ID]";
                commandText += Environment.NewLine;
                commandText += "   ,[NEDFPC_X_BAS_LIM]";
                commandText += Environment.NewLine;
                commandText += "   ,[NEDFPC_X_ORG]";
                commandText += Environment.NewLine;
                commandText += "   ,[nedx_max]";
                commandText += Environment.NewLine;
                commandText += "   ,[fpc_x_bas_lim]";
                commandText += Environment.NewLine;
                commandText += "   ,[fpc_x_org]";
                commandText += Environment.NewLine;
                commandText += ")";
                commandText += Environment.NewLine;
                commandText += "as";
                commandText += Environment.NewLine;
                commandText += "(";
                commandText += Environment.NewLine;
                // The CTE joins Nestdet to NestdetToFpcPatt, NestdetToFp and Fp, so a detail
                // produces one row per matching pattern and Fp pairing.
                commandText += "select [Nestdet].NED_ID,";
                commandText += Environment.NewLine;
                commandText += "		   [Nestdet].PCE_ID,";
                commandText += Environment.NewLine;
                commandText += "		   [NestdetToFpcPatt].FPC_ID,";
                commandText += Environment.NewLine;
                commandText += "		   [NestdetToFpcPatt].PATT_ID,";
                commandText += Environment.NewLine;
                commandText += "		   [NestdetToFpcPatt].WST_ID,";
                commandText += Environment.NewLine;
                commandText += "		   [NestdetToFpcPatt].TKR_ID,";
                commandText += Environment.NewLine;
                commandText += "		   [NestdetToFpcPatt].[NEDFPC_X_BAS_LIM],";
                commandText += Environment.NewLine;
                commandText += "		   [NestdetToFpcPatt].[NEDFPC_X_ORG],";
                commandText += Environment.NewLine;
                // The windowed MAX and MIN keep every joined row while adding group values.
                // nedx_max is the largest uas_x over the whole detail, while fpc_x_bas_lim and
                // fpc_x_org span all rows that share the same nest, FPC_ID and TKR_ID.
                commandText += "           max(uas_x) over(partition by [Nestdet].[NED_ID]) as nedx_max,";
                commandText += Environment.NewLine;
                commandText += "           min(BAS_TOP_RIGHT_X) over(partition by [NestdetToFp].[NEST_ID],[NestdetToFpcPatt].FPC_ID,[NestdetToFpcPatt].TKR_ID) as fpc_x_bas_lim,";
                commandText += Environment.NewLine;
                commandText += "           max([Fp].SRC_X_MAX_ABS) over(partition by [NestdetToFp].[NEST_ID],[NestdetToFpcPatt].FPC_ID,[NestdetToFpcPatt].TKR_ID) as fpc_x_org ";
                commandText += Environment.NewLine;
                commandText += Environment.NewLine;
                commandText += "from [Nestdet]";
                commandText += Environment.NewLine;
                commandText += "join [NestdetToFpcPatt] ON [Nestdet].NED_ID=[NestdetToFpcPatt].NED_ID";
                commandText += Environment.NewLine;
                commandText += "join [NestdetToFp] ON [NestdetToFp].NEDFPC_ID=[NestdetToFpcPatt].NEDFPC_ID";
                commandText += Environment.NewLine;
                commandText += "inner join [Fp] on [Fp].FP_ID=[NestdetToFp].FP_ID";
                commandText += Environment.NewLine;
                // The ids come from the list parameter added below, not from the text, so the SQL
                // stays the same however many ids are passed.
                commandText += "WHERE [Nestdet].NED_ID IN (" + Param.SqlFilterInValueConvention + QueryManager.NedIdListTableName + ") " + Environment.NewLine;
                commandText += Environment.NewLine;
                commandText += "	    ";
                commandText += Environment.NewLine;
                // Rows without both an origin and a base limit are dropped inside the CTE, so the
                // gap columns computed later are never NULL.
                commandText += "and [NestdetToFpcPatt].[NEDFPC_X_ORG]	is not null 		 ";
                commandText += Environment.NewLine;
                commandText += "and [NestdetToFpcPatt].[NEDFPC_X_BAS_LIM]	is not null 	";
                commandText += Environment.NewLine;
                commandText += "--and [NestdetToFpcPatt].[NEDFPC_X_BAS_LIM]< [NestdetToFpcPatt].[FPC_X_BAS_LIM]";
                commandText += Environment.NewLine;
                commandText += "--and [NestdetToFpcPatt].[NEDFPC_X_ORG]	<> [NestdetToFpcPatt].[FPC_X_ORG]  	 --genre cutout";
                commandText += Environment.NewLine;
                commandText += "--and [NestdetToFpcPatt].[NEDFPC_X_BAS_LIM]- [NestdetToFpcPatt].[NEDFPC_X_ORG]>0";
                commandText += Environment.NewLine;
                commandText += ")";
                commandText += Environment.NewLine;
                commandText += "select";
                commandText += Environment.NewLine;
                commandText += "[NED_ID],";
                commandText += Environment.NewLine;
                commandText += "[PCE_ID],";
                commandText += Environment.NewLine;
                commandText += "FPC_ID,";
                commandText += Environment.NewLine;
                commandText += "PATT_ID,";
                commandText += Environment.NewLine;
                commandText += "WST_ID,";
                commandText += Environment.NewLine;
                commandText += "TKR_ID,";
                commandText += Environment.NewLine;
                commandText += "[NEDFPC_X_BAS_LIM],";
                commandText += Environment.NewLine;
                commandText += "[NEDFPC_X_ORG],";
                commandText += Environment.NewLine;
                // DISTANCE rounds the difference, while STD_EDGING rounds each value first, so the
                // two can differ. For decimal values 10.00005 and 2.00004, DISTANCE is 8.0000 and
                // STD_EDGING is 10.0001 - 2.0000 = 8.0001.
                commandText += "Round([NEDFPC_X_BAS_LIM] - [NEDFPC_X_ORG],4) as DISTANCE,";
                commandText += Environment.NewLine;
                commandText += "Round([NEDFPC_X_BAS_LIM], 4) - Round([NEDFPC_X_ORG],4) as STD_EDGING";
                commandText += Environment.NewLine;
                commandText += "from stdedgedetecte";
                commandText += Environment.NewLine;
                // The table function takes its arguments by position. The keyword default passes
                // the function's declared default, and null leaves the optional filters unset. The
                // inner join drops CTE rows whose NED_ID it does not return.
                commandText += "join [dbo].tubedec(";
                commandText += Environment.NewLine;
                // Each SQL -- comment is followed by Environment.NewLine, which ends the comment
                // there; without it, the next argument or clause would be commented out too.
                commandText += "	default -- NEST_ID int,		-- Id du nesting";
                commandText += Environment.NewLine;
                commandText += "	,null -- DWG_ID int		-- Id du dessin";
                commandText += Environment.NewLine;
                commandText += "	,null -- ASS_ID int		-- Id de l'assemblage";
                commandText += Environment.NewLine;
                commandText += "	,null -- BAR_ID_MIN int -- Si valorisé, filtre les tubes avec un numéro de barre >= à cette valeur";
                commandText += Environment.NewLine;
                commandText += "	,null --, @BAR_ID_MAX int = NULL -- Si valorisé, filtre les tubes avec un numéro de barre <= à cette valeur";
                commandText += Environment.NewLine;
                commandText += "	,null -- CRO_ID int = NULL	-- Si valorisé, filtre les tubes avec cette qualité matière";
                commandText += Environment.NewLine;
                commandText += "	,null -- MAX_B01_TYP int = NULL -- Si valorisé, filtre les tubes avec un champ B01_TYP <= à cette valeur. TODO: mettre une constante ou enum pour -1 qui est la convention actuelle.";
                commandText += Environment.NewLine;
                commandText += "	,-1 -- , @MAX_B01_TYP int = NULL -- Si valorisé, filtre les tubes avec un champ B01_TYP <= à cette valeur. TODO: mettre une constante ou enum pour -1 qui est la convention actuelle.";
                commandText += Environment.NewLine;
                commandText += "	,1 -- @RETURN_BRANCHES bit = 0 -- branches are not returned by default";
                commandText += Environment.NewLine;
                commandText += "	) as [Fp]";
                commandText += Environment.NewLine;
                commandText += "on [Fp].NED_ID=[stdedgedetecte].NED_ID";
                commandText += Environment.NewLine;
                // A row is kept only when all three checks pass. For example, with a tolerance of
                // 0.5, nedx_max 100.2 and fpc_x_org 100.0 give 0.2 <= 0.5; fpc_x_bas_lim 95 gives
                // a group gap of 5 > 0.1; and a row's own gap of 3 is at least 0.5.
                commandText += "	  WHERE abs( nedx_max -fpc_x_org)<=@AFT_TOLERANCE and abs( fpc_x_bas_lim -fpc_x_org)>0.1";
                commandText += Environment.NewLine;
                commandText += "";
                commandText += Environment.NewLine;
                commandText += "		 and abs( NEDFPC_X_BAS_LIM -NEDFPC_X_ORG)>=@AFT_TOLERANCE";
                commandText += Environment.NewLine;
                var comTing = ConnexionManager.PlmMain.GetCommand(commandText);

                // CommandTimeout is measured in seconds, so this query may run for up to 500
                // seconds before timing out.
                comTing.CommandTimeout = 500;
                // The HashSet is copied into an array for the list parameter. Its order does not
                // matter because the ids are used only in an IN filter.
                ConnexionManager.PlmMain.AddIntListParameter(comTing, "NedIdListTable", new List<int>(nedIdList).ToArray());

                // le parametre a le même nom que la tol sur l epaisseur. parmi les optionsAvant plusieurs feature mesurent de la tolerance
                ConnexionManager.PlmMain.AddParameter(comTing, QueryManager.ParamToleranceBeforeThickness, DbType.Double, Param.ProfileThicknessTolerance);
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(comTing, ref rslt);
                // NED_ID is made the key. A detail that matches through more than one cut or
                // pattern row keeps only its first row, so callers can find it by NED_ID.
                foreach (DataRow duplicate in rslt.Rows.Cast<DataRow>().GroupBy(r => r["NED_ID"]).SelectMany(g => g.Skip(1)).ToList())
                    rslt.Rows.Remove(duplicate);
                rslt.PrimaryKey = new DataColumn[] { rslt.Columns["NED_ID"] };
                return rslt;
            }
            catch (Exception)
            {
                // Any exception, whether from the connection, the SQL, a timeout or the dedup and
                // key steps, is discarded here, so callers must handle a null result.
                return null;
            }
        }

        /// <summary>
        /// Loads the errors recorded against the given detail ids, joined with their S_ERR
        /// definitions, and keys the table by NEDERR_ID. It also adds the passed material and work
        /// station ids as columns, flags profile tolerance errors, and hides tube-only errors
        /// unless the passed work station is a tube. This method has no catch, so failures reach
        /// the caller.
        /// </summary>
        public static DataTable GetNestdetErrors(int[] nedIdList, int? newWsId = null, int? newMatId = null)
        {

            if (nedIdList == null) { throw new System.ArgumentNullException("nedIdList void"); }
            string commandText = "";
            commandText += ";WITH CTE1 (" + Environment.NewLine;
            commandText += "    [NEDERR_ID]" + Environment.NewLine;
            commandText += "   ,[NED_ID_OWNER]" + Environment.NewLine;
            commandText += "   ,[S_ERR_ID]" + Environment.NewLine;
            commandText += "   ,[NEDERR_INTVAL1]" + Environment.NewLine;
            commandText += "   ,[NEDERR_INTVAL2]" + Environment.NewLine;
            commandText += "   ,[NEDERR_INTVAL3]" + Environment.NewLine;
            commandText += "   ,[NEDERR_INTVAL4]" + Environment.NewLine;
            commandText += "   ,[NEDERR_FLTVAL1]" + Environment.NewLine;
            commandText += "   ,[NEDERR_FLTVAL2]" + Environment.NewLine;
            commandText += "   ,[NEDERR_FLTVAL3]" + Environment.NewLine;
            commandText += "   ,[NEDERR_FLTVAL4]" + Environment.NewLine;
            commandText += "   ,[NEDERR_TXTVAL1]" + Environment.NewLine;
            commandText += "   ,[NEDERR_TXTVAL2]" + Environment.NewLine;
            commandText += "   ,[NEDERR_TXTVAL3]" + Environment.NewLine;
            commandText += "   ,[NEDERR_TXTVAL4]" + Environment.NewLine;
            commandText += "   ,[S_ERR_TITLE]" + Environment.NewLine;
            commandText += "   ,[S_ERR_SEVERITY]" + Environment.NewLine;
            commandText += ") as(" + Environment.NewLine;
            commandText += "    SELECT[NestdetError].[NEDERR_ID]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[NED_ID_OWNER]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[S_ERR_ID]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[NEDERR_INTVAL1]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[NEDERR_INTVAL2]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[NEDERR_INTVAL3]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[NEDERR_INTVAL4]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[NEDERR_FLTVAL1]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[NEDERR_FLTVAL2]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[NEDERR_FLTVAL3]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[NEDERR_FLTVAL4]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[NEDERR_TXTVAL1]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[NEDERR_TXTVAL2]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[NEDERR_TXTVAL3]" + Environment.NewLine;
            commandText += "        ,[NestdetError].[NEDERR_TXTVAL4]" + Environment.NewLine;
            commandText += "        ,[S_ERR].[S_ERR_TITLE]" + Environment.NewLine;
            commandText += "        ,[S_ERR].[S_ERR_SEVERITY]" + Environment.NewLine;
            commandText += "   FROM   [NestdetError]" + Environment.NewLine;
            commandText += "        JOIN [S_ERR] ON [NestdetError].[S_ERR_ID] = [S_ERR].[S_ERR_ID]" + Environment.NewLine;
            commandText += " WHERE [NestdetError].NED_ID_OWNER in (" + Param.SqlFilterInValueConvention + QueryManager.NedIdListTableName + ")" + Environment.NewLine;
            commandText += ")" + Environment.NewLine;
            commandText += "SELECT" + Environment.NewLine;
            // @NEW_MAT_ID and @NEW_WST_ID are repeated as constant columns on every row, so each
            // row carries the ids the caller passed rather than values stored in the database.
            commandText += "     CTE1.[NEDERR_ID],CTE1.[NED_ID_OWNER] ,@NEW_MAT_ID AS[MAT_ID] ,@NEW_WST_ID AS [WST_ID]  ,CTE1.[S_ERR_ID]  " + Environment.NewLine;
            commandText += "    ,CTE1.NEDERR_INTVAL1 ,CTE1.NEDERR_INTVAL2  ,CTE1.NEDERR_INTVAL3 ,CTE1.NEDERR_INTVAL4 ,CTE1.NEDERR_FLTVAL1 ,CTE1.NEDERR_FLTVAL2 " + Environment.NewLine;
            commandText += "    ,CTE1.NEDERR_FLTVAL3 ,CTE1.NEDERR_FLTVAL4 ,CTE1.NEDERR_TXTVAL1 ,CTE1.NEDERR_TXTVAL2 ,CTE1.NEDERR_TXTVAL3 ,CTE1.NEDERR_TXTVAL4" + Environment.NewLine;
            // EDGE_ERROR is computed per row: with @PROFILE_TOL bound to 1 below, an error with
            // S_ERR_ID 1 gets 1 and one with S_ERR_ID 2 gets 0.
            commandText += "    , CTE1.S_ERR_SEVERITY , S_ERR.S_ERR_SEVERITY_NAME , CTE1.S_ERR_TITLE, S_ERR.S_ERR_INFO, CASE WHEN CTE1.S_ERR_ID = @PROFILE_TOL THEN 1 ELSE 0 END AS EDGE_ERROR" + Environment.NewLine;
            commandText += " FROM CTE1" + Environment.NewLine;
            // S_ERR is joined again to read S_ERR_SEVERITY_NAME and S_ERR_INFO, which the CTE does
            // not carry.
            commandText += " JOIN [S_ERR] ON S_ERR.S_ERR_ID = CTE1.S_ERR_ID" + Environment.NewLine;
            // Put a condition not to display "Tube markers longer than original" for non-tube material
            commandText += " LEFT OUTER JOIN [WST] on WST.WST_ID = @NEW_WST_ID" + Environment.NewLine;
            // Errors not marked as tube errors are always kept. Tube errors are kept only when the
            // WST row for @NEW_WST_ID has WST_IS_TUBE = 1. With newWsId null, the left join finds
            // no row, WST_IS_TUBE is NULL, and only non-tube errors remain.
            commandText += " WHERE ( (S_ERR.S_ERR_IS_TUBE = 0)OR (WST.WST_IS_TUBE = 1) )" + Environment.NewLine;
            var RetrieveNestdetErrors_adapter = ConnexionManager.PlmMain.GetCommand(commandText);
            RetrieveNestdetErrors_adapter.CommandTimeout = 500;
            ConnexionManager.PlmMain.AddIntListParameter(RetrieveNestdetErrors_adapter, "NedIdListTable", nedIdList);
            // The cast to object gives both sides of ?? a common type; a missing id becomes
            // DBNull.Value, so the parameter is sent as SQL NULL.
            ConnexionManager.PlmMain.AddParameter(RetrieveNestdetErrors_adapter, "@NEW_MAT_ID", DbType.Int32, newMatId ?? (object)DBNull.Value);
            ConnexionManager.PlmMain.AddParameter(RetrieveNestdetErrors_adapter, "@NEW_WST_ID", DbType.Int32, newWsId ?? (object)DBNull.Value);
            // PROFILE TOL
            ConnexionManager.PlmMain.AddParameter(RetrieveNestdetErrors_adapter, "@PROFILE_TOL", DbType.Int32, 1);
            // ANGLE TOL
            ConnexionManager.PlmMain.AddParameter(RetrieveNestdetErrors_adapter, "@ANGLE_TOL", DbType.Int32, 2);
            // OTHER
            ConnexionManager.PlmMain.AddParameter(RetrieveNestdetErrors_adapter, "@OTHER_ERR", DbType.Int32, 0);
            ConnexionManager.PlmMain.AddParameter(RetrieveNestdetErrors_adapter, QueryManager.ParamToleranceBeforeThickness, DbType.Double, Param.ProfileThicknessTolerance);

            SP_DataTable dtb = null;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(RetrieveNestdetErrors_adapter, ref dtb, true ,false);
            // Keying by NEDERR_ID lets callers find an error with Rows.Find. The assignment throws
            // if the result holds the same NEDERR_ID twice.
            dtb.PrimaryKey = new DataColumn[] { dtb.Columns["NEDERR_ID"] };
            return dtb;
        }

        #endregion Get Nestdet
    }
}
