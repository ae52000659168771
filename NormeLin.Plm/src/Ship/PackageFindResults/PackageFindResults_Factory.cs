/*
 * Builds and runs SQL queries that join package rows in T_NESTBAR_NST to drawing, shipment,
 * assembly and piece tables, and wraps each result in a PackageFindResults_Table. The three Find
 * methods share one select list and filter by company id and a LIKE pattern on the piece name.
 * They differ mainly in how the F table is joined, and FindPkg combines both join shapes. The Get
 * methods take an optional connection that defaults to ConnexionManager.PlmMain. Every method
 * stores the adapter it gets back in the static dataAdapter field, so each call replaces the
 * adapter left by the previous one.
 */
using Jalvavel;
using NormeLin;
using ZalneBex.Enums;
using System;
using System.Data;
using System.Data.Common;
using NormeLin.Plm.Ship.Package;
namespace NormeLin.Plm.Ship.PackageFindResults
{
	public static class PackageFindResults_Factory
	{
		/// <summary>
		/// A single adapter for the whole class, overwritten by every query method here: it holds
		/// only the adapter from the latest call, whichever method made it.
		/// </summary>
		private static System.Data.Common.DbDataAdapter dataAdapter;

		/// <summary>
		/// Returns rows for company CPY_ID whose piece name P_NAM matches likePattern, with F
		/// joined through the package id. Any failure while building or running the query returns
		/// null instead of throwing.
		/// </summary>
		public static PackageFindResults_Table FindByAssNam(int CPY_ID, string likePattern, char likeEscapeChar = '!')
		{
			DbCommand command;
			try
			{
				string commandStr = "";
				commandStr += "SELECT" + Environment.NewLine;
				commandStr += "  N.N_N_PKG AS PKG_ID," + Environment.NewLine;
				commandStr += "  N.N_NAM AS PKG_NAM," + Environment.NewLine;
				commandStr += "  N.N_QTE AS PKG_QTY," + Environment.NewLine;
				commandStr += "  D.D_N_NID AS DWG_ID," + Environment.NewLine;
				commandStr += "  D.D_NAM AS DWG_NAM," + Environment.NewLine;
				commandStr += "  S.S_ID AS SHP_ID," + Environment.NewLine;
				commandStr += "  S.S_NAM AS SHP_NAM," + Environment.NewLine;
				commandStr += "  A.A_ID AS ASS_ID," + Environment.NewLine;
				commandStr += "  A.A_NAM AS ASS_NAM," + Environment.NewLine;
				commandStr += "  P.P_ID AS PCE_ID," + Environment.NewLine;
				commandStr += "  P.P_NAM AS PCE_NAM," + Environment.NewLine;
				commandStr += "  F.F_QTY AS PKG_DET_QTY," + Environment.NewLine;
				// Shipment detail quantity is the product of the piece, assembly and shipment
				// quantities on each joined row. For example, P_QTY 2, A_QTY 3 and S_Q 5 give 30.
				commandStr += "  P.P_QTY * A.A_QTY * S.S_Q AS SHP_DET_QTY" + Environment.NewLine;
				commandStr += "FROM [T_NESTBAR_NST] N" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_DWGASS_D_N_NASS] D" + Environment.NewLine;
				commandStr += "      ON [N].[N_N_NID] = [D].[D_N_NID]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_SHPDWG_S_D_NDWG] S" + Environment.NewLine;
				commandStr += "      ON [D].[D_N_NID] = [S].[S_N_D_NDWG]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_ASSSHP_A_S_NSHP] A" + Environment.NewLine;
				commandStr += "      ON [S].[S_ID] = [A].[A_N_S_NSHP]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_PCEASS_P_A_NASS] P" + Environment.NewLine;
				commandStr += "      ON [A].[A_ID] = [P].[P_N_A_NASS]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_PCENST_F_N_NNST] F" + Environment.NewLine;
				// F is matched on the package id here, so PKG_DET_QTY comes from the package-keyed
				// table. FindByPceNam matches F on the shipment id instead.
				commandStr += "      ON [N].[N_N_PKG] = [F].[F_N_N_NNST]" + Environment.NewLine;
				commandStr += "WHERE" + Environment.NewLine;
				commandStr += "  N.N_CPY_NID = @CPY_ID" + Environment.NewLine;
				// The same company id filters both the package rows and the piece rows, so a row
				// survives only if both belong to CPY_ID.
				commandStr += "  AND P.P_N_NID = @CPY_ID" + Environment.NewLine;
				// ESCAPE makes the @likeEscapeChar character mark the next pattern character as
				// literal, which the pattern prepared below relies on.
				commandStr += "  AND P.P_NAM LIKE @NamePattern ESCAPE @likeEscapeChar" + Environment.NewLine;
				// Pieces whose P_AGE is zero are left out.
				commandStr += "  AND P.P_AGE <> 0" + Environment.NewLine;
				commandStr += "ORDER BY" + Environment.NewLine;
				commandStr += "  P.P_NAM" + Environment.NewLine;
				// Trim drops the trailing newline left by the last appended line. ToString on a
				// string returns the same text.
				command = ConnexionManager.PlmMain.GetCommand(commandStr.ToString().Trim());
				ConnexionManager.PlmMain.AddParameter(command, "@CPY_ID", DbType.Int32, CPY_ID);
				// Each % in the caller's pattern is prefixed with the escape character so it
				// matches a literal percent sign rather than any text. With the default '!', "10%"
				// becomes "10!%".
				ConnexionManager.PlmMain.AddParameter(command, "@NamePattern", DbType.String, likePattern.Replace("%", likeEscapeChar.ToString() + "%"));
				ConnexionManager.PlmMain.AddParameter(command, "@likeEscapeChar", DbType.String, likeEscapeChar);
				SP_DataTable DT_Tmp = null;
				// DT_Tmp is filled through the ref argument, and the returned adapter replaces the
				// shared static one.
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref DT_Tmp, false);
				return new PackageFindResults_Table(DT_Tmp);
			}
			catch
			{
				// Any exception yields null, including the one a null likePattern raises at
				// Replace, so callers must check for null before using the table.
				return null;
			}
		}

		/// <summary>
		/// Runs the same select list and filters as FindByAssNam, but F is joined to the shipment
		/// by S_ID, so PKG_DET_QTY comes from the shipment-keyed table. It also returns null on any
		/// failure.
		/// </summary>
		public static PackageFindResults_Table FindByPceNam(int CPY_ID, string likePattern, char likeEscapeChar = '!')
		{
			DbCommand command;
			try
			{
				string commandStr = "";
				commandStr += "SELECT" + Environment.NewLine;
				commandStr += "  N.N_N_PKG AS PKG_ID," + Environment.NewLine;
				commandStr += "  N.N_NAM AS PKG_NAM," + Environment.NewLine;
				commandStr += "  N.N_QTE AS PKG_QTY," + Environment.NewLine;
				commandStr += "  D.D_N_NID AS DWG_ID," + Environment.NewLine;
				commandStr += "  D.D_NAM AS DWG_NAM," + Environment.NewLine;
				commandStr += "  S.S_ID AS SHP_ID," + Environment.NewLine;
				commandStr += "  S.S_NAM AS SHP_NAM," + Environment.NewLine;
				commandStr += "  A.A_ID AS ASS_ID," + Environment.NewLine;
				commandStr += "  A.A_NAM AS ASS_NAM," + Environment.NewLine;
				commandStr += "  P.P_ID AS PCE_ID," + Environment.NewLine;
				commandStr += "  P.P_NAM AS PCE_NAM," + Environment.NewLine;
				commandStr += "  F.F_QTY AS PKG_DET_QTY," + Environment.NewLine;
				commandStr += "  P.P_QTY * A.A_QTY * S.S_Q AS SHP_DET_QTY" + Environment.NewLine;
				commandStr += "FROM [T_NESTBAR_NST] N" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_DWGASS_D_N_NASS] D" + Environment.NewLine;
				commandStr += "      ON [N].[N_N_NID] = [D].[D_N_NID]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_SHPDWG_S_D_NDWG] S" + Environment.NewLine;
				commandStr += "      ON [D].[D_N_NID] = [S].[S_N_D_NDWG]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_ASSSHP_A_S_NSHP] A" + Environment.NewLine;
				commandStr += "      ON [S].[S_ID] = [A].[A_N_S_NSHP]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_PCEASS_P_A_NASS] P" + Environment.NewLine;
				commandStr += "      ON [A].[A_ID] = [P].[P_N_A_NASS]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_PCENST_F_N_NSHP] F" + Environment.NewLine;
				// Joining F on the shipment id gives one row per F row of that shipment for each
				// piece row.
				commandStr += "      ON [S].[S_ID] = [F].[F_N_N_NSHP]" + Environment.NewLine;
				commandStr += "WHERE" + Environment.NewLine;
				commandStr += "  N.N_CPY_NID = @CPY_ID" + Environment.NewLine;
				commandStr += "  AND P.P_N_NID = @CPY_ID" + Environment.NewLine;
				commandStr += "  AND P.P_NAM LIKE @NamePattern ESCAPE @likeEscapeChar" + Environment.NewLine;
				commandStr += "  AND P.P_AGE <> 0" + Environment.NewLine;
				commandStr += "ORDER BY" + Environment.NewLine;
				commandStr += "  P.P_NAM" + Environment.NewLine;
				command = ConnexionManager.PlmMain.GetCommand(commandStr.ToString().Trim());
				ConnexionManager.PlmMain.AddParameter(command, "@CPY_ID", DbType.Int32, CPY_ID);
				ConnexionManager.PlmMain.AddParameter(command, "@NamePattern", DbType.String, likePattern.Replace("%", likeEscapeChar.ToString() + "%"));
				ConnexionManager.PlmMain.AddParameter(command, "@likeEscapeChar", DbType.String, likeEscapeChar);
				SP_DataTable DT_Tmp = null;
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref DT_Tmp);
				return new PackageFindResults_Table(DT_Tmp);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Concatenates the two join shapes with UNION ALL. The first half joins F by shipment id
		/// and the second by package id, and both halves use identical filters and parameters.
		/// UNION ALL keeps duplicates, so a piece reached through both paths appears twice, once
		/// per F source. Failures return null, as in the other Find methods.
		/// </summary>
		public static PackageFindResults_Table FindPkg(int CPY_ID, string likePattern, char likeEscapeChar = '!')
		{
			DbCommand command;
			try
			{
				string commandStr = "";
				commandStr += "SELECT" + Environment.NewLine;
				commandStr += "  N.N_N_PKG AS PKG_ID," + Environment.NewLine;
				commandStr += "  N.N_NAM AS PKG_NAM," + Environment.NewLine;
				commandStr += "  N.N_QTE AS PKG_QTY," + Environment.NewLine;
				commandStr += "  D.D_N_NID AS DWG_ID," + Environment.NewLine;
				commandStr += "  D.D_NAM AS DWG_NAM," + Environment.NewLine;
				commandStr += "  S.S_ID AS SHP_ID," + Environment.NewLine;
				commandStr += "  S.S_NAM AS SHP_NAM," + Environment.NewLine;
				commandStr += "  A.A_ID AS ASS_ID," + Environment.NewLine;
				commandStr += "  A.A_NAM AS ASS_NAM," + Environment.NewLine;
				commandStr += "  P.P_ID AS PCE_ID," + Environment.NewLine;
				commandStr += "  P.P_NAM AS PCE_NAM," + Environment.NewLine;
				commandStr += "  F.F_QTY AS PKG_DET_QTY," + Environment.NewLine;
				commandStr += "  P.P_QTY * A.A_QTY * S.S_Q AS SHP_DET_QTY" + Environment.NewLine;
				commandStr += "FROM [T_NESTBAR_NST] N" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_DWGASS_D_N_NASS] D" + Environment.NewLine;
				commandStr += "      ON [N].[N_N_NID] = [D].[D_N_NID]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_SHPDWG_S_D_NDWG] S" + Environment.NewLine;
				commandStr += "      ON [D].[D_N_NID] = [S].[S_N_D_NDWG]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_ASSSHP_A_S_NSHP] A" + Environment.NewLine;
				commandStr += "      ON [S].[S_ID] = [A].[A_N_S_NSHP]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_PCEASS_P_A_NASS] P" + Environment.NewLine;
				commandStr += "      ON [A].[A_ID] = [P].[P_N_A_NASS]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_PCENST_F_N_NSHP] F" + Environment.NewLine;
				commandStr += "      ON [S].[S_ID] = [F].[F_N_N_NSHP]" + Environment.NewLine;
				commandStr += "WHERE" + Environment.NewLine;
				commandStr += "  N.N_CPY_NID = @CPY_ID" + Environment.NewLine;
				commandStr += "  AND P.P_N_NID = @CPY_ID" + Environment.NewLine;
				commandStr += "  AND P.P_NAM LIKE @NamePattern ESCAPE @likeEscapeChar" + Environment.NewLine;
				commandStr += "  AND P.P_AGE <> 0" + Environment.NewLine;
				commandStr += "" + Environment.NewLine;
				// Both SELECTs must keep the same column count and order for the union to run, so
				// a column added to one half must be added to the other.
				commandStr += "UNION ALL" + Environment.NewLine;
				commandStr += "" + Environment.NewLine;
				commandStr += "SELECT" + Environment.NewLine;
				commandStr += "  N.N_N_PKG AS PKG_ID," + Environment.NewLine;
				commandStr += "  N.N_NAM AS PKG_NAM," + Environment.NewLine;
				commandStr += "  N.N_QTE AS PKG_QTY," + Environment.NewLine;
				commandStr += "  D.D_N_NID AS DWG_ID," + Environment.NewLine;
				commandStr += "  D.D_NAM AS DWG_NAM," + Environment.NewLine;
				commandStr += "  S.S_ID AS SHP_ID," + Environment.NewLine;
				commandStr += "  S.S_NAM AS SHP_NAM," + Environment.NewLine;
				commandStr += "  A.A_ID AS ASS_ID," + Environment.NewLine;
				commandStr += "  A.A_NAM AS ASS_NAM," + Environment.NewLine;
				commandStr += "  P.P_ID AS PCE_ID," + Environment.NewLine;
				commandStr += "  P.P_NAM AS PCE_NAM," + Environment.NewLine;
				commandStr += "  F.F_QTY AS PKG_DET_QTY," + Environment.NewLine;
				commandStr += "  P.P_QTY * A.A_QTY * S.S_Q AS SHP_DET_QTY" + Environment.NewLine;
				commandStr += "FROM [T_NESTBAR_NST] N" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_DWGASS_D_N_NASS] D" + Environment.NewLine;
				commandStr += "      ON [N].[N_N_NID] = [D].[D_N_NID]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_SHPDWG_S_D_NDWG] S" + Environment.NewLine;
				commandStr += "      ON [D].[D_N_NID] = [S].[S_N_D_NDWG]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_ASSSHP_A_S_NSHP] A" + Environment.NewLine;
				commandStr += "      ON [S].[S_ID] = [A].[A_N_S_NSHP]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_PCEASS_P_A_NASS] P" + Environment.NewLine;
				commandStr += "      ON [A].[A_ID] = [P].[P_N_A_NASS]" + Environment.NewLine;
				commandStr += "  INNER JOIN" + Environment.NewLine;
				commandStr += "    [T_PCENST_F_N_NNST] F" + Environment.NewLine;
				commandStr += "      ON [N].[N_N_PKG] = [F].[F_N_N_NNST]" + Environment.NewLine;
				commandStr += "" + Environment.NewLine;
				commandStr += "WHERE" + Environment.NewLine;
				commandStr += "  N.N_CPY_NID = @CPY_ID" + Environment.NewLine;
				// These filters repeat the first half's conditions and reuse the same parameters,
				// so each parameter is bound only once below.
				commandStr += "AND P.P_N_NID = @CPY_ID" + Environment.NewLine;
				commandStr += "AND P.P_NAM LIKE @NamePattern ESCAPE @likeEscapeChar" + Environment.NewLine;
				commandStr += "AND P.P_AGE <> 0" + Environment.NewLine;
				commandStr += "" + Environment.NewLine;
				// The single ORDER BY after the second SELECT sorts the combined result, not just
				// the second half.
				commandStr += "ORDER BY" + Environment.NewLine;
				commandStr += "  P.P_NAM" + Environment.NewLine;
				command = ConnexionManager.PlmMain.GetCommand(commandStr.ToString().Trim());
				ConnexionManager.PlmMain.AddParameter(command, "@CPY_ID", DbType.Int32, CPY_ID);
				ConnexionManager.PlmMain.AddParameter(command, "@NamePattern", DbType.String, likePattern.Replace("%", likeEscapeChar.ToString() + "%"));
				ConnexionManager.PlmMain.AddParameter(command, "@likeEscapeChar", DbType.String, likeEscapeChar);
				SP_DataTable DT_Tmp = null;
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref DT_Tmp);
				return new PackageFindResults_Table(DT_Tmp);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Lists the packages of company cpyId with their shipment and drawing, keeping only rows
		/// with N_N_LDFK equal to 0 and a nonzero N_AGE. Unlike the Find methods it has no
		/// try/catch, so database errors reach the caller.
		/// </summary>
		public static PackageFindResults_Table GetNotDeliveredByCpyId(int cpyId, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			DbCommand command;
			SP_DataTable DT_Tmp = null;
			string SQ = "SELECT" + Environment.NewLine;
			// PKG_STT is a 0/1 flag: 1 when N_STT_NID equals the value substituted for {0} below,
			// and 0 otherwise.
			SQ += "[PKG_STT] = CASE [N].[N_STT_NID]" + Environment.NewLine;
			SQ += "WHEN {0} THEN 1" + Environment.NewLine;
			SQ += "ELSE 0" + Environment.NewLine;
			SQ += "END," + Environment.NewLine;
			SQ += "[S].[S_ID]  AS [SHP_ID]," + Environment.NewLine;
			SQ += "[S].[S_NAM]  AS [SHP_NAM]," + Environment.NewLine;
			SQ += "[D].[D_N_NID]  AS [DWG_ID]," + Environment.NewLine;
			SQ += "[D].[D_NAM]  AS [DWG_NAM]," + Environment.NewLine;
			SQ += "[N].[N_NUM]," + Environment.NewLine;
			SQ += "[N].[N_N_MCHD]" + Environment.NewLine;
			// The READUNCOMMITTED table hints let the read proceed without waiting on locks, so
			// rows from uncommitted changes may appear.
			SQ += "FROM [T_NESTBAR_NST] N (READUNCOMMITTED)" + Environment.NewLine;
			SQ += "JOIN [T_DWGASS_D_N_NASS] D (READUNCOMMITTED) ON [N].[N_N_NID] = [D].[D_N_NID]" + Environment.NewLine;
			SQ += "JOIN [T_SHPDWG_S_D_NDWG] S (READUNCOMMITTED) ON [D].[D_N_NID] = [S].[S_N_D_NDWG]" + Environment.NewLine;
			SQ += "WHERE N.N_CPY_NID = @CPYID AND [N].[N_N_LDFK] = 0 AND N.N_AGE != 0";
			// string.Format replaces {0} with 4. Any literal braces later added to SQ would have
			// to be doubled, or Format throws.
			SQ = string.Format(SQ, 4);
			command = cnxObject.GetCommand(SQ);
			// Only the company id is bound as a parameter; the 4 above is formatted into the text.
			cnxObject.AddIntParameter(command, "@CPYID", cpyId);
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref DT_Tmp);
			return new PackageFindResults_Table(DT_Tmp);
		}

		public static PackageFindResults_Table GetById(int iIdPackage, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			return new PackageFindResults_Table(cnxObject.GetSPById("SP_SHP_PackageFindResults_GetById", "@INID", iIdPackage, ref dataAdapter, ""));
		}

		/// <summary>
		/// Returns a row for each drawing and shipment reachable from package pkgId, with that
		/// shipment's S_S_STLMSH column. Only package rows whose N_AGE equals 4 qualify, and
		/// exceptions are not caught.
		/// </summary>
		public static PackageFindResults_Table GetByIdWithShipment(int pkgId, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			DbCommand command;
			SP_DataTable DT_Tmp = null;
			// The -- starts a SQL line comment, so the rest of this line is ignored. The appended
			// newline ends the comment; without it the column list would be commented out too.
			string SQ = $"SELECT --top(2000)  #23349" + Environment.NewLine;
			SQ += $"[N].[N_N_PKG]  AS [PKG_ID]," + Environment.NewLine;
			SQ += $"[S].[S_ID]  AS [SHP_ID]," + Environment.NewLine;
			SQ += $"[S].[S_S_STLMSH]" + Environment.NewLine;
			SQ += $"FROM [T_NESTBAR_NST] N (READUNCOMMITTED) " + Environment.NewLine;
			SQ += $"JOIN [T_DWGASS_D_N_NASS] D (READUNCOMMITTED) ON [N].[N_N_NID] = [D].[D_N_NID]" + Environment.NewLine;
			SQ += $"JOIN [T_SHPDWG_S_D_NDWG] S (READUNCOMMITTED) ON [D].[D_N_NID] = [S].[S_N_D_NDWG]" + Environment.NewLine;
			// {4} in this interpolated string is a constant expression, so the SQL text contains
			// the literal 4. Any literal braces added here would need doubling.
			SQ += $"WHERE N.N_N_PKG = @PKGID AND [N].N_AGE = {4}" + Environment.NewLine;
			command = cnxObject.GetCommand(SQ);
			cnxObject.AddParameter(command, "@PKGID", DbType.Int32, pkgId);
			dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref DT_Tmp);
			return new PackageFindResults_Table(DT_Tmp);
		}
	}

}
