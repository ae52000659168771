/*
 * Builds and runs a read-only SQL query that lists, for the current company, which macros are
 * linked to which workstations, giving profile code, workstation name, a macro type label and
 * macro name. Both public methods route into one private builder. It appends optional conditions
 * for material type, workstation and profile code, then binds only the parameters whose conditions
 * it appended. Rows come back as a SP_DataTable ordered by profile code, workstation and material
 * type.
 */
using System;
using System.Data;
using NormeLin.Plm;
using System.Data.Common;
using ValvoNia.Cad;

namespace NormeLin.Plm.WsMacro
{
    /// <summary>
    /// Représente une vue macro type/ation type/ws groupé  pour savoir rapidement quels macros sont associées à une ws
    /// </summary>
    public class MacroAggregateView
    {

        /// <summary>
        /// Filter passed to the query builder: Undefined adds no material-type condition, and each
        /// other value adds one MAMV_MAM_TYP equality.
        /// </summary>
        private enum MouchardTypeFilter
        {
            Undefined,
            Robot,
            Mill,
            Stozza,
            MacroSP
        }


        #region Publics        

        /// <summary>
        /// Obtient une datatable des macros associées a un ws ou a un type de macro. On peut utiliser la vue aggregé pour récupérer toutes les associations de macro d'un client
        /// Ne pas oublier de proteger cet appel par try catch
        /// </summary>
        /// <param name="prfCod"></param>
        /// <param name="wsId"></param>
        /// <returns></returns>
        public DataTable GetMacroTableForWS(string prfCod, int wsId)
        {
            // Passes no material-type filter; a wsId of zero or below also drops the workstation
            // condition, so the result then spans all workstations.
            return GetMacroTableForWS(MouchardTypeFilter.Undefined, prfCod, wsId);
        }

        /// <summary>
        /// Queries every workstation for one macro type, optionally narrowed to a profile code; any
        /// MacroFileType outside the four handled values falls to Undefined and returns all types.
        /// </summary>
        public DataTable GetMacroTableForMacroType(MacroFileType macroType,string prfCod)
        {
            switch ((MacroFileType)macroType)
            {

                case MacroFileType.Robot:
                    return GetMacroTableForWS(MouchardTypeFilter.Robot, prfCod);
                case MacroFileType.Mill:
                    return GetMacroTableForWS(MouchardTypeFilter.Mill, prfCod);
                case MacroFileType.Stozza:
                    return GetMacroTableForWS(MouchardTypeFilter.Stozza, prfCod);
                case MacroFileType.MacroSp:
                    return GetMacroTableForWS(MouchardTypeFilter.MacroSP, prfCod);
                default:
                    return GetMacroTableForWS(MouchardTypeFilter.Undefined, prfCod);
            }
        }


        #endregion

        #region Privates


        /// <summary>
        /// wsId defaults to -1, which, like any value below 1, leaves out the workstation
        /// condition; a null or empty prfCod leaves out the profile condition.
        /// </summary>
        private DataTable GetMacroTableForWS(MouchardTypeFilter typeFilter,string prfCod, int wsId = -1)
		{
			string sSql = string.Empty;

			// Every fragment ends with a newline because the double dash is a SQL line comment: it
			// disables MAMV_ID only up to the end of this line, so PRF_COD becomes the first
			// selected column.
			sSql += "SELECT --MAMV_ID" + System.Environment.NewLine;
			sSql += "C.PRF_COD" + System.Environment.NewLine;
			sSql += ",T1.WS_NAM" + System.Environment.NewLine;
			// Any WS_MAT_TYP value not listed in this CASE is labelled 'N.D'.
			sSql += ",CASE WHEN WS_MAT_TYP = 0 THEN 'Robot'" + System.Environment.NewLine;
			sSql += "WHEN WS_MAT_TYP = 2 THEN 'Mill'" + System.Environment.NewLine;
			sSql += "WHEN WS_MAT_TYP = 3 THEN 'Stozza'" + System.Environment.NewLine;
			sSql += "WHEN WS_MAT_TYP = 4 THEN 'Macro SP'" + System.Environment.NewLine;
			sSql += "ELSE 'N.D' END MAC_TYP" + System.Environment.NewLine;
            sSql += ",C.REP_NAM MACRO" + System.Environment.NewLine;

			sSql += "FROM PLM_VW_MACRO_WS_MATERIAL" + System.Environment.NewLine;
			sSql += "INNER JOIN PLM_RF_WORK_STATION T1 ON T1.WS_ID = PLM_VW_MACRO_WS_MATERIAL.MAMV_WS_ID" + System.Environment.NewLine;
            sSql += "INNER JOIN PLM_RF_MACRO C ON PLM_VW_MACRO_WS_MATERIAL.MAMV_MAC_ID = C.REP_ID" + System.Environment.NewLine;

            // Gives the WHERE a fixed first condition so each optional clause below can start with
            // AND, whichever filters apply.
            sSql += "WHERE MAMV_ID >= 0" + System.Environment.NewLine;
            sSql += "AND C.COMPANY_ID = @COMPANY_ID" + System.Environment.NewLine;

            if (typeFilter == MouchardTypeFilter.Stozza)
			{
				// The material type is written into the SQL text as its enum integer rather than
				// bound as a parameter.
				sSql += "AND MAMV_MAM_TYP = " + (int)MacroMaterialType.Stozza + "" + System.Environment.NewLine;
			}
			else if (typeFilter == MouchardTypeFilter.Mill)
			{
				sSql += "AND MAMV_MAM_TYP = " + (int)MacroMaterialType.Mil + "" + System.Environment.NewLine;
			}
			else if (typeFilter == MouchardTypeFilter.Robot)
			{
				sSql += "AND MAMV_MAM_TYP = " + (int)MacroMaterialType.Rob + "" + System.Environment.NewLine;
			}
			else if (typeFilter == MouchardTypeFilter.MacroSP)
			{
				sSql += "AND MAMV_MAM_TYP = " + (int)MacroMaterialType.SP + "" + System.Environment.NewLine;
			}

			// These conditions must stay in step with the bindings below: a placeholder written
			// without its matching Add call, or a parameter bound without its placeholder, breaks
			// the command.
			if (wsId > 0)
			{
				sSql += "AND MAMV_WS_ID = @MAMV_WS_ID" + System.Environment.NewLine;
			}

			if (!string.IsNullOrEmpty(prfCod))
			{
				sSql += "AND PRF_COD = @PRF_COD" + System.Environment.NewLine;
			}

			sSql += "ORDER BY PRF_COD, MAMV_WS_ID, MAMV_MAM_TYP" + System.Environment.NewLine;

			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sSql);
			// CommandTimeout is in seconds, so the query may run for up to five minutes before the
			// provider aborts it.
			cmd.CommandTimeout = 300;
            // Always bound, because the company condition is always present in the SQL.
            ConnexionManager.PlmMain.AddParameter(cmd, DbParam.COMPANY_ID, System.Data.DbType.Int32, CurrentCompany.ID);

            if (wsId > 0)
			{
				ConnexionManager.PlmMain.AddIntParameter(cmd, "@MAMV_WS_ID", wsId);
			}

			if (!string.IsNullOrEmpty(prfCod))
			{
				ConnexionManager.PlmMain.AddStringParameter(cmd, "@PRF_COD", prfCod);
			}

			SP_DataTable dt = new SP_DataTable();
			ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt, false, false);

			return dt;
		}
		#endregion

    }
}
