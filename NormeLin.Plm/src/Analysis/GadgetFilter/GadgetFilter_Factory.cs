/*
 * Loads and saves gadget filter rows through ConnexionManager.PlmMain and wraps each loaded result
 * in a GadgetFilter_Table. GetAll, SetAll and GetByGadgetId call stored procedures. GetAllWithDef
 * instead builds a T-SQL batch over sys.Tables and sys.Columns that lists candidate table and
 * column pairs. The static adapter field links each load to the later Save that writes changes
 * back. DeleteAll and NbEnregistrement call stored procedures directly and use neither a table nor
 * the adapter.
 */
using System;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.Analysis.GadgetFilter
{
	/// <summary>
	/// Every loader stores its data adapter in the shared field dataAdapter. Save writes through whichever
	/// adapter the most recent load left there, so load the same way before saving.
	/// </summary>
	public static class GadgetFilter_Factory
	{
		/// <summary>
		/// Null until the first loader runs.
		/// </summary>
		private static DbDataAdapter dataAdapter;

		public static GadgetFilter_Table GetAll()
		{
			return new GadgetFilter_Table(ConnexionManager.PlmMain.GetSPAll("PRIROBEX_GADGET_FILTER_Get", ref GadgetFilter_Factory.dataAdapter));
		}

		/// <summary>
		/// Rows describe catalog columns, not stored filters: GAD_ID, GFL_ID, GFL_NAM, GFL_CLM2 and
		/// GFL_RQT come back NULL and CPY_ID is 0. Any exception while building or running the
		/// batch returns null, so callers must check for it.
		/// </summary>
		public static GadgetFilter_Table GetAllWithDef(int? gadId = null)
		{
			try
			{
				// Every fragment ends with a line break, so the leading --GetAllWithDef comment
				// and any later "--" line cannot swallow the next fragment.
				var req = $@"--GetAllWithDef
begin
{Environment.NewLine}";
				req += $@"SELECT DISTINCT 0 AS CPY_ID, 
{Environment.NewLine}";
				req += $@"NULL AS GAD_ID
{Environment.NewLine}";
				req += $@", NULL AS GFL_ID
{Environment.NewLine}";
				req += $@", NULL AS GFL_NAM
{Environment.NewLine}";
				req += $@", T.name AS GFL_TBL
{Environment.NewLine}";
				req += $@", C.name AS GFL_CLM
{Environment.NewLine}";
				req += $@", NULL AS GFL_CLM2
{Environment.NewLine}";
				req += $@", NULL AS GFL_RQT
{Environment.NewLine}";
				// GFL_TYP is 1 when the table name contains FILTRE and 0 otherwise; for example,
				// DEV_SOCIETE gives 0.
				req += $@", CAST ( CASE WHEN T.name LIKE '%FILTRE%' THEN 1 ELSE 0 END AS BIT)  AS GFL_TYP
{Environment.NewLine}";
				req += $@" FROM sys.Tables T
{Environment.NewLine}";
				req += $@"INNER JOIN sys.Columns C ON T.[object_id] = C.[object_id]
{Environment.NewLine}";
				// In T-SQL LIKE, [_] is a literal underscore while a bare _ matches any one
				// character, so this drops names containing _BIS but keeps, say, XBIS.
				req += $@"WHERE T.name NOT LIKE '%[_]BIS%'
{Environment.NewLine}";
				req += $@"AND (T.name LIKE 'DEV_SOCIETE' OR T.name LIKE 'PRIROBEX[_]ETA[_]ENTREPOT%' OR T.name LIKE 'depot[_]details'
{Environment.NewLine}";
				req += $@"	OR T.name LIKE 'SUIVI_ARTICLE_V2' OR T.name LIKE 'ARTICLE_DETAIL_V2' OR T.name LIKE 'PRIROBEX_CONSOMMATION_BANDE' OR T.name LIKE 'CLIENT_OUVRAGE' OR T.name LIKE 'DEV_TYPE_OUVRAGE'
{Environment.NewLine}";
				req += $@"	OR T.name LIKE 'PRIROBEX_ENTETE_ETAPE' OR T.name LIKE 'PRIROBEX_CATALOGUE_PLMESQUISSE' OR T.name LIKE 'PRIROBEX_ETAPE' OR T.name LIKE 'PLMWPGTT' 
{Environment.NewLine}";
				req += $@"	OR T.name NOT LIKE 'SP_%')
{Environment.NewLine}";
				// These exclusions trim single columns rather than whole tables: DEV_GROUPE loses
				// columns ending in UI, DEV_SOCIETE loses ID_UTILISATEUR, and DEV_PERSONNE keeps
				// only PERS_NOM.
				req += $@"AND NOT (T.name LIKE 'DEV_GROUPE' AND C.name LIKE '%UI')
{Environment.NewLine}";
				req += $@"AND NOT (T.name LIKE 'DEV_SOCIETE' AND C.name LIKE 'ID_UTILISATEUR')
{Environment.NewLine}";
				req += $@"AND NOT (T.name LIKE 'PLMWPGTT')
{Environment.NewLine}";
				req += $@"AND (T.name NOT LIKE 'DEV_PERSONNE' OR C.name LIKE 'PERS_NOM')
{Environment.NewLine}";
				req += $@"AND T.name NOT LIKE '%[_]UTF8'
{Environment.NewLine}";
				// Both branches emit an SQL comment. The appended line begins with "--". The
				// "--" in the else branch ends with its own line break, so the next appended
				// line stays active.
				if (gadId.HasValue)
				{
					req += $@"--    AND T.name LIKE '%'+(SELECT CAST(E.STRING AS NVARCHAR(100)) FROM PRIROBEX_GADGET G WHERE G.GAD_ID = {gadId.Value})+'%'
{Environment.NewLine}";
				}
				else
				{
					req += $"--{Environment.NewLine}";
				}
				req += $@"    AND T.name NOT LIKE '%TEMP%'
{Environment.NewLine}";
				req += $@"    AND T.name NOT LIKE '%[_]OBSO%'
{Environment.NewLine}";
				req += $@"    AND T.name NOT LIKE '%[_]TRANSLATE%'
{Environment.NewLine}";
				req += $@"    AND T.name NOT LIKE '%[_]ZZ%'
{Environment.NewLine}";
				req += $@"    AND T.name NOT LIKE '%[_]%[_]SAV%'
{Environment.NewLine}";
				req += $@"    AND T.name NOT LIKE '%[_]SAV%'
{Environment.NewLine}";
				req += $@"    AND NOT (T.name LIKE 'PRIROBEX_COMP%')
{Environment.NewLine}";
				// GFL_TYP is fixed per table, so this keeps each table's columns together, sorted
				// by column name.
				req += $@"ORDER BY T.name, GFL_TYP, C.name
{Environment.NewLine}";
				req += $@"end
{Environment.NewLine}";
				var cmd = ConnexionManager.PlmMain.GetCommand(req);
				SP_DataTable tab = null;
				// The adapter from this catalog query replaces the shared one for the next Save.
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tab);
				return new GadgetFilter_Table(tab);
			}
			catch
			{
				return null;
			}
		}

		public static GadgetFilter_Table GetByGadgetId(int iIdGadget)
		{
			return new GadgetFilter_Table(ConnexionManager.PlmMain.GetSPById("PRIROBEX_GADGET_FILTER_Get_By_Gadget", "@GAD_ID", iIdGadget, ref GadgetFilter_Factory.dataAdapter, ""));
		}

		/// <summary>
		/// Refills the given table in place instead of returning a new one, and replaces dataAdapter the
		/// same way GetAll does.
		/// </summary>
		public static void SetAll(SOLVEVAN_Table tbl)
		{
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("PRIROBEX_GADGET_FILTER_Get", ref GadgetFilter_Factory.dataAdapter));
		}

		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("PRIROBEX_GADGET_FILTER_DeleteAll");
		}

		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("PRIROBEX_GADGET_FILTER_NbEnr");
		}

		public static void Save(GadgetFilter_Table tblGadgetFilter)
		{
			// The table argument is not checked against the query that filled the adapter.
			ConnexionManager.PlmMain.SaveTable(GadgetFilter_Factory.dataAdapter, tblGadgetFilter);
		}
		
	}
}
