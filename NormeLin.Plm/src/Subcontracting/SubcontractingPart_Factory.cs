/*
 * Builds SQL text for subcontracted parts and runs it through ConnexionManager.PlmMain, returning
 * the rows as a SubcontractingPart_Table, a single date or a plain DataTable. The four list
 * queries share one SELECT and one inner-join chain: PSTAN2 to PSTPCS, then the table named by
 * StringExtensions.If, then PSTMEF and PSTRAR. They differ only in their WHERE clause, and each is
 * ordered by PSTPCS.ID. Every method follows the same order: build the text, get a command, add
 * the parameters, then fill the table through GetSPTableEtDataAdapter. All methods except
 * GetDetailsForExcel store the returned adapter in the shared static field, replacing what the
 * previous call left there.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Subcontracting
{
	/// <summary>
	/// Cette usine centralise l'extraction des pièces sous-traitées (PSTPCS)
	/// de la base de données.
	/// </summary>
	public static class SubcontractingPart_Factory
	{
		/// <summary>
		/// Holds the adapter from the latest call that stored one. Because it is static, each such
		/// call from any caller overwrites it. GetDetailsForExcel leaves it as it was.
		/// </summary>
		private static DbDataAdapter da;

		public const string UndefinedTradKeyword = "(INDEFINI)";

		/// <summary>
		/// Récupère les ensembles de pièces par leur ID de Company
		/// </summary>
		/// <param name="cpyId">ID du Company</param>
		/// <returns>Liste de pièces sous-traitées</returns>
		public static SubcontractingPart_Table GetByCpyIdAndSupId(int cpyId, int supId, SubcontractingGrouping subcontractingGrouping = SubcontractingGrouping.Profile)
		{
			// The string starts as null. In C#, concatenating onto a null string treats it as
			// empty, so the first += yields just the appended text.
			string SqlCommand = default;
			DbCommand VbCommand = default;
			SP_DataTable DataTable = null;

			SqlCommand += "SELECT                                      " + Environment.NewLine;
			SqlCommand += "	PSTPCS.ID as RowId,                        " + Environment.NewLine;
			SqlCommand += "	PSTAN2.SUP_ID as SUP_ID,                   " + Environment.NewLine;
			SqlCommand += "	PSTAN2.SPC_NAME as SPC_NAME,               " + Environment.NewLine;
			
			// The table name comes from StringExtensions.If applied to the literal CutOpt4 and
			// ValvoNia.Base.Param.bPhase. The same expression feeds this column, the EXP_DATE
			// column and both sides of the join below, so all four must be changed together or the
			// statement will name different tables.
			SqlCommand += string.Format("	{0}.ID as PCS_ID,                         {1}", StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), Environment.NewLine);
			
			SqlCommand += "	PSTPCS.PCS_NAME as PCS_NAME,               " + Environment.NewLine;
			SqlCommand += "	PSTPCS.PCS_NB as PCS_NB,                   " + Environment.NewLine;
			
			SqlCommand += string.Format("	{0}.EXP_DATE as PCS_EXP_DATE,              {1}", StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), Environment.NewLine);
			
			SqlCommand += "	PSTMEF.RAR_ID as PCS_RAR_ID,               " + Environment.NewLine;
			SqlCommand += "	RAR.RGP_ID as PCS_RGP_ID                   " + Environment.NewLine;
			SqlCommand += "                                            " + Environment.NewLine;
			SqlCommand += "FROM   PSTAN2                               " + Environment.NewLine;
			SqlCommand += "   INNER JOIN PSTPCS ON PSTAN2.ID = PSTPCS.AN2_ID " + Environment.NewLine;
			
			// Every join is INNER, so a part with no matching row in this table, PSTMEF or PSTRAR
			// is left out. A part with several PSTMEF rows comes back once per row, and those rows
			// share the same RowId.
			SqlCommand += string.Format("   INNER JOIN {0} ON PSTPCS.ID = {1}.PCS_ID {2}", StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), Environment.NewLine);
			
			SqlCommand += "   INNER JOIN PSTMEF ON PSTPCS.ID = PSTMEF.PCS_ID " + Environment.NewLine;
			SqlCommand += "   INNER JOIN PSTRAR RAR ON PSTMEF.RAR_ID = RAR.ID " + Environment.NewLine;
			SqlCommand += "WHERE                                       " + Environment.NewLine;
			SqlCommand += "	PSTAN2.CPY_ID = @CPYID                     " + Environment.NewLine;

			// With supId 7, only rows whose PSTAN2.SUP_ID is 7 come back. With supId 0, the clause
			// keeps rows whose SUP_ID is 0 or negative, for example 0, -1 and -5, but not 3.
			if ((supId != 0))
			{
				SqlCommand = SqlCommand + ("	AND (PSTAN2.SUP_ID = @SUPID)             " + Environment.NewLine);
			}
			else
			{
				SqlCommand += "	AND (PSTAN2.SUP_ID = @SUPID OR PSTAN2.SUP_ID < 0 ) " + Environment.NewLine;
			}

			// The statement ends with ORDER BY on the part id.
			SqlCommand += "ORDER BY PSTPCS.ID                          ";

			VbCommand = ConnexionManager.PlmMain.GetCommand(SqlCommand);
			ConnexionManager.PlmMain.AddParameter(VbCommand, "@CPYID", cpyId);
			// @SUPID is added on both branches because both clauses reference it.
			ConnexionManager.PlmMain.AddParameter(VbCommand, "@SUPID", supId);
			// The filled table comes back through the ref argument. The adapter replaces the one
			// held in the static field.
			SubcontractingPart_Factory.da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(VbCommand, ref DataTable, false, false);

			// This method passes true as the second constructor argument. The other list queries
			// pass false.
			return new SubcontractingPart_Table(DataTable, true);
		}

		/// <summary>
		/// Récupère les ensembles de pièces par leur CpyId
		/// </summary>
		/// <param name="cpyId">ID du Company</param>
		/// <returns>Liste de pièces sous-traitées</returns>
		public static SubcontractingPart_Table GetByCpyId(int cpyId, SubcontractingGrouping subcontractingGrouping = SubcontractingGrouping.Profile)
		{
			string SqlCommand = default;
			DbCommand VbCommand = default;
			SP_DataTable DataTable = null;

			SqlCommand += "SELECT                                      " + Environment.NewLine;
			SqlCommand += "	PSTPCS.ID as RowId,                        " + Environment.NewLine;
			SqlCommand += "	PSTAN2.SUP_ID as SUP_ID,                   " + Environment.NewLine;
			SqlCommand += "	PSTAN2.SPC_NAME as SPC_NAME,               " + Environment.NewLine;
			
			SqlCommand += string.Format("	{0}.ID as PCS_ID,                         {1}", StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), Environment.NewLine);
			
			SqlCommand += "	PSTPCS.PCS_NAME as PCS_NAME,               " + Environment.NewLine;
			SqlCommand += "	PSTPCS.PCS_NB as PCS_NB,                   " + Environment.NewLine;
			
			SqlCommand += string.Format("	{0}.EXP_DATE as PCS_EXP_DATE,              {1}", StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), Environment.NewLine);
			
			SqlCommand += "	PSTMEF.RAR_ID as PCS_RAR_ID,               " + Environment.NewLine;
			SqlCommand += "	RAR.RGP_ID as PCS_RGP_ID                   " + Environment.NewLine;
			SqlCommand += "                                            " + Environment.NewLine;
			SqlCommand += "FROM   PSTAN2                               " + Environment.NewLine;
			SqlCommand += "   INNER JOIN PSTPCS ON PSTAN2.ID = PSTPCS.AN2_ID " + Environment.NewLine;
			
			SqlCommand += string.Format("   INNER JOIN {0} ON PSTPCS.ID = {1}.PCS_ID {2}", StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), Environment.NewLine);
			
			SqlCommand += "   INNER JOIN PSTMEF ON PSTPCS.ID = PSTMEF.PCS_ID " + Environment.NewLine;
			SqlCommand += "   INNER JOIN PSTRAR RAR ON PSTMEF.RAR_ID = RAR.ID " + Environment.NewLine;
			SqlCommand += "WHERE                                       " + Environment.NewLine;
			// The parameter is compared with PSTAN2.CPY_ID, the company column.
			SqlCommand += "	PSTAN2.CPY_ID = @CPYID                     " + Environment.NewLine;
			// Same statement as GetByCpyIdAndSupId but with no supplier clause, so rows for every
			// SUP_ID of the company come back, including negative ones.
			SqlCommand += "                                            " + Environment.NewLine;

			SqlCommand += "ORDER BY PSTPCS.ID                          ";

			VbCommand = ConnexionManager.PlmMain.GetCommand(SqlCommand);
			ConnexionManager.PlmMain.AddParameter(VbCommand, "@CPYID", cpyId);
			SubcontractingPart_Factory.da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(VbCommand, ref DataTable, false, false);

			return new SubcontractingPart_Table(DataTable, false);
		}

		/// <summary>
		/// Récupère les ensembles de pièces par leur ID d'Ensemble.
		/// </summary>
		/// <param name="comId">ID du Company</param>
		/// <returns>Liste de pièces sous-traitées</returns>
		public static SubcontractingPart_Table GetByComId(int comId, SubcontractingGrouping subcontractingGrouping = SubcontractingGrouping.Profile)
		{
			string SqlCommand = default;
			DbCommand VbCommand = default;
			SP_DataTable DataTable = null;

			SqlCommand += "SELECT                                      " + Environment.NewLine;
			SqlCommand += "	PSTPCS.ID as RowId,                        " + Environment.NewLine;
			SqlCommand += "	PSTAN2.SUP_ID as SUP_ID,                   " + Environment.NewLine;
			SqlCommand += "	PSTAN2.SPC_NAME as SPC_NAME,               " + Environment.NewLine;
			
			SqlCommand += string.Format("	{0}.ID as PCS_ID,                         {1}", StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), Environment.NewLine);
			
			SqlCommand += "	PSTPCS.PCS_NAME as PCS_NAME,               " + Environment.NewLine;
			SqlCommand += "	PSTPCS.PCS_NB as PCS_NB,                   " + Environment.NewLine;
			
			SqlCommand += string.Format("	{0}.EXP_DATE as PCS_EXP_DATE,              {1}", StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), Environment.NewLine);
			
			SqlCommand += "	PSTMEF.RAR_ID as PCS_RAR_ID,               " + Environment.NewLine;
			SqlCommand += "	RAR.RGP_ID as PCS_RGP_ID                   " + Environment.NewLine;
			SqlCommand += "                                            " + Environment.NewLine;
			SqlCommand += "FROM   PSTAN2                               " + Environment.NewLine;
			SqlCommand += "   INNER JOIN PSTPCS ON PSTAN2.ID = PSTPCS.AN2_ID " + Environment.NewLine;
			
			SqlCommand += string.Format("   INNER JOIN {0} ON PSTPCS.ID = {1}.PCS_ID {2}", StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), Environment.NewLine);
			
			SqlCommand += "   INNER JOIN PSTMEF ON PSTPCS.ID = PSTMEF.PCS_ID " + Environment.NewLine;
			SqlCommand += "   INNER JOIN PSTRAR RAR ON PSTMEF.RAR_ID = RAR.ID " + Environment.NewLine;
			SqlCommand += "WHERE                                       " + Environment.NewLine;
			// Filters on PSTMEF.COM_ID. This parameter is spelled @comId, and the AddParameter
			// call below must use the same spelling.
			SqlCommand += "	PSTMEF.COM_ID = @comId                     " + Environment.NewLine;
			SqlCommand += "                                            " + Environment.NewLine;

			SqlCommand += "ORDER BY PSTPCS.ID                          ";

			VbCommand = ConnexionManager.PlmMain.GetCommand(SqlCommand);
			ConnexionManager.PlmMain.AddParameter(VbCommand, "@comId", comId);
			SubcontractingPart_Factory.da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(VbCommand, ref DataTable, false, false);

			return new SubcontractingPart_Table(DataTable, false);
		}

		/// <summary>
		/// Récupère la date d'échéance par son ID d'Ensemble.
		/// </summary>
		/// <param name="mefId">Id du MEF</param>
		/// <returns>Date d'expédition</returns>
		public static DateTime GetExpDateByMefId(int mefId)
		{
			// Unlike the list queries, this statement is built with a StringBuilder, so each
			// AppendLine ends its line with Environment.NewLine.
			System.Text.StringBuilder SqlCommand = new System.Text.StringBuilder();
			DbCommand VbCommand = default;
			SP_DataTable DataTable = null;

			SqlCommand.AppendLine("SELECT                                      ");
			// The date is aliased PCS_EXP_DATE, the same name the list queries use. The property
			// read at the end of the method takes its value from this column.
			SqlCommand.AppendLine("	PSTMEF.EXP_DATE as PCS_EXP_DATE,           ");
			SqlCommand.AppendLine("	PSTMEF.ID                                  ");
			SqlCommand.AppendLine("FROM                                        ");
			SqlCommand.AppendLine("   PSTMEF                                   ");
			SqlCommand.AppendLine("WHERE                                       ");
			// Matches at most one PSTMEF row by its ID.
			SqlCommand.AppendLine(string.Format("	PSTMEF.ID = {0}                   ", mefId));

			VbCommand = ConnexionManager.PlmMain.GetCommand(SqlCommand.ToString());
			ConnexionManager.PlmMain.AddParameter(VbCommand, "@mefId", mefId);
			SubcontractingPart_Factory.da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(VbCommand, ref DataTable, false, false);

			SubcontractingPart_Table List = new SubcontractingPart_Table(DataTable, false);
			// Takes the PCS_EXP_DATE of the first row. When no row matches, FirstOrDefault yields
			// the default of that property's type, which is then passed to ToDateTime(true).
			return (from m in List select m.PCS_EXP_DATE).FirstOrDefault().ToDateTime(true);
		}

		/// <summary>
		/// Extraction des pièces par leur _ID IR_
		/// </summary>
		public static SubcontractingPart_Table GetByMefId(int mefId, ValvoNia.Base.Element searchFilter = null, SubcontractingGrouping subcontractingGrouping = SubcontractingGrouping.Profile)
		{
			string SqlCommand = default;
			DbCommand VbCommand = default;
			SP_DataTable DataTable = null;

			SqlCommand += "SELECT                                      " + Environment.NewLine;
			SqlCommand += "	PSTPCS.ID as RowId,                        " + Environment.NewLine;
			SqlCommand += "	PSTAN2.SUP_ID as SUP_ID,                   " + Environment.NewLine;

			SqlCommand += "	PSTAN2.SPC_NAME as SPC_NAME,               " + Environment.NewLine;
			
			SqlCommand += string.Format("	{0}.ID as PCS_ID,                         {1}", StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), Environment.NewLine);
			
			SqlCommand += "	PSTPCS.PCS_NAME as PCS_NAME,               " + Environment.NewLine;
			SqlCommand += "	PSTPCS.PCS_NB as PCS_NB,                   " + Environment.NewLine;
			
			SqlCommand += string.Format("	{0}.EXP_DATE as PCS_EXP_DATE,              {1}",StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), Environment.NewLine);
			
			SqlCommand += "	PSTMEF.RAR_ID as PCS_RAR_ID,               " + Environment.NewLine;
			SqlCommand += "	RAR.RGP_ID as PCS_RGP_ID                   " + Environment.NewLine;
			SqlCommand += "                                            " + Environment.NewLine;
			SqlCommand += "FROM   PSTAN2                               " + Environment.NewLine;
			SqlCommand += "   INNER JOIN PSTPCS ON PSTAN2.ID = PSTPCS.AN2_ID " + Environment.NewLine;
			
			SqlCommand += string.Format("   INNER JOIN {0} ON PSTPCS.ID = {1}.PCS_ID {2}", StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), StringExtensions.If("CutOpt4", ValvoNia.Base.Param.bPhase), Environment.NewLine);
			
			SqlCommand += "   INNER JOIN PSTMEF ON PSTPCS.ID = PSTMEF.PCS_ID " + Environment.NewLine;
			SqlCommand += "   INNER JOIN PSTRAR RAR ON PSTMEF.RAR_ID = RAR.ID " + Environment.NewLine;
			SqlCommand += "WHERE                                       " + Environment.NewLine;
			// With no search filter, every part of the given PSTMEF row is returned.
			SqlCommand += "	PSTMEF.ID = @mefId                         " + Environment.NewLine;
			
			// The filter's Name chooses the column compared with its ID. A filter named IR_Profil
			// matches PSTAN2.SPC_NAME and one named IR_Contrat matches PSTAN2.SUP_ID. For example,
			// IR_Contrat with ID 12 keeps only the rows of this MEF whose SUP_ID is 12. Any other
			// name adds no clause.
			if ((searchFilter != null))
			{
				if ((searchFilter.Name == "IR_Profil"))
				{
					SqlCommand += "	AND (PSTAN2.SPC_NAME = @FILTER_ID)      " + Environment.NewLine;
				}

				if ((searchFilter.Name == "IR_Contrat"))
				{
					SqlCommand += "	AND (PSTAN2.SUP_ID = @FILTER_ID)      " + Environment.NewLine;
				}
			}

			SqlCommand += "ORDER BY PSTPCS.ID                          ";

			VbCommand = ConnexionManager.PlmMain.GetCommand(SqlCommand);
			ConnexionManager.PlmMain.AddParameter(VbCommand, "@mefId", mefId);
			
			// @FILTER_ID is added for every non-null filter, including those whose name added no
			// clause, so the parameter can exist without being referenced in the text.
			if ((searchFilter != null))
			{
				ConnexionManager.PlmMain.AddParameter(VbCommand, "@FILTER_ID", searchFilter.ID);
			}

			SubcontractingPart_Factory.da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(VbCommand, ref DataTable, false, false);

			return new SubcontractingPart_Table(DataTable, false);
		}

        /// <summary>
        /// Retrieves detailed info on a set of customer parts, to prepare an Excel output
        /// </summary>
		public static System.Data.DataTable GetDetailsForExcel(HashSet<int> pcsIds)
		{
			DbCommand VbCommand = null;
            System.Data.DataTable _dt = null;
          
		    SP_DataTable DataTable = null;

			// Any exception while building, preparing or filling makes the method return null, so
			// callers must check for null instead of catching an exception.
			try {
				string SqlCommand = "SELECT " + Environment.NewLine;
			    SqlCommand += " PSTAN2.CPY_ID, PSTAN2.SUP_ID, PSTAN2.SPC_NAME, " + Environment.NewLine;

				SqlCommand += " PSTMEF.COM_ID, PSTMEF.ID MEF_ID, PSTPCS.ID AS PCS_ID, " + Environment.NewLine;
				// MAT_ID is unqualified, so the database resolves it among the joined tables. A
				// column of that name added to a second joined table would make the statement
				// ambiguous.
				SqlCommand += "	MAT_ID, " + Environment.NewLine;

			    SqlCommand += " PSTPCS.PCS_NAME as PCS_NAME,               " + Environment.NewLine;
			    // The dimension and count columns come from PSTMFA rather than PSTPCS. PCS_NB here
			    // is therefore the PSTMFA value, unlike in the list queries.
			    SqlCommand += " PSTMFA.PCS_LEN, PSTMFA.PCS_HEI, PSTMFA.PCS_THI, PSTMFA.PCS_NB, PSTMFA.PCS_LGWSTEEL, " + Environment.NewLine; 
				SqlCommand += " PSTMFA.DORREVIK_HEI, PSTMER.WEIG_MET, " + Environment.NewLine;

			    SqlCommand += " PSTMEF.EXP_DATE as PCS_EXP_DATE,           " + Environment.NewLine;
				
				
			    SqlCommand += " PSTMEF.RAR_ID as PCS_RAR_ID, RAR.RGP_ID as PCS_RGP_ID, " + Environment.NewLine;
                SqlCommand += " RGP.FP_ID as RGP_FP_ID, CPY.FP_ID as CPY_FP_ID " + Environment.NewLine;
                SqlCommand += "                                            " + Environment.NewLine;
                
                SqlCommand += "FROM   PSTAN2 INNER JOIN PSTPCS ON PSTAN2.ID = PSTPCS.AN2_ID " + Environment.NewLine;

				SqlCommand += "     INNER JOIN PSTMEF ON PSTPCS.ID = PSTMEF.PCS_ID " + Environment.NewLine;
				// PSTMFA is matched on the part id through PSTMEF. Because the join is INNER,
				// parts with no PSTMFA row are dropped, and parts with several rows are repeated.
				SqlCommand += "     INNER JOIN PSTMFA ON PSTMEF.PCS_ID = PSTMFA.PCS_ID " + Environment.NewLine;
				// PSTMER is reached through PSTMEF.DET_ID and supplies WEIG_MET.
				SqlCommand += "     INNER JOIN PSTMER ON PSTMEF.DET_ID = PSTMER.ID " + Environment.NewLine;

				SqlCommand += "     INNER JOIN PSTRAR RAR ON PSTMEF.RAR_ID = RAR.ID " + Environment.NewLine;
				// RGP and CPY each contribute an FP_ID, aliased RGP_FP_ID and CPY_FP_ID so the two
				// columns stay distinct in the result.
				SqlCommand += "     INNER JOIN PSTRGP RGP ON RAR.RGP_ID = RGP.ID " + Environment.NewLine;
				// The company table is joined on CPY.ID matched to PSTAN2.CPY_ID, and this line ends
				// with no newline, so the WHERE clause below begins with its own space.
				SqlCommand += "     INNER JOIN PSTCPY CPY ON CPY.ID = PSTAN2.CPY_ID ";

				// The ids in pcsIds are matched against PSTPCS.ID, through the list function's
				// comId column.
				SqlCommand += " WHERE PSTPCS.ID in (SELECT comId from dbo.udf_getIntListAsTable(@pcsIds)) ";


				VbCommand = ConnexionManager.PlmMain.GetCommand(SqlCommand);
				// The whole id set is passed as one list parameter and expanded into rows on the
				// database side. The duplicate-free HashSet means each id appears once in the IN
				// list.
				ConnexionManager.PlmMain.AddIntListParameter(VbCommand, "@pcsIds", pcsIds);
				
				// Unlike the other queries, this call passes true as the fourth argument. The
				// returned adapter is discarded rather than stored in the static field.
				ConnexionManager.PlmMain.GetSPTableEtDataAdapter(VbCommand, ref DataTable, false, true);
				// The filled SP_DataTable is returned as a plain System.Data.DataTable. If the
				// fill step throws, the catch below makes the result null.
				_dt = DataTable;
			} catch {
				_dt = null;
			}

			return  _dt;
		}
	}
}
