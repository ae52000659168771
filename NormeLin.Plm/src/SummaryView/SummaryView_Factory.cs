/*
 * Builds SQL command text from concatenated string fragments, binds an integer key (and, for the
 * quantity queries, a unit-scaling decimal), and fills tables through
 * ConnexionManager.Plm(fromArchive), whose flag picks the live or archive database. The six
 * summary getters share one shape: assemble the select, create the command, bind the project,
 * drawing or assembly id, fill an SP_DataTable through GetSPTableEtDataAdapter, store the returned
 * adapter in the shared static field and wrap the rows in a SummaryView_Table. The two quantity
 * methods choose a procedure name and key parameter from the Level. For the direct and assembly
 * levels, the length variant puts a CTE header from one of the two string builders in front of
 * that name. Both quantity methods return the raw table and leave the shared adapter untouched.
 * Exceptions caught by the try blocks become a null return.
 */
using NormeLin.Base.Tools;
using NormeLin.Plm.Ship.Commons;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Data.Common;
using ValvoNia.Cn;
using System.Data;

namespace NormeLin.Plm.SummaryView
{
	/// <summary>
	/// Builds the summary tables for a project, drawing or assembly from the live or archive PLM
	/// database. Every getter returns null instead of throwing when the query fails.
	/// </summary>
	public static class SummaryView_Factory
	{
		/// <summary>
		/// Shared by every factory method, and each call overwrites it with the adapter from its
		/// latest query. Concurrent calls therefore replace each other's adapter.
		/// </summary>
		private static DbDataAdapter dataAdapter;
		public static SummaryView_Table GetForProject(int comId, bool fromArchive)
		{
			// Declared before the try so the catch and the final return can see them. Table stays
			// null unless every step succeeds.
			DbCommand cmd = null;
			SummaryView_Table table = null;
			SP_DataTable data = null;
			try
			{
				// Each fragment ends with Environment.NewLine, so the text reaches the database
				// one clause per line. The padding spaces keep neighbouring tokens apart.
				string select = "";
				select += "           critical.IdProCri As IdProCri,                       " + Environment.NewLine;
				select += "           critical.Longueur,                                   " + Environment.NewLine;
				select += "  l.paaID As AIIL_ID,                                               " + Environment.NewLine;
				select += "  d.AATDTXT As AATDTXT,                                             " + Environment.NewLine;
				select += "  d.AATNTXT As AATNTXT,                                             " + Environment.NewLine;
				select += "           critical.BreakLength,                                " + Environment.NewLine;
				// Inserts whatever column expression PartWeight.DbField produces for critical.Nom.
				// The separating comma and line break are appended here, not by DbField.
				select += PartWeight.DbField("critical.Nom", false) + ", " + Environment.NewLine;
				select += "  d.AATCTXT As AATCTXT,                                             " + Environment.NewLine;
				select += "           critical.TaillePlan As TaillePlan,                   " + Environment.NewLine;
				select += " d.Weight AS PPL_WEI_CALCULUS,                                  " + Environment.NewLine;
				select += "                                                            " + Environment.NewLine;
				select += " itemtype.TYP_CODE as ProfileType_Code,                     " + Environment.NewLine;
				select += "       d.DWG_ID As REV_ID,                                  " + Environment.NewLine;
				select += "      d.DWG_NOM As REV_CODE,                                  " + Environment.NewLine;
				// Correlated subquery. It sums Weight times Nb over Resume_Liste_Pieces rows
				// joined to the plate profile whose PPR_ID matches d.PPR_ID. For example, rows
				// (2.5, 4) and (1.0, 3) give 13.0. A row with a null Nb yields a null product,
				// which SUM skips. No matching rows yield NULL rather than 0.
				select += " ( select sum(rlp.Weight * rlp.Nb)                          " + Environment.NewLine;
				select += "        from Resume_Liste_Pieces rlp                        " + Environment.NewLine;
				select += "        inner join PROJET.T_PPR_PROFIL_PLAT ppr             " + Environment.NewLine;
				select += "        on ppr.PPR_ID = d.PPR_ID ) as Weight,               " + Environment.NewLine;
				cmd = ConnexionManager.Plm(fromArchive).GetCommand(select);
				// AddParameter is called on a fresh Plm(fromArchive) result each time, so the
				// command must be usable across those calls.
				ConnexionManager.Plm(fromArchive).AddParameter(cmd, "@PRO_CLE", System.Data.DbType.Int32, comId);
				// GetSPTableEtDataAdapter fills data through the ref argument and returns the
				// adapter. The adapter replaces whatever the previous factory call left in the
				// static field.
				dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmd, ref data);
				// If the fill did not set data, or the wrapper throws, the catch below turns that
				// into a null result.
				table = new SummaryView_Table(data);
			}
			catch
			{
				// Any exception from building the command, binding the id, filling or wrapping
				// ends here. The caller only sees null, and the cause is discarded.
				table = null;
			}
			return table;
		}
		public static SummaryView_Table GetForProjectByProfileCategory(int comId, bool fromArchive)
		{
			DbCommand cmd = null;
			SummaryView_Table table = null;
			SP_DataTable data = null;
			try
			{
				string select = "";
				select += "           critical.TaillePlan As TaillePlan,                   " + Environment.NewLine;
				select += "           critical.Longueur,                                   " + Environment.NewLine;
				select += "           critical.BreakLength,                                " + Environment.NewLine;
				select += "                                                            " + Environment.NewLine;
				select += PartWeight.DbField("critical.Nom", false) + ", " + Environment.NewLine;
				select += "card.CAR_CODE as ProfileCategory_Code,                                 " + Environment.NewLine;
				select += "  l.paaID As AIIL_ID,                                               " + Environment.NewLine;
				select += "  d.AATNTXT As AATNTXT,                                             " + Environment.NewLine;
				// Sums Weight times Nb over piece rows whose link key and profile key both resolve
				// to rows of T_PRC_PROFIL, through the aliases a and b.
				select += " (select sum(rlp.Weight * rlp.Nb)                           " + Environment.NewLine;
				select += "   from Resume_Liste_Pieces rlp                             " + Environment.NewLine;
				select += "  inner join Projet.T_PRC_PROFIL a                          " + Environment.NewLine;
				select += "    on a.PRC_CODE = rlp.CleLienProfil                       " + Environment.NewLine;
				// This condition sits on the join, so only rows with TypeLienProfil 2 reach the
				// sum. Rows of any other link type are dropped before summing.
				select += " 	and rlp.TypeLienProfil = 2                                 " + Environment.NewLine;
				select += "  inner join Projet.T_PRC_PROFIL b                          " + Environment.NewLine;
				select += "    on b.PRC_CODE = rlp.CleProfil                           " + Environment.NewLine;
				select += "  inner join Projet.T_PMP_PROFIL_MATRIX_PROFIL c            " + Environment.NewLine;
				cmd = ConnexionManager.Plm(fromArchive).GetCommand(select);
				ConnexionManager.Plm(fromArchive).AddParameter(cmd, "@PRO_CLE", System.Data.DbType.Int32, comId);
				dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmd, ref data);
				table = new SummaryView_Table(data);
			}
			catch
			{
				table = null;
			}
			return table;
		}

		public static SummaryView_Table GetForDrawing(int DWG_ID, bool fromArchive)
		{
			DbCommand cmd = null;
			SummaryView_Table table = null;
			SP_DataTable data = null;
			try
			{
				string select = "";
				// Column aliases such as TaillePlan, AATDTXT and AIIL_ID match those used by the
				// project select, so SummaryView_Table receives the same column names at each
				// level.
				select += "           pce.TAILLE_PLAN As TaillePlan,                        " + Environment.NewLine;
				select += "  '' As AATCTXT,                                                  " + Environment.NewLine;
				select += "  ass_ind.pmprop_txt As AATDTXT,                                  " + Environment.NewLine;
				select += "  ass_ind.pmprop_txt As AATCTXT,                                    " + Environment.NewLine;
				select += "  pfl.PRO_CODE As AIIL_ID,                                         " + Environment.NewLine;
				select += "                     " + Environment.NewLine;
				select += PartWeight.DbField("critical.Nom", false) + ", " + Environment.NewLine;
				select += " etat.spr_valeur as EtatNom,                                " + Environment.NewLine;
				select += "                                                            " + Environment.NewLine;
				// Takes the weight from the plate-profile join when a.PPR_ID is set and from the
				// other branch otherwise. A null Nb counts as zero in both branches.
				select += " case                                                       " + Environment.NewLine;
				// Example: with a.PPR_ID set, a piece row of Weight 3.2 and Nb null gives 3.2
				// times 0, which is 0, not NULL.
				select += "  when a.PPR_ID is not null then                            " + Environment.NewLine;
				select += " (select Weight = rlp.Weight * isnull(rlp.Nb,0)             " + Environment.NewLine;
				select += "   FROM Resume_Liste_Pieces rlp                             " + Environment.NewLine;
				select += "  inner join PROJET.T_PPR_PROFIL_PLAT ppr                   " + Environment.NewLine;
				select += "   on ppr.PPR_ID = pce.PPR_ID)                              " + Environment.NewLine;
				select += "  else (select Weight = rlp.Weight * isnull(rlp.Nb,0)       " + Environment.NewLine;
				select += "   FROM Resume_Liste_Pieces rlp                             " + Environment.NewLine;
				// The command text is complete at this point. Parameters are attached afterwards,
				// by name.
				cmd = ConnexionManager.Plm(fromArchive).GetCommand(select);
				// The name passed here is what the value is bound under, so it has to match the
				// placeholder the drawing select refers to.
				ConnexionManager.Plm(fromArchive).AddParameter(cmd, "@DWG_ID", System.Data.DbType.Int32, DWG_ID);
				dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmd, ref data);
				table = new SummaryView_Table(data);
			}
			catch
			{
				table = null;
			}
			return table;
		}

		/// <summary>
		/// Drawing summary grouped by profile category. Only rows with TypeLienProfil = 2
		/// contribute to the summed weight.
		/// </summary>
		public static SummaryView_Table GetForDrawingByProfileCategory(int DWG_ID, bool fromArchive)
		{
			// Same local setup as the other getters. Only the select text and the @DWG_ID binding
			// differ.
			DbCommand cmd = null;
			SummaryView_Table table = null;
			SP_DataTable data = null;
			try
			{
				string select = "";
				select += "           critical.IdProCri As IdProCri,                       " + Environment.NewLine;
				select += "           critical.Longueur,                                   " + Environment.NewLine;
				select += " (                                      " + Environment.NewLine;
				select += " (                                      " + Environment.NewLine;
				select += PartWeight.DbField("critical.Nom", false) + ", " + Environment.NewLine;
				// The inner select sums Weight times Nb over piece rows whose CleProfil matches a
				// T_PRC_PROFIL code.
				select += "   select sum(rlp.Weight * rlp.Nb)      " + Environment.NewLine;
				select += "     from Resume_Liste_Pieces rlp        " + Environment.NewLine;
				select += "    inner join PROJET.T_PRC_PROFIL a    " + Environment.NewLine;
				select += "      on a.PRC_CODE = rlp.CleProfil     " + Environment.NewLine;
				select += "   where rlp.TypeLienProfil = 2         " + Environment.NewLine;
				select += ")                   " + Environment.NewLine;
				select += " PROFILE_DWG.PRC_WEIGHT As Weight,                      " + Environment.NewLine;
				select += "left outer join dbo.T_PPL_PROFIL_PLANO t             " + Environment.NewLine;
				select += "  on t.PRC_ID = pc.PRC_ID                  " + Environment.NewLine;
				select += "                     " + Environment.NewLine;
				cmd = ConnexionManager.Plm(fromArchive).GetCommand(select);
				ConnexionManager.Plm(fromArchive).AddParameter(cmd, "@DWG_ID", System.Data.DbType.Int32, DWG_ID);
				dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmd, ref data);
				table = new SummaryView_Table(data);
			}
			catch
			{
				table = null;
			}
			return table;
		}

		public static SummaryView_Table GetForAssembly(int ASS_ID, bool fromArchive)
		{
			DbCommand cmd = null;
			SummaryView_Table table = null;
			SP_DataTable data = null;
			try
			{
				string select = "";
				select += "  d.PMPROP_CODE As ATTENTE,                                         " + Environment.NewLine;
				select += "           critical.TaillePlan As TaillePlan,                   " + Environment.NewLine;
				// The WHEN branches are tested in order Pla, Pro, Fla, Ppl, and the first joined
				// assembly with a non-null ASS_ID supplies the name. If both the Pla and Pro joins
				// match, the Pla name wins. With no match, AttenteTxt is NULL.
				select += " Case when ass_Pla.ASS_ID is not null then ass_Pla.ASS_NOM               " +
				          Environment.NewLine;
				select += " when ass_Pro.ASS_ID is not null then ass_Pro.ASS_NOM                    " +
				          Environment.NewLine;
				select += " when ass_Fla.ASS_ID is not null then ass_Fla.ASS_NOM                    " +
				          Environment.NewLine;
				select += " when ass_Ppl.ASS_ID is not null then ass_Ppl.ASS_NOM                    " +
				          Environment.NewLine;
				select += " end as 'AttenteTxt',                                                    " +
				          Environment.NewLine;
				select += PartWeight.DbField("critical.Nom", false) + ", " + Environment.NewLine;
				// Uses the same branch order as AttenteTxt, so ENTRY_TYPE names the kind of the
				// same assembly whose name was chosen: PLA, PRO, FLA or PPL, or NULL when none
				// matched.
				select += " Case when ass_Pla.ASS_ID is not null then 'PLA'                         " +
				          Environment.NewLine;
				select += " when ass_Pro.ASS_ID is not null then 'PRO'                              " +
				          Environment.NewLine;
				select += " when ass_Fla.ASS_ID is not null then 'FLA'                              " +
				          Environment.NewLine;
				select += " when ass_Ppl.ASS_ID is not null then 'PPL'                              " +
				          Environment.NewLine;
				select += " end as 'ENTRY_TYPE',                                                    " +
				          Environment.NewLine;
				select += "  d.PMPROP_Nom As AATNTXT,                                          " + Environment.NewLine;
				select += " card.CAR_CODE as ProfileCategory_Code,                 " + Environment.NewLine;
				cmd = ConnexionManager.Plm(fromArchive).GetCommand(select);
				// The assembly key is bound by name, and the fromArchive flag again selects the
				// database.
				ConnexionManager.Plm(fromArchive).AddParameter(cmd, "@ASS_ID", System.Data.DbType.Int32, ASS_ID);
				dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmd, ref data);
				table = new SummaryView_Table(data);
			}
			catch
			{
				table = null;
			}
			return table;
		}
		/// <summary>
		/// Two selects joined by UNION, which removes duplicate rows between the two halves. Both
		/// halves must return the same number and types of columns.
		/// </summary>
		public static SummaryView_Table GetForAssemblyByProfileCategory(int assId, bool fromArchive)
		{
			DbCommand cmd = null;
			SummaryView_Table table = null;
			SP_DataTable data = null;
			try
			{
				string select = "";
				// The first half of the union selects ATTENTE, TaillePlan, IdProCri, AATNTXT and
				// the PartWeight column for the assembly.
				select += "  d.ATTENTE_REV_CODE As ATTENTE,                                    " +
				          Environment.NewLine;
				select += "           critical.TaillePlan As TaillePlan,                   " +
				          Environment.NewLine;
				select += "           critical.IdProCri As IdProCri,                   " + Environment.NewLine;
				select += "  d.PMPROP_Nom As AATNTXT,                                          " + Environment.NewLine;
				select += PartWeight.DbField("critical.Nom", false) + ", " +
				          Environment.NewLine;
				// This filter belongs to the first half only. @ASS_ID is the parameter bound after
				// the command is created.
				select += "Where ass.ASS_ID = @ASS_ID                                       " + Environment.NewLine;
				select += " UNION                                                            " + Environment.NewLine;
				select += "                                                                  " + Environment.NewLine;
				// The second half opens its own select. Its columns line up with the first half by
				// position, not by alias.
				select += "select                                                            " + Environment.NewLine;
				select += " def.CAR_CODE as ProfileCategory_Code,                       " + Environment.NewLine;
				select += " mat.MAT_NOM,                                                   " + Environment.NewLine;
				// As in GetForAssembly, the first non-null ASS_ID in branch order decides which
				// assembly name is used.
				select += " Case when ass_Pla.ASS_ID is not null then ass_Pla.ASS_NOM      " + Environment.NewLine;
				select += " when ass_Pro.ASS_ID is not null then ass_Pro.ASS_NOM           " + Environment.NewLine;
				cmd = ConnexionManager.Plm(fromArchive).GetCommand(select);
				// One binding serves every @ASS_ID reference in the combined text.
				ConnexionManager.Plm(fromArchive).AddParameter(cmd, "@ASS_ID", System.Data.DbType.Int32, assId);
				dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmd, ref data);
				table = new SummaryView_Table(data);
			}
			catch
			{
				table = null;
			}
			return table;
		}
		
		#region QUANTITIES
		/// <summary>
		/// Returns the opening of the listePceCte common table expression for the project (direct)
		/// level. The leading ";" ends any earlier statement, because WITH must start a new one.
		/// </summary>
		public static string GetCtePceLenByComId()
		{
			// Only returns text; no database call is made here.
			string text = "";
		    
			// The "--n" markers number the columns. They sit inside SQL comments, so they end at
			// the line break that follows each one.
			text += "  ; with listePceCte (                              " + Environment.NewLine;
			text += "  PPL_CODE,--1                                      " + Environment.NewLine;
			text += "  NUM,                                              " + Environment.NewLine;
			text += "  NumDessin,                                        " + Environment.NewLine;
			text += "  COM_CODE,                                         " + Environment.NewLine;
			text += "  BarId,                                            " + Environment.NewLine;
			text += "  PRO_NOM,--5                                       " + Environment.NewLine;
			text += "  FLA_NOM,                                          " + Environment.NewLine;
			text += "  NomProfil,                                        " + Environment.NewLine;
			text += "  ConfigName,                                       " + Environment.NewLine;
			text += "  ConfigBayName,                                    " + Environment.NewLine;
			text += "  ConfigBayDesc,                                    " + Environment.NewLine;
			text += "  Qte,--10                                          " + Environment.NewLine;
			text += "  CleLienProfil,                                    " + Environment.NewLine;
			text += "  CleProfil,                                        " + Environment.NewLine;
			// The @ prefix makes this a verbatim literal. It holds no escapes, so the output is
			// the same as with a normal literal.
			text += @"  TypeLienProfil, --13                                 " + Environment.NewLine;
            text += "  Style,                                            " + Environment.NewLine;

			return text;
		}
		/// <summary>
		/// Returns the opening of the CtePcePos common table expression for the assembly level,
		/// including the column list and "as". Its column names must match what the body that
		/// follows produces.
		/// </summary>
		public static string GetCtePceLenByDwgId()
		{
			string text = "";
		    
			// Unlike the project-level header, this one names the quantity column QteProfilType
			// instead of Qte, places NomProfil after Style, and adds the location, length and
			// break-angle columns.
			text += "  ; with CtePcePos                             " + Environment.NewLine;
			text += " ( PPL_CODE,                                   " + Environment.NewLine;
			text += "NUM,                                           " + Environment.NewLine;
			text += "NumDessin,                                     " + Environment.NewLine;
			text += "COM_CODE,                                      " + Environment.NewLine;
			text += "BarId,                                         " + Environment.NewLine;
			text += "PRO_NOM,                                       " + Environment.NewLine;
			text += "FLA_NOM,                                       " + Environment.NewLine;
			text += "ConfigName,                                    " + Environment.NewLine;
			text += "ConfigBayName,                                 " + Environment.NewLine;
			text += "ConfigBayDesc,                                 " + Environment.NewLine;
			text += "QteProfilType,                                 " + Environment.NewLine;
			text += "CleLienProfil,                                 " + Environment.NewLine;
			text += "CleProfil,                                     " + Environment.NewLine;
			text += "TypeLienProfil,                                " + Environment.NewLine;
			text += "Style,                                         " + Environment.NewLine;
			text += "NomProfil,                                     " + Environment.NewLine;
			text += "DwgLocation,                                   " + Environment.NewLine;
			text += "lng,                                           " + Environment.NewLine;
			text += "longueurEtApresCoupe,                          " + Environment.NewLine;
			text += "fractionApres,                                         " + Environment.NewLine;
			text += "fractionAvant,                                         " + Environment.NewLine;
			// Twenty-two columns in all. The last one has no trailing comma, so the list closes
			// cleanly at the parenthesis below.
			text += "realBreakAngle   " + Environment.NewLine;
			text += ") as                                           " + Environment.NewLine;
			return text;
		}
		/// <summary>
		/// Calls a weight-range stored procedure chosen by level. It binds the item id and a scale
		/// factor, then returns the filled table, or null when the fill throws.
		/// </summary>
		public static DataTable GetPartQuantitiesByWeightRange(int itemId, Unite unit, bool fromArchive, Level level = Level.Direct)
		{
			string text = null;
			// Factor sent as @MASS_TO_KG when the unit is Imperial; 1.10231 is the number of short
			// tons in one metric tonne, so 2 t becomes about 2.2046. Metric sends 1, which leaves
			// values as stored.
			decimal num = 1.10231m;
			string query = string.Empty;
			SP_DataTable data = null;
			DbCommand cmd = null;
			// Direct selects the direct-level procedure keyed by @PPL_CODE, and Assembly the
			// assembly-level one keyed by @ASS_ID. Any other Level value falls back to the direct
			// procedure and @PPL_CODE.
			switch (level)
			{
				case Level.Direct:
					text = "@PPL_CODE";
					query = "SP_SUM_PARTS_BY_WEIGHT_RANGES_DIRECT_LEVEL";
					break;
				case Level.Assembly:
					text = "@ASS_ID";
					query = "SP_SUM_PARTS_BY_WEIGHT_RANGES_ASSEMBLY_LEVEL";
					break;
				default:
					text = "@PPL_CODE";
					query = "SP_SUM_PARTS_BY_WEIGHT_RANGES_DIRECT_LEVEL";
					break;
			}
			// The command text is only the procedure name chosen above. No CTE or select is built
			// for the weight ranges.
			cmd = ConnexionManager.Plm(fromArchive).GetCommand(query);
			// itemId is bound under whichever key name the switch picked, so the same argument
			// carries a part-list code or an assembly id depending on level.
			ConnexionManager.Plm(fromArchive).AddParameter(cmd, text, DbType.Int32, itemId);
			// The decimal is sent to the procedure unchanged, so any scaling is applied on the
			// database side.
			ConnexionManager.Plm(fromArchive).AddParameter(cmd, "@MASS_TO_KG", DbType.Decimal, unit == Unite.Imperial ? num : decimal.One);
			// This check runs after both AddParameter calls have already used cmd, so it only
			// guards the fill step below.
			if (cmd == null)
			{
				return null;
			}
			try
			{
				// Only the filled table is returned. The adapter is dropped here and not stored in
				// dataAdapter.
				ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmd, ref data);
				// The SP_DataTable filled through the ref argument is handed back as the declared
				// DataTable type.
				return data;
			}
			catch (Exception)
			{
				// A failure during the fill returns null and the exception is discarded.
				return null;
			}
		}
		/// <summary>
		/// Length-range counterpart of GetPartQuantitiesByWeightRange. For the direct and assembly
		/// levels, the text sent to GetCommand is a CTE header followed by the procedure name, not
		/// the name alone.
		/// </summary>
		public static DataTable GetPartQuantitiesByLengthRange(int itemId, Unite unit, bool fromArchive, Level level = Level.Direct)
		{
			// Factor sent for Imperial output; 3.281 is about the number of feet in one metre, so
			// a 6 m part becomes about 19.69. The parameter is still named @MASS_TO_KG even though
			// it scales lengths here.
			decimal num = 3.281m;
			string text = "";
			// Starts as the direct-level key. Both the Assembly branch and the default branch
			// replace it with @ASS_ID.
			string paramName = "@PPL_CODE";
			// Collects CTE header strings for Cte.Concat. Each branch adds at most one.
			List<string> list = new List<string>();
			SP_DataTable data = null;
			DbCommand cmd = null;
			// Unlike the weight method, an unknown Level here falls back to the assembly procedure
			// and @ASS_ID, not to the direct one.
			switch (level)
			{
				case Level.Direct:
					list.Add(GetCtePceLenByComId());
					// A line break follows the name so that the name starts on its own line after
					// the CTE is added in front.
					text += "SP_SUM_PARTS_BY_LENGTH_RANGES_DIRECT_LEVEL" + Environment.NewLine;
					break;
				case Level.Assembly:
					// Assembly level uses the CtePcePos header, whose column list already ends
					// with "as".
					list.Add(GetCtePceLenByDwgId());
					text += "SP_SUM_PARTS_BY_LENGTH_RANGES_ASSEMBLY_LEVEL" + Environment.NewLine;
					paramName = "@ASS_ID";
					break;
				default:
					// Plain assignment, where the other branches append. Text is still empty at
					// this point, so the result is the same.
					text = "SP_SUM_PARTS_BY_LENGTH_RANGES_ASSEMBLY_LEVEL";
					paramName = "@ASS_ID";
					break;
			}
			// The CTE header from the switch goes ahead of the procedure name, so the command text
			// starts with the "; with" clause. The default branch adds no CTE, so its text is the
			// bare procedure name.
			text = NormeLin.Plm.Ship.Commons.Cte.Concat(list) + Environment.NewLine + text;
			cmd = ConnexionManager.Plm(fromArchive).GetCommand(text);
			// The key name comes from the switch. For Direct it stays @PPL_CODE.
			ConnexionManager.Plm(fromArchive).AddParameter(cmd, paramName, DbType.Int32, itemId);
			// Imperial sends 3.281 and any other unit sends 1. As with weights, the value is
			// passed to the database unchanged.
			ConnexionManager.Plm(fromArchive).AddParameter(cmd, "@MASS_TO_KG", DbType.Decimal, unit == Unite.Imperial ? num : decimal.One);
			if (cmd == null)
			{
				return null;
			}
			try
			{
				// As in the weight method, the returned adapter is discarded and only the filled
				// table is used.
				ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmd, ref data);
				return data;
			}
			catch (Exception)
			{
				// Failures during the fill return null, and the exception is discarded.
				return null;
			}
		}
		#endregion
	}
}
