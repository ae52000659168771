/*
 * Runs read queries against KEYASS_ITEM, sometimes joined with PIECE, KEYASS, MATERIAL, NESTING or
 * MANUFACTURINGFILE data, and wraps each result in a KeyAss_Item_Table. Each reader gets a data
 * adapter from the connection object together with the filled table and keeps that adapter in the
 * static dataAdapter field, which Save then uses to write a table back. FillKeyAssItem changes a
 * loaded table in memory only, by adding or removing rows for one assembly and piece pair.
 * GetInsertKeyAssItem only builds an INSERT command for the caller to run. Changes reach the
 * database only through Save, so callers load with a reader, edit the table, then call Save with
 * no other read from this factory in between.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using ValvoNia.Base;


namespace NormeLin.Plm.KeyAss_Item
{
    /// <summary>
    /// Static factory over the KEYASS_ITEM table. Every read stores its data adapter in the shared
    /// field dataAdapter, so Save writes through the adapter of whichever read ran last, not necessarily
    /// the one that produced the table being saved.
    /// </summary>
    public static class KeyAss_Item_Factory
    {
        /// <summary>
        /// Assigned by every Get method that runs a query and read only by Save. FillKeyAssItem and
        /// GetInsertKeyAssItem leave it untouched. It stays null until the first read.
        /// </summary>
        static DbDataAdapter dataAdapter;

        /// <summary>
        /// Loads every row through the named factory entry on the main connection. The out argument
        /// writes the adapter straight into the shared field.
        /// </summary>
        public static KeyAss_Item_Table GetAll()
		{
			return new KeyAss_Item_Table(ConnexionManager.PlmMain.GetSPAll(Jalvavel.Solrozo.Base.KeyAss_Item.FACTORY, out dataAdapter));
		}
	
        /// <summary>
        /// Filters on the column named by the KEYASS_ID constant and passes assId as its value.
        /// </summary>
        public static KeyAss_Item_Table GetByAssId(int assId)
		{
			return new KeyAss_Item_Table(ConnexionManager.PlmMain.GetSPById(Jalvavel.Solrozo.Base.KeyAss_Item.FACTORY, Jalvavel.Solrozo.Base.KeyAss_Item.KEYASS_ID, assId, out dataAdapter));
		}
	
        /// <summary>
        /// Filters on ASS_ID alone. INSTANCENUMBER appears only among the selected columns.
        /// Ordering by KEYASS_ITEM_ID keeps the row order the same from one call to the next.
        /// </summary>
        public static KeyAss_Item_Table GetByAssIdAndInstanceNumber(int assId)
		{
			string sqlCmd = string.Empty;

			// This eight-column list of KEYASS_ITEM fields is repeated in several readers below,
			// so their tables share the same columns.
			sqlCmd += "SELECT" + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_ID," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_CREDAT," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_MODDAT," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_CREUSR," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_MODUSR," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.ASS_ID," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.PCE_ID," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.INSTANCENUMBER" + Environment.NewLine;
			sqlCmd += "FROM dbo.KEYASS_ITEM WHERE ASS_ID = @ASS_ID" + Environment.NewLine;
			sqlCmd += "ORDER BY KEYASS_ITEM_ID";

			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);

            ConnexionManager.PlmMain.AddParameter(cmd, "@ASS_ID", DbType.Int32, assId);

            SP_DataTable splqi = null;
			// The adapter is returned and the filled table comes back through splqi. Both are
			// built from the same command, so the adapter that Save later uses matches this
			// query's columns.
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out splqi);

			return new KeyAss_Item_Table(splqi);
		}

        /// <summary>
        /// Filters on the column named by the PCE_ID constant and passes pceId as its value.
        /// </summary>
        public static KeyAss_Item_Table GetByPceId(int pceId)
		{
			return new KeyAss_Item_Table(ConnexionManager.PlmMain.GetSPById(Jalvavel.Solrozo.Base.KeyAss_Item.FACTORY, Jalvavel.Solrozo.Base.KeyAss_Item.PCE_ID, pceId, out dataAdapter));
		}
	
        /// <summary>
        /// Both conditions are joined with AND, so a row must match the piece and the assembly.
        /// </summary>
        public static KeyAss_Item_Table GetByPceIdAndAssId(int pceId, int assId)
		{
			string sqlCmd = string.Empty;

			sqlCmd += "SELECT" + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_ID," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_CREDAT," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_MODDAT," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_CREUSR," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_MODUSR," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.ASS_ID," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.PCE_ID," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.INSTANCENUMBER" + Environment.NewLine;
			sqlCmd += "FROM dbo.KEYASS_ITEM WHERE PCE_ID = @PCE_ID AND ASS_ID = @ASS_ID" + Environment.NewLine;
			sqlCmd += "ORDER BY KEYASS_ITEM_ID";

			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);

            ConnexionManager.PlmMain.AddParameter(cmd, "@PCE_ID", DbType.Int32, pceId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@ASS_ID", DbType.Int32, assId);

            SP_DataTable splqi = null;
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out splqi);

			return new KeyAss_Item_Table(splqi);
		}

        /// <summary>
        /// KEYASS is joined only to filter by assembly name. Only KEYASS_ITEM columns are selected,
        /// so the join narrows the rows without adding columns. Items whose ASS_ID has no KEYASS
        /// row are dropped by the INNER JOIN.
        /// </summary>
        public static KeyAss_Item_Table GetByPceIdAndAssName(int pceId, string assName)
		{
			string sqlCmd = string.Empty;

			sqlCmd += "SELECT" + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_ID," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_CREDAT," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_MODDAT," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_CREUSR," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_MODUSR," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.ASS_ID," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.PCE_ID," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.INSTANCENUMBER" + Environment.NewLine;
			sqlCmd += "FROM dbo.KEYASS_ITEM INNER JOIN dbo.KEYASS ON KEYASS_ITEM.ASS_ID = KEYASS.ASS_ID" + Environment.NewLine;
			sqlCmd += "WHERE PCE_ID = @PCE_ID AND ASS_NAM = @ASS_NAM" + Environment.NewLine;
			sqlCmd += "ORDER BY KEYASS_ITEM_ID";

			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);

            ConnexionManager.PlmMain.AddParameter(cmd, "@PCE_ID", DbType.Int32, pceId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@ASS_NAM", DbType.String, assName);

            SP_DataTable splqi = null;
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out splqi);

			return new KeyAss_Item_Table(splqi);
		}

        /// <summary>
        /// Selects KEYASS_ITEM.*, so the result has whatever columns the table currently has. It is
        /// limited to assemblies of CurrentCompany.ID with the given NOIMPORT value. There is no
        /// ORDER BY, so row order is not fixed.
        /// </summary>
        public static KeyAss_Item_Table GetForImport(int iNoImport)
		{
			try
			{
				string sqlCmd = "";
				sqlCmd = sqlCmd + "SELECT " + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.* FROM KEYASS_ITEM INNER JOIN KEYASS ON KEYASS_ITEM.ASS_ID = KEYASS.ASS_ID" + Environment.NewLine;
				sqlCmd = sqlCmd + "WHERE KEYASS.COM_ID = @COM_ID" + Environment.NewLine;
				sqlCmd = sqlCmd + "AND KEYASS_ITEM.NOIMPORT = @NOIMPORT" + Environment.NewLine;

				var cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);
				ConnexionManager.PlmMain.AddParameter(cmd, "@COM_ID", DbType.Int32, CurrentCompany.ID);
				ConnexionManager.PlmMain.AddParameter(cmd, "@NOIMPORT", DbType.Int32, iNoImport);

				SP_DataTable splqi = null;

				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out splqi, false, false);

				return new KeyAss_Item_Table(splqi);
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// Joins PIECE with an INNER JOIN, so an item whose PCE_ID has no PIECE row does not
        /// appear. There is no ORDER BY.
        /// </summary>
        public static KeyAss_Item_Table GetByAssIdWithPceInfo(int assId)
		{
			string sqlCmd = string.Empty;

			sqlCmd += "	select" + Environment.NewLine; 
			sqlCmd += "    KEYASS_ITEM.KEYASS_ITEM_ID ," + Environment.NewLine;
			sqlCmd += "    KEYASS_ITEM.KEYASS_ITEM_CREDAT ," + Environment.NewLine;
			sqlCmd += "    KEYASS_ITEM.KEYASS_ITEM_MODDAT ," + Environment.NewLine;
			sqlCmd += "    KEYASS_ITEM.KEYASS_ITEM_CREUSR ," + Environment.NewLine;
			sqlCmd += "    KEYASS_ITEM.KEYASS_ITEM_MODUSR ," + Environment.NewLine;
			sqlCmd += "    KEYASS_ITEM.ASS_ID ," + Environment.NewLine;
			sqlCmd += "    KEYASS_ITEM.PCE_ID ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_COD ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_NAM ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_DES ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_TYP ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_BBOX_LENGTHMM ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_BBOX_WIDTHMM ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_BBOX_THICKNESSMM ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_MAT ," + Environment.NewLine;
			sqlCmd += "    PIECE.MAT_ID ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_NETSURFACEM2 ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_GRAVITYCENTER_X ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_GRAVITYCENTER_Y ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_GRAVITYCENTER_Z ," + Environment.NewLine;
			sqlCmd += "    PIECE.NST_ID ," + Environment.NewLine;
			// PIECE.PCE_ID is aliased because KEYASS_ITEM.PCE_ID already fills the PCE_ID column
			// name in this result.
			sqlCmd += "    PIECE.PCE_ID AS Expr1 ," + Environment.NewLine;
			sqlCmd += "    PIECE.COM_ID ," + Environment.NewLine;
			sqlCmd += "    PIECE.DWG_ID ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_MASSKG ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_FABLENGTHMM ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_FABWIDTHMM ," + Environment.NewLine;
			sqlCmd += "    PIECE.PCE_SCANTLINGDIRECTION ," + Environment.NewLine;
            sqlCmd += "    PIECE.PCE_FABQUANTITY , " + Environment.NewLine;
            sqlCmd += "    PIECE.PCE_FABRATIO , " + Environment.NewLine;
            sqlCmd += "    PIECE.PCE_FABMASSKG , " + Environment.NewLine;

            sqlCmd += "    KEYASS_ITEM.INSTANCENUMBER" + Environment.NewLine;
			sqlCmd += "    FROM"+ Environment.NewLine;
			sqlCmd += "    dbo.PIECE INNER JOIN" + Environment.NewLine;
			sqlCmd += "    dbo.KEYASS_ITEM ON PIECE.PCE_ID = KEYASS_ITEM.PCE_ID" + Environment.NewLine;
			sqlCmd += "    WHERE KEYASS_ITEM.ASS_ID = @ASS_ID" + Environment.NewLine;

			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@ASS_ID", assId);

            SP_DataTable splqi = null;
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out splqi, false, false);

			return new KeyAss_Item_Table(splqi);
		}
	
        /// <summary>
        /// The set travels as one list parameter. The SQL reads it as a table and takes its PCE_ID
        /// column, so AddIntListParameter must expose a column with that name. If the set is empty,
        /// the subquery gives no values and no row matches.
        /// </summary>
        public static KeyAss_Item_Table GetByPceIds(HashSet<int> bradavanPceIds)
		{
			string sqlCmd = string.Empty;
			
			sqlCmd += "SELECT" + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_ID ," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_CREDAT ," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_MODDAT ," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_CREUSR ," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_MODUSR ," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.ASS_ID ," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.PCE_ID ," + Environment.NewLine;
			sqlCmd += "    KEYASS_ITEM.INSTANCENUMBER" + Environment.NewLine;
			sqlCmd += "FROM"+ Environment.NewLine;
			sqlCmd += "dbo.PIECE INNER JOIN" + Environment.NewLine;
			sqlCmd += "dbo.KEYASS_ITEM ON PIECE.PCE_ID = KEYASS_ITEM.PCE_ID" + Environment.NewLine;
			// The PIECE join adds no columns here. It only drops items whose piece row is missing.
			sqlCmd += "WHERE KEYASS_ITEM.PCE_ID IN (SELECT PCE_ID FROM @BRADAVAN_PCE_IDS)";

			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);

            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@BRADAVAN_PCE_IDS", bradavanPceIds);

			SP_DataTable splqi = null;
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out splqi);

			return new KeyAss_Item_Table(splqi);
		}

        /// <summary>
        /// Filters on the company of the piece, PIECE.COM_ID, not the company of the assembly. The
        /// list parameter must expose a COM_ID column for the subquery.
        /// </summary>
        public static KeyAss_Item_Table GetByComIds(HashSet<int> bradavanComIds)
		{
			string sqlCmd = string.Empty;
			sqlCmd += "SELECT" + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_ID ," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_CREDAT ," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_MODDAT ," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_CREUSR ," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_MODUSR ," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.ASS_ID ," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.PCE_ID ," + Environment.NewLine;
			sqlCmd += "    KEYASS_ITEM.INSTANCENUMBER" + Environment.NewLine;
			sqlCmd += "FROM"+ Environment.NewLine;
			sqlCmd += "dbo.PIECE INNER JOIN" + Environment.NewLine;
			sqlCmd += "dbo.KEYASS_ITEM ON PIECE.PCE_ID = KEYASS_ITEM.PCE_ID" + Environment.NewLine;
			sqlCmd += "WHERE PIECE.COM_ID IN (SELECT COM_ID FROM @BRADAVAN_COM_IDS)";

			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);

            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@BRADAVAN_COM_IDS", bradavanComIds);

			SP_DataTable splqi = null;
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out splqi);

			return new KeyAss_Item_Table(splqi);
		}

        /// <summary>
        /// Returns items whose piece belongs to the drawing. An item without a PIECE row is left
        /// out by the INNER JOIN. There is no ORDER BY.
        /// </summary>
        public static KeyAss_Item_Table GetByDwgId(int dwgId)
		{
			string sqlCmd = string.Empty;

			sqlCmd += "SELECT" + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_ID," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_CREDAT," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_MODDAT," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_CREUSR," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.KEYASS_ITEM_MODUSR," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.ASS_ID," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.PCE_ID," + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM.INSTANCENUMBER" + Environment.NewLine;
			sqlCmd += "FROM"+ Environment.NewLine;
			sqlCmd += "PIECE INNER JOIN" + Environment.NewLine;
			sqlCmd += "KEYASS_ITEM ON PIECE.PCE_ID = KEYASS_ITEM.PCE_ID" + Environment.NewLine;
			sqlCmd += "WHERE PIECE.DWG_ID = @DWG_ID";

			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@DWG_ID", dwgId);

            SP_DataTable splqi = null;
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out splqi);

			return new KeyAss_Item_Table(splqi);
		}

        /// <summary>
        /// A dwgId of -1 removes the drawing condition. Any exception while building or running the
        /// query is logged and becomes a null result, so callers must check for null rather than
        /// catch.
        /// </summary>
        public static KeyAss_Item_Table GetByAssId(int dwgId, int assId, bool fromArchive = false)
		{
			try {
				string sqlCmd = "";

				sqlCmd = sqlCmd + "select" + Environment.NewLine;
				sqlCmd = sqlCmd + "    KEYASS_ITEM.KEYASS_ITEM_ID ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    KEYASS_ITEM.KEYASS_ITEM_CREDAT ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    KEYASS_ITEM.KEYASS_ITEM_MODDAT ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    KEYASS_ITEM.KEYASS_ITEM_CREUSR ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    KEYASS_ITEM.KEYASS_ITEM_MODUSR ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    KEYASS_ITEM.ASS_ID ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    KEYASS_ITEM.PCE_ID ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    KEYASS_ITEM.NOIMPORT ," + Environment.NewLine;

				sqlCmd = sqlCmd + "    PIECE.REV_ID ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_COD ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_NAM ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_DES ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_TYP ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_BBOX_LENGTHMM ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_BBOX_WIDTHMM ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_BBOX_THICKNESSMM ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_MAT ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.MAT_ID ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_NETSURFACEM2 ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_GRAVITYCENTER_X ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_GRAVITYCENTER_Y ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_GRAVITYCENTER_Z ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.NST_ID ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.COM_ID ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.DWG_ID ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_MASSKG ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_FABLENGTHMM ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_FABWIDTHMM ," + Environment.NewLine;
				sqlCmd = sqlCmd + "    PIECE.PCE_SCANTLINGDIRECTION ," + Environment.NewLine;
                sqlCmd += "    PIECE.PCE_FABQUANTITY , " + Environment.NewLine;
                sqlCmd += "    PIECE.PCE_FABRATIO , " + Environment.NewLine;
                sqlCmd += "    PIECE.PCE_FABSURFACEM2 , " + Environment.NewLine;
                sqlCmd += "    PIECE.PCE_FABMASSKG , " + Environment.NewLine;
                // MATERIAL is left-joined, so a piece without a material row passes a null density
                // into these two database functions. What they return then depends on the
                // functions.
                sqlCmd += "    [dbo].[CalcFabSurfaceMAssKg]( PIECE.PCE_FABLENGTHMM , PIECE.PCE_FABWIDTHMM , PIECE.PCE_THICKNESSPAINTINGMM , MATERIAL.MAT_DENSITY) AS PCE_FABSURFACEM2_V2 , " + Environment.NewLine;
                sqlCmd += "    [dbo].[CalcFabMassKg]( PIECE.PCE_FABLENGTHMM , PIECE.PCE_FABWIDTHMM , PIECE.PCE_THICKNESSPAINTINGMM , MATERIAL.MAT_DENSITY) AS PCE_FABMASS_V2 , " + Environment.NewLine;


                // ISNULL turns a missing description into an empty string so the concatenation is
                // not null. For example, name A1 with no description gives "A1 : ". A null
                // KEYASS_NAM still makes the whole value null. The alias reuses the KEYASS_NAM
                // name.
                sqlCmd += "    KEYASS.KEYASS_NAM + ' : ' + ISNULL(KEYASS.KEYASS_DES , '') AS KEYASS_NAM" + Environment.NewLine;

				// The PIECE join is a LEFT OUTER JOIN, so items without a piece row stay in the
				// result with null PIECE columns. This holds only when dwgId is -1: the DWG_ID
				// condition below is never true for a null PIECE.DWG_ID, so it removes those rows.
				sqlCmd = sqlCmd + "    from  dbo.KEYASS_ITEM  INNER JOIN dbo.KEYASS ON KEYASS_ITEM.ASS_ID = KEYASS.ASS_ID LEFT OUTER JOIN dbo.PIECE ON PIECE.PCE_ID = KEYASS_ITEM.PCE_ID " + Environment.NewLine;
                sqlCmd += "LEFT OUTER JOIN dbo.MATERIAL ON MATERIAL.MAT_ID = PIECE.MAT_ID" + Environment.NewLine;

				if(dwgId != -1)
				{
					sqlCmd = sqlCmd + "	WHERE PIECE.DWG_ID = @DWG_ID AND KEYASS.ASS_ID = @ASS_ID" + Environment.NewLine;		
				}
				else
				{
                    sqlCmd = sqlCmd + "	WHERE KEYASS.ASS_ID = @ASS_ID" + Environment.NewLine;		
				}

				sqlCmd = sqlCmd + "ORDER BY KEYASS_ITEM.KEYASS_ITEM_ID" + Environment.NewLine;

				// The read and its parameters must use the same connection choice as the adapter
				// kept in dataAdapter, so a later Save targets the same database.
				var cmd = ConnexionManager.Plm(fromArchive).GetCommand(sqlCmd);

				ConnexionManager.Plm(fromArchive).AddParameter(cmd,"@ASS_ID",DbType.Int32,assId);
				// @DWG_ID is added in both cases. When dwgId is -1 the SQL text never references
				// it.
				ConnexionManager.Plm(fromArchive).AddParameter(cmd,"@DWG_ID",DbType.Int32,dwgId);
				SP_DataTable splqi = null;

				dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmd, out splqi);

				return new KeyAss_Item_Table(splqi);
			}	
			catch(Exception x)
			{
				Log.WriteLog(x, "Erreur avec la colonne REV_ID c'est normal a partir de la version 5.0.36.XXX" + Environment.NewLine + "Executer le script SQL dans admin/scripts/5.0.36/SP_BD_UPGRADE_5.0.36.XXX_to_5.1.0.01" + Environment.NewLine + "pour résoudre le problème ", string.Empty, false);
				return null;
			}
		}

        /// <summary>
        /// Exactly one filter is chosen, by priority: pceId, then assId, then dwgId, then company.
        /// The value -1 means "not given". For example, pceId -1, assId 12 and dwgId 5 filter only
        /// on ASS_ID = 12. DwgId is still set to 5 on the returned table.
        /// </summary>
        public static KeyAss_Item_Table GetForPartView(int comId, int dwgId, int assId, int pceId, bool fromArchive = false, ConnectionFlavorBase cnxObject = null)
		{
				string sqlCmd = "";


				sqlCmd = sqlCmd + "SELECT" + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.KEYASS_ITEM_ID," + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.KEYASS_ITEM_CREDAT," + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.KEYASS_ITEM_MODDAT," + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.KEYASS_ITEM_CREUSR," + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.KEYASS_ITEM_MODUSR," + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.ASS_ID," + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.PCE_ID," + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.NOIMPORT," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_COD," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_NAM," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_DES," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_TYP," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_BBOX_LENGTHMM," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_BBOX_WIDTHMM," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_BBOX_THICKNESSMM," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_MAT," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.MAT_ID," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_NETSURFACEM2," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_GRAVITYCENTER_X," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_GRAVITYCENTER_Y," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_GRAVITYCENTER_Z," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.NST_ID," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.COM_ID," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.DWG_ID," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_MASSKG," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_FABLENGTHMM," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_FABWIDTHMM," + Environment.NewLine;
                sqlCmd = sqlCmd + "PIECE.PCE_FABQUANTITY, " + Environment.NewLine;
                sqlCmd = sqlCmd + "PIECE.PCE_FABRATIO, " + Environment.NewLine;
                sqlCmd = sqlCmd + "PIECE.PCE_FABSURFACEM2, " + Environment.NewLine;
                sqlCmd = sqlCmd + "PIECE.PCE_FABMASSKG, " + Environment.NewLine;
                sqlCmd = sqlCmd + "PIECE.PCE_SCANTLINGDIRECTION" + Environment.NewLine;
				// PIECE is inner-joined, so only items whose piece row exists are returned.
				sqlCmd = sqlCmd + "FROM KEYASS_ITEM INNER JOIN KEYASS ON KEYASS_ITEM.ASS_ID = KEYASS.ASS_ID INNER JOIN PIECE ON PIECE.PCE_ID = KEYASS_ITEM.PCE_ID" + Environment.NewLine;

                // The pceId branch adds no MATERIAL join. The other three add one, but no MATERIAL
                // column is selected.
                if (pceId != -1)
                {
                    sqlCmd = sqlCmd + "WHERE KEYASS_ITEM.PCE_ID = @PCE_ID" + Environment.NewLine;
                }
                else
                {
                    if (assId != -1)
                    {
                        sqlCmd = sqlCmd + "LEFT OUTER JOIN dbo.MATERIAL ON MATERIAL.MAT_ID = PIECE.MAT_ID" + Environment.NewLine;

                        sqlCmd = sqlCmd + "WHERE KEYASS_ITEM.ASS_ID = @ASS_ID" + Environment.NewLine;
                    }
                    else
                    {
                        if (dwgId != -1)
                        {
                            sqlCmd = sqlCmd + "LEFT OUTER JOIN dbo.MATERIAL ON MATERIAL.MAT_ID = PIECE.MAT_ID" + Environment.NewLine;

                            sqlCmd = sqlCmd + "WHERE PIECE.DWG_ID = @DWG_ID" + Environment.NewLine;
                        }
                        else
                        {
                            sqlCmd = sqlCmd + "LEFT OUTER JOIN dbo.MATERIAL ON MATERIAL.MAT_ID = PIECE.MAT_ID" + Environment.NewLine;

                            // In this branch KEYASS.COM_ID comes from the @COM_ID parameter and
                            // PIECE.COM_ID is written into the text from comId. Both carry the
                            // same value.
                            sqlCmd = sqlCmd + "WHERE KEYASS.COM_ID = @COM_ID" + Environment.NewLine;
                            sqlCmd = sqlCmd + "AND PIECE.COM_ID = " + comId.ToString() + Environment.NewLine;
                        }
                    }
                }

                // Every branch above ends with a WHERE, so this AND always attaches to it. It
                // keeps only pieces whose DWG_REVISION equals the value the view gives for their
                // drawing. A drawing with no row in the view gives null and drops its pieces. A
                // drawing with several rows makes SQL Server raise a subquery error.
                if (Param.GestionRevision)
                {
                    sqlCmd = sqlCmd + "	AND PIECE.DWG_REVISION = (SELECT DWGREVISION FROM DBO.V_LastRevisionActive_DWG WHERE DWG_ID = PIECE.DWG_ID) " + Environment.NewLine;
                }

				sqlCmd = sqlCmd + "ORDER BY KEYASS_ITEM.KEYASS_ITEM_ID" + Environment.NewLine;

				// A caller can pass its own connection object. Otherwise fromArchive selects one.
				// The command, the parameters and the stored adapter all come from this same
				// object.
				if(cnxObject == null)
					cnxObject = ConnexionManager.Plm(fromArchive);

				var cmd = cnxObject.GetCommand(sqlCmd);

				// All four parameters are added whichever filter the text actually uses.
				cnxObject.AddParameter(cmd, "@PCE_ID", DbType.Int32, pceId);
				cnxObject.AddParameter(cmd, "@ASS_ID", DbType.Int32, assId);
				cnxObject.AddParameter(cmd, "@DWG_ID", DbType.Int32, dwgId);
				cnxObject.AddParameter(cmd, "@COM_ID", DbType.Int32, comId);

				SP_DataTable splqi = null;

				dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out splqi);

				// DwgId is stored even when the WHERE did not filter on the drawing, for example
				// when pceId or assId was given.
				return new KeyAss_Item_Table(splqi)
                {
                    DwgId = dwgId
                };
		}

		/// <summary>
		/// Returns the items whose piece is placed in the given nesting, through the piece's
		/// NESTINGGABARIT row. The bounding-box columns come from the gabarit and are aliased to
		/// the PIECE column names, so consumers read them as usual. nesId is written into the text,
		/// and the company comes from CurrentCompany.ID.
		/// </summary>
		public static KeyAss_Item_Table GetKeyAssItemNesting(int nesId)
		{
			try {
				string sqlCmd = "";

				sqlCmd = sqlCmd + "select" + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS.ASS_ID ," + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS.KEYASS_NAM," + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_NAM," + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.KEYASS_ITEM_ID ," + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.PCE_ID ," + Environment.NewLine;
				sqlCmd = sqlCmd + "NESTINGGABARIT.NESGAB_THICKNESS AS PCE_BBOX_THICKNESSMM ," + Environment.NewLine;
				sqlCmd = sqlCmd + "NESTINGGABARIT.NESGAB_LONGUEUR AS PCE_BBOX_LENGTHMM ," + Environment.NewLine;
				sqlCmd = sqlCmd + "NESTINGGABARIT.NESGAB_LARGEUR AS PCE_BBOX_WIDTHMM," + Environment.NewLine;
				sqlCmd = sqlCmd + "NESTING.NES_PICTURE AS NES_PICTURE" + Environment.NewLine;
				sqlCmd = sqlCmd + "from KEYASS_ITEM INNER JOIN KEYASS ON KEYASS.ASS_ID = KEYASS_ITEM.ASS_ID" + Environment.NewLine;
				sqlCmd = sqlCmd + "INNER JOIN PIECE ON PIECE.PCE_ID = KEYASS_ITEM.PCE_ID" + Environment.NewLine;
				sqlCmd = sqlCmd + "INNER JOIN NESTINGGABARIT ON NESTINGGABARIT.NESGAB_ID = PIECE.NESGAB_ID" + Environment.NewLine;
				sqlCmd = sqlCmd + "INNER JOIN NESTING ON NESTING.NES_ID = NESTINGGABARIT.NES_ID" + Environment.NewLine;
				sqlCmd = sqlCmd + "WHERE KEYASS.COM_ID = @COM_ID" + Environment.NewLine;
				sqlCmd = sqlCmd + "and NESTING.NES_ID = " + nesId + Environment.NewLine;
				sqlCmd = sqlCmd + "ORDER BY KEYASS_ITEM.KEYASS_ITEM_ID" + Environment.NewLine;

				var cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);
				ConnexionManager.PlmMain.AddParameter(cmd, "@COM_ID", DbType.Int32, CurrentCompany.ID);

				SP_DataTable splqi = null;

				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out splqi);

				var ac = new KeyAss_Item_Table(splqi);
				// Setting the key to (PCE_ID, ASS_ID) lets rows be found by piece and assembly.
				// SetPrimaryKey runs inside the try, so a failure there also returns null.
				ac.SetPrimaryKey(new string[]{"PCE_ID","ASS_ID"});
				return ac;
			}
			catch
			{
				// Every failure, from the query or the key setup, ends here as a null table with
				// nothing logged.
				return null;
			}
		}


		/// <summary>
		/// Returns the items whose piece has a MANUFACTURINGFILE row with the given MEF_ID. PCE_NAM
		/// is filled from CONSTANTE.CON_VALEUR instead of the piece name. Each CONSTANTE row for
		/// that file joins separately, so several constants make each item appear once per
		/// constant. mefId is written into the text.
		/// </summary>
		public static KeyAss_Item_Table GetKeyAssItemFabjob(int mefId)
		{
			try {
				string sqlCmd = "";
				sqlCmd = sqlCmd + "SELECT" + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.KEYASS_ITEM_ID, " + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.KEYASS_ITEM_CREDAT," + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.KEYASS_ITEM_MODDAT, " + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.KEYASS_ITEM_CREUSR, " + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.KEYASS_ITEM_MODUSR, " + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.ASS_ID, " + Environment.NewLine;
				sqlCmd = sqlCmd + "KEYASS_ITEM.PCE_ID, " + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_BBOX_THICKNESSMM, " + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_BBOX_LENGTHMM, " + Environment.NewLine;
				sqlCmd = sqlCmd + "PIECE.PCE_BBOX_WIDTHMM," + Environment.NewLine;
				sqlCmd = sqlCmd + "CONSTANTE.CON_VALEUR AS PCE_NAM" + Environment.NewLine;
				sqlCmd = sqlCmd + "FROM KEYASS_ITEM INNER JOIN KEYASS ON KEYASS.ASS_ID = KEYASS_ITEM.ASS_ID" + Environment.NewLine;
				sqlCmd = sqlCmd + "INNER JOIN PIECE ON PIECE.PCE_ID = KEYASS_ITEM.PCE_ID" + Environment.NewLine;
				sqlCmd = sqlCmd + "INNER JOIN MANUFACTURINGFILE ON MANUFACTURINGFILE.PCE_ID = KEYASS_ITEM.PCE_ID" + Environment.NewLine;
				sqlCmd = sqlCmd + "INNER JOIN CONSTANTE ON CONSTANTE.MEF_ID = MANUFACTURINGFILE.MEF_ID" + Environment.NewLine;
				sqlCmd = sqlCmd + "WHERE KEYASS.COM_ID = @COM_ID" + Environment.NewLine;
				sqlCmd = sqlCmd + "and MANUFACTURINGFILE.MEF_ID = " + mefId + Environment.NewLine;
				sqlCmd = sqlCmd + "ORDER BY KEYASS_ITEM.KEYASS_ITEM_ID" + Environment.NewLine;

				var cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);
				ConnexionManager.PlmMain.AddParameter(cmd, "@COM_ID", DbType.Int32, CurrentCompany.ID);

				SP_DataTable splqi = null;

				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out splqi);

				var ac = new KeyAss_Item_Table(splqi);
				// The same (PCE_ID, ASS_ID) key as the nesting reader is set, and it also runs
				// inside the try.
				ac.SetPrimaryKey(new string[]{"PCE_ID","ASS_ID"});
				return ac;
			}
			catch
			{
				return null;
			}
		}

        /// <summary>
        /// Changes only the in-memory table. Nothing reaches the database until Save. A null table
        /// or a qty of 0 does nothing. A positive qty adds that many rows. A negative qty removes
        /// up to that many existing rows for the pair.
        /// </summary>
        public static void FillKeyAssItem(KeyAss_Item_Table keyAssItemTable, int assId, int pceId, int qty)
		{
			if(keyAssItemTable != null)
			{
				if(qty > 0)
				{
					for(int i = 0 ; i < qty ; i++)
					{
						// Each new row gets only PCE_ID and ASS_ID here. Every other column keeps
						// whatever the table gives a new row.
						var r = new KeyAss_Item_Row(keyAssItemTable.GetTable());
						keyAssItemTable.NewRow(r);

						r.PCE_ID = pceId;
						r.ASS_ID = assId; 
					}
				}

				if(qty < 0)
				{
                    // The filter matches both ids, so rows of the same piece in other assemblies
                    // are not touched.
                    var dataRow = keyAssItemTable.SelectDataRows(string.Format(" ASS_ID = '{0}' AND PCE_ID = '{1}'", assId, pceId));
					if(dataRow != null)
					{
						if(dataRow.Length > 0)
						{
							// Removes rows in the order SelectDataRows returns them and stops at
							// the shorter bound. For example, qty -3 with two matching rows
							// removes both. In the default unchecked context, qty int.MinValue
							// stays negative after * -1, so the loop removes nothing.
							for(int i = 0 ; i < (qty * -1) && i < dataRow.Length ; i++)
								keyAssItemTable.Remove(dataRow[i].ToSpRow<KeyAss_Item_Row>());
						}
					}
				}
			}
		}

		/// <summary>
		/// Only builds the command. It neither runs it nor touches dataAdapter. The INSERT copies
		/// NOIMPORT from the source item and sets both dates with GetDate() and both user columns
		/// to 'System'. INSTANCENUMBER is set to 0, and ASS_ID comes from the matched PIECE row.
		/// One row is inserted per joined row that matches, so no match inserts nothing.
		/// </summary>
		public static DbCommand GetInsertKeyAssItem(int assIdSource, int pceIdSource, string comNamDest, string assNamDest, string pceNamDest)
		{
			string sqlCmd = string.Empty;
			
			sqlCmd = sqlCmd + "INSERT INTO KEYASS_ITEM (KEYASS_ITEM_CREDAT ,KEYASS_ITEM_MODDAT, KEYASS_ITEM_CREUSR, KEYASS_ITEM_MODUSR, ASS_ID, PCE_ID, INSTANCENUMBER, NOIMPORT)" + Environment.NewLine;
			sqlCmd = sqlCmd + "SELECT GetDate(), GetDate(), 'System', 'System', PIECE.ASS_ID, @PCE_ID_DEST, 0, KEYASS_ITEM.NOIMPORT" + Environment.NewLine;
			sqlCmd = sqlCmd + "FROM KEYASS_ITEM INNER JOIN PIECE ON KEYASS_ITEM.ASS_ID = PIECE.ASS_ID" + Environment.NewLine;
			// If no company has this name, the subquery is null and nothing matches. If several
			// do, SQL Server raises a subquery error.
			sqlCmd = sqlCmd + "WHERE PIECE.COM_ID = (SELECT COM_ID FROM COMPANY WHERE COM_NAM = @COM_NAM_DEST)" + Environment.NewLine;
			sqlCmd = sqlCmd + "and PIECE.ASS_NAM = @PCE_NAM_DEST" + Environment.NewLine;
			sqlCmd = sqlCmd + "and KEYASS_ITEM.ASS_ID = @ASS_ID_SRC" + Environment.NewLine;
			sqlCmd = sqlCmd + "and KEYASS_ITEM.PCE_ID = @PCE_ID_SRC" + Environment.NewLine;
						
			var cmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);
			ConnexionManager.PlmMain.AddParameter(cmd, "@COM_NAM_DEST", DbType.String, comNamDest);
			// The value for @PCE_NAM_DEST comes from assNamDest and is compared with
			// PIECE.ASS_NAM.
			ConnexionManager.PlmMain.AddParameter(cmd, "@PCE_NAM_DEST", DbType.String, assNamDest);
			ConnexionManager.PlmMain.AddParameter(cmd, "@ASS_ID_SRC", DbType.Int32, assIdSource);
			ConnexionManager.PlmMain.AddParameter(cmd, "@PCE_ID_SRC", DbType.Int32, pceIdSource);
			// @PCE_ID_DEST takes pceNamDest as a string, and that value becomes the inserted
			// PCE_ID.
			ConnexionManager.PlmMain.AddParameter(cmd, "@PCE_ID_DEST", DbType.String, pceNamDest);

			return cmd;
		}

		/// <summary>
		/// SaveTable is always called on PlmMain, even when the stored adapter came from an archive
		/// connection or one the caller supplied.
		/// </summary>
		public static void Save(KeyAss_Item_Table tblKeyAssItem)
		{
			ConnexionManager.PlmMain.SaveTable(dataAdapter, tblKeyAssItem);
		}

    }
}
