/*
 * Loads group, workstation and way rows from the PlmMain connection and saves them back. Each
 * loader builds its command text one line at a time from lm.iwe strings, fills an SP_DataTable
 * through ConnexionManager.PlmMain and, for all but GetWsCutForGrp, wraps it in a
 * Grp_Ws_Way_Table. Every loader replaces the one static dataAdapter, and Save writes through that
 * adapter. So Save must follow the load that produced the table being saved, with no other load in
 * between.
 */
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cn;
using Jalvavel.Processes;
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base.Enums;
namespace NormeLin.Plm.Grp_Ws_Way
{
	public static class Grp_Ws_Way_Factory
	{
		/// <summary>
		/// Overwritten by each loading method. The two methods that only return text leave it
		/// alone, and Save uses whatever value it holds last.
		/// </summary>
		private static DbDataAdapter dataAdapter;
		/// <summary>
		/// Returns text without running it; the group id is appended to the end of the last line as
		/// plain digits rather than passed as a parameter.
		/// </summary>
		public static string RequeteGrpWsWayForGrpId(int iIdGrp)
		{
			return "" + lm.iwe(342202) + Environment.NewLine + lm.iwe(342149) + Environment.NewLine + lm.iwe(342110) + Environment.NewLine + lm.iwe(342072) + Environment.NewLine + lm.iwe(342020) + Environment.NewLine + lm.iwe(343019) + Environment.NewLine + lm.iwe(342955) + Environment.NewLine + lm.iwe(377816) + Environment.NewLine + lm.iwe(377727) + iIdGrp.ToString();
		}
		/// <summary>
		/// Filters on cpyId through a DbType.Int32 command parameter rather than by concatenating
		/// it into the text.
		/// </summary>
		public static Grp_Ws_Way_Table GetByCpyId(int cpyId)
		{
			SP_DataTable dt = default;
			DbCommand cmd = default;
			string queryBuilder = "";
			queryBuilder += lm.iwe(382226) + Environment.NewLine;
			queryBuilder += lm.iwe(382944) + Environment.NewLine;
			queryBuilder += lm.iwe(382953) + Environment.NewLine;
			queryBuilder += lm.iwe(377352) + Environment.NewLine;
			queryBuilder += lm.iwe(382319) + Environment.NewLine;
			queryBuilder += lm.iwe(382294) + Environment.NewLine;
			queryBuilder += lm.iwe(378371) + Environment.NewLine;
			queryBuilder += lm.iwe(381963) + Environment.NewLine;
			dt = null;
			cmd = ConnexionManager.PlmMain.GetCommand(queryBuilder);
			ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(378418), DbType.Int32, cpyId);
			// dt is passed by ref and assigned by this call; the adapter returned alongside it is
			// kept for Save.
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
			// Lets that column accept nulls in new or edited rows; if the name is not in the
			// table, Columns returns null and this line throws.
			dt.Columns[lm.iwe(381126)].AllowDBNull = true;
			return new Grp_Ws_Way_Table(dt);
		}
		/// <summary>
		/// Same shape as GetByCpyId, but filtered on mefId, with a blank line inside the text and a
		/// different column opened to nulls.
		/// </summary>
		public static Grp_Ws_Way_Table GetByMefId(int mefId)
		{
			SP_DataTable dt = default;
			DbCommand cmd = default;
			string queryBuilder = "";
			queryBuilder += lm.iwe(383464) + Environment.NewLine;
			queryBuilder += lm.iwe(382744) + Environment.NewLine;
			queryBuilder += lm.iwe(382692) + Environment.NewLine;
			queryBuilder += lm.iwe(382563) + Environment.NewLine;
			queryBuilder += lm.iwe(382816) + Environment.NewLine;
			queryBuilder += lm.iwe(382554) + Environment.NewLine;
			queryBuilder += Environment.NewLine;
			queryBuilder += lm.iwe(382628) + Environment.NewLine;
			queryBuilder += lm.iwe(382668) + Environment.NewLine;
			queryBuilder += lm.iwe(382701) + Environment.NewLine;
			queryBuilder += lm.iwe(382653) + Environment.NewLine;
			queryBuilder += lm.iwe(383259) + Environment.NewLine;
			queryBuilder += lm.iwe(382521) + Environment.NewLine;
			dt = null;
			cmd = ConnexionManager.PlmMain.GetCommand(queryBuilder);
			ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(383407), DbType.Int32, mefId);
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
			dt.Columns[lm.iwe(382539)].AllowDBNull = true;
			return new Grp_Ws_Way_Table(dt);
		}
		/// <summary>
		/// Same as GetByCpyId with its own text and parameter name, but it relaxes no column's null
		/// rule.
		/// </summary>
		public static Grp_Ws_Way_Table GetTblByCpyId(int cpyId)
		{
			SP_DataTable dt = default;
			DbCommand cmd = default;
			string queryBuilder = "";
			queryBuilder += lm.iwe(385661) + Environment.NewLine;
			queryBuilder += lm.iwe(385642) + Environment.NewLine;
			queryBuilder += lm.iwe(386510) + Environment.NewLine;
			queryBuilder += lm.iwe(385689) + Environment.NewLine;
			queryBuilder += lm.iwe(385654) + Environment.NewLine;
			queryBuilder += lm.iwe(387436) + Environment.NewLine;
			queryBuilder += lm.iwe(387506) + Environment.NewLine;
			dt = null;
			cmd = ConnexionManager.PlmMain.GetCommand(queryBuilder);
			ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(387476), DbType.Int32, cpyId);
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
			return new Grp_Ws_Way_Table(dt);
		}
		public static Grp_Ws_Way_Table GetByGrpId(int grpId)
		{
			// The grpId lookup goes through GetSPById, which receives dataAdapter by ref and so
			// replaces it like the other loaders.
			return new Grp_Ws_Way_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(387248), lm.iwe(387182), grpId, ref dataAdapter, ""));
		}
		/// <summary>
		/// Returns a plain DataTable. cpyId is concatenated into the text, and nestingType picks
		/// the list of codes that is written between lm.iwe(389166) and lm.iwe(390141).
		/// </summary>
		public static DataTable GetWsCutForGrp(int cpyId, NestingType nestingType)
		{
			SP_DataTable dt = null;
			string queryBuilder = "";
			queryBuilder += lm.iwe(388212) + Environment.NewLine;
			queryBuilder += lm.iwe(388224) + Environment.NewLine;
			queryBuilder += lm.iwe(388165) + Environment.NewLine;
			queryBuilder += lm.iwe(389106) + Environment.NewLine;
			queryBuilder += lm.iwe(387173) + Environment.NewLine;
			queryBuilder += lm.iwe(388201) + Environment.NewLine;
			queryBuilder += lm.iwe(389226) + Environment.NewLine;
			queryBuilder += lm.iwe(389277) + Environment.NewLine;
			queryBuilder += lm.iwe(389217) + Environment.NewLine;
			queryBuilder += lm.iwe(388411) + Environment.NewLine;
			queryBuilder += lm.iwe(388000) + Environment.NewLine;
			queryBuilder += lm.iwe(388107) + Environment.NewLine;
			queryBuilder += lm.iwe(388963) + Environment.NewLine;
			queryBuilder += lm.iwe(388133) + cpyId.ToString() + Environment.NewLine;
			// Chute writes four codes and Roll writes five. The default value writes all nine,
			// Chute's four followed by Roll's five. Any other value adds no list line at all.
			if (nestingType == NestingType.Chute)
			{
				queryBuilder += lm.iwe(389166) + 1.ToString() + lm.iwe(390139) + 131073.ToString() + lm.iwe(390139) + 65537.ToString() + lm.iwe(390139) + 262145.ToString() + lm.iwe(390141) + Environment.NewLine;
			}
			else if (nestingType == NestingType.Roll)
			{
				queryBuilder += lm.iwe(389166) + 7.ToString() + lm.iwe(390139) + 196615.ToString() + lm.iwe(390139) + 65543.ToString() + lm.iwe(390139) + 262151.ToString() + lm.iwe(390139) + 131079.ToString() + lm.iwe(390141) + Environment.NewLine;
			}
			else if (nestingType == default(NestingType))
			{
				queryBuilder += lm.iwe(389166) + 1.ToString() + lm.iwe(390139) + 131073.ToString() + lm.iwe(390139) + 65537.ToString() + lm.iwe(390139) + 262145.ToString() + lm.iwe(390139) + 7.ToString() + lm.iwe(390139) + 196615.ToString() + lm.iwe(390139) + 65543.ToString() + lm.iwe(390139) + 262151.ToString() + lm.iwe(390139) + 131079.ToString() + lm.iwe(390141) + Environment.NewLine;
			}
			queryBuilder += lm.iwe(390038) + Environment.NewLine;
			// Runs the text directly, without a DbCommand or parameters.
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(queryBuilder, ref dt);
			// A four-column composite key lets callers use Rows.Find with four values and makes
			// the table reject rows that repeat all four.
			dt.PrimaryKey = new DataColumn[]
			{
				dt.Columns[lm.iwe(390473)],
				dt.Columns[lm.iwe(390406)],
				dt.Columns[lm.iwe(390322)],
				dt.Columns[lm.iwe(390800)]
			};
			return dt;
		}
		public static string QueryDeleteWayForCompany(int cpyId)
		{
			// Only builds the delete text for the company; the caller must run it.
			return lm.iwe(392043) + Environment.NewLine + lm.iwe(391970) + Environment.NewLine + lm.iwe(391909) + cpyId.ToString();
		}
		public static void Save(Grp_Ws_Way_Table tblGrp_Ws_Way)
		{
			// Pushes the table's changes through the adapter kept by the last load.
			ConnexionManager.PlmMain.SaveTable(dataAdapter, tblGrp_Ws_Way);
		}
	}
}
