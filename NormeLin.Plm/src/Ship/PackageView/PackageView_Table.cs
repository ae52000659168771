/*
 * Loads package-view rows from the database into a typed table and offers lookups on that table.
 * PackageView_Factory builds one wide SELECT that joins each PackageView row to its Pacview record
 * and to supplier, client, material, model, type and alloy lookups. Each factory method appends a
 * filter by company, client, supplier, model or shipment and runs the query through a connection
 * that fills an SP_DataTable and returns a data adapter. It then wraps the result in
 * PackageView_Table. Each of the seven factory methods here stores that adapter in one static
 * field and makes the derived thumbnail column writable. On the table, FindName searches the
 * loaded rows by name, and WsTable fetches a related table for the current company on first use.
 */
using System;
using System.Data;
using NormeLin;
using NormeLin.Plm.Ship.Commons;

namespace NormeLin.Plm.Ship.PackageView
{
	/// <summary>
	/// Typed table of PackageView_Row that also implements IPackage_Table; every factory method
	/// below builds one through the SP_DataTable constructor.
	/// </summary>
	public class PackageView_Table : Table<PackageView_Row>, IPackage_Table
   {
		/// <summary>
		/// Wraps an already filled SP_DataTable; the factories pass the table that
		/// GetSPTableEtDataAdapter filled.
		/// </summary>
		public PackageView_Table(SP_DataTable dt) : base(dt) { }
		public PackageView_Table() { }
		/// <summary>
		/// Cache behind WsTable; stays null until the first read.
		/// </summary>
		private NormeLin.Plm.Ws.Ws_Table _wsTable;
		/// <summary>
		/// Fetched on first read from Ws_Factory.GetByCpyId for the company that is current at that
		/// moment, with four false flags, then kept for the life of this instance. A later change
		/// of current company is not picked up by an instance that has already loaded it.
		/// </summary>
		public NormeLin.Plm.Ws.Ws_Table WsTable
		{
			get
			{
				// If the factory returned null, this check fails again on the next read, so the
				// query is repeated until a non-null table comes back.
				if (_wsTable == null)
				{
					_wsTable = NormeLin.Plm.Ws.Ws_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID, false, false, false, false);
				}

				return _wsTable;
			}
		}

        /// <summary>
        /// Returns the first row whose PackageView_Name equals name, or null when none matches; if
        /// several rows share the name, the first one in the array that SelectDataRows returns
        /// wins.
        /// </summary>
        public PackageView_Row FindName(string name)
        {
            PackageView_Row ret = null;
            // The name goes through StringToRowFilter before it is wrapped in the single quotes of
            // the filter expression, so the raw string is never placed into the filter unchanged.
            DataRow[] list = SelectDataRows("[PackageView_Name] = '" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(name) + "'");
            if (list.Length > 0)
            {
                // The cast uses as, so a row that does not convert to PackageView_Row also gives
                // null rather than an exception.
                ret = list[0].ToSpRow() as PackageView_Row;
            }

            return ret;
        }
    }

	public static partial class PackageView_Factory
	{
		/// <summary>
		/// Each factory method overwrites this field with the adapter for its own query. After any
		/// call it refers to the adapter of the most recent query in the process, whichever filter
		/// that query used.
		/// </summary>
		private static System.Data.Common.DbDataAdapter dbAdapter;

		/// <summary>
		/// Returns the shared SELECT list and joins with no WHERE clause; every fragment ends in
		/// Environment.NewLine, so callers append their filter directly. Every join except Company
		/// is a left outer join, so a package with a missing lookup still yields a row with NULL in
		/// those columns. A lookup table holding several matching rows repeats the package once per
		/// match.
		/// </summary>
		private static string mySqlSelect()
		{
			string sql = "";
			sql += "select" + System.Environment.NewLine;
			sql += "package.*," + System.Environment.NewLine;
			// DbObject_Path is a database function applied to the joined ImageObject's ObjectID;
			// its result takes the alias packageview_thumbnail, the column that every factory
			// method later makes writable.
			sql += "DbObject_Path(packageview_thumbnail.ObjectID) AS packageview_thumbnail," + System.Environment.NewLine;
			sql += "pacview.pacview_name," + System.Environment.NewLine;
			sql += "DbObject_Path(pacview.PACVIEW_PathObj) AS PACVIEW_PathObj," + System.Environment.NewLine;
			sql += "subcont.SUP_Name AS 'package_SUP'," + System.Environment.NewLine;
			sql += "subcont_CLT.CLT_Name AS 'package_CLT'," + System.Environment.NewLine;
            sql += "subcont_CLT.CLT_Goal AS CLT_Goal," + System.Environment.NewLine;
            sql += "subcont_CLT.CLT_Tol1 AS CLT_Tol1," + System.Environment.NewLine;
            sql += "subcont_CLT.CLT_Tol2 AS CLT_Tol2," + System.Environment.NewLine;
            sql += "nomenclature_info_pacview.nfo_id as 'pacviewNfo_nfoid'," + System.Environment.NewLine;
			sql += "_UserName.UserName AS 'pacview_usr'," + System.Environment.NewLine;
            sql += "packmat.mat_thumbnail AS 'mat_thumbnail'," + System.Environment.NewLine;
            // The type-project name and colour are taken from typeproj only when the Pacview row
            // has no model id; with a model id both become empty strings. With no Pacview row at
            // all, typeproj has nothing to join, so the value is NULL.
            sql += "IF(pacview.pacview_mefid IS NULL,typeproj.tpr_name,'')  AS 'pacview_tprName'," + System.Environment.NewLine;
            sql += "IF(pacview.pacview_mefid IS NULL,typeproj.tpr_bckcolor,'')  AS 'pacview_bckColor'," + System.Environment.NewLine;
            // These IF expressions turn a missing typefab, alloy or temper lookup into an empty
            // string instead of NULL.
            sql += "IF(typefab.tfb_id IS NULL,'',typefab.tfb_value)  AS 'pacview_tfb'," + System.Environment.NewLine;
            sql += "IF(socAlumAlloyMat.strmat_alloy_name IS NULL,'',socAlumAlloyMat.strmat_alloy_name)  AS 'packview_Alumalloy'," + System.Environment.NewLine;
            sql += "IF(socAlumTemperMat.strmat_temper_name IS NULL,'',socAlumTemperMat.strmat_temper_name)  AS 'packview_Alumtemper'," + System.Environment.NewLine;
            sql += "pacview.pacview_nest," + System.Environment.NewLine;
			sql += "pacview.pacview_nbr," + System.Environment.NewLine;
			sql += "pacview.pacview_nbr2," + System.Environment.NewLine;
			sql += "pac_mef.mef_name AS ppac_mef_name," + System.Environment.NewLine;
			sql += "pacview.pacview_noteBon," + System.Environment.NewLine;
			sql += "pacview.dtUpdated" + System.Environment.NewLine;
			sql += "from PackageView as package" + System.Environment.NewLine;
			sql += "left outer join Pacview on Pacview.pacview_id=package.pacview_id" + System.Environment.NewLine;
			sql += "left outer JOIN supplier as subcont on subcont.sup_id=package.supplier_ident_9" + System.Environment.NewLine;
			sql += "left outer JOIN client as subcont_CLT on subcont_CLT.clt_id=package.CLIENT_IDENT_2" + System.Environment.NewLine;
			sql += "left outer JOIN mat as packmat on packmat.mat_id=package.mat_id" + System.Environment.NewLine;
			// This is the only inner join in this text, so a package whose cpy_id has no Company
			// row is dropped from every result built on mySqlSelect.
			sql += "INNER JOIN Company as cpy on cpy.cpy_id=package.cpy_id" + System.Environment.NewLine;
			sql += "left outer JOIN mef_model as pac_mef on pac_mef.poi_id2 = pacview.pacview_mefId" + System.Environment.NewLine;
            sql += "LEFT OUTER JOIN typeproj ON typeproj.tpr_id=pacview.tpr_id" + System.Environment.NewLine;
            sql += "LEFT OUTER JOIN nomenclature_info_pacview ON nomenclature_info_pacview.nfo_id=pacview.nfo_id" + System.Environment.NewLine;
            sql += "LEFT OUTER JOIN ImageObject AS packageview_thumbnail ON packageview_thumbnail.imo_id=package.imo_id6" + System.Environment.NewLine;
            sql += "LEFT OUTER JOIN user AS _UserName ON _UserName.UserID=pacview.pacview_usr" + System.Environment.NewLine;
            sql += "LEFT OUTER JOIN typefab ON typefab.tfb_id=pacview.tfb_id" + System.Environment.NewLine;
            sql += "LEFT OUTER JOIN sockel as socAlumAlloyMat ON socAlumAlloyMat.strmat_Id2=package.cod_ident_459" + System.Environment.NewLine;
            // The temper join also requires socAlumAlloyMat.cod_id to match. When the alloy join
            // found no row, that condition can never be true, so packview_Alumtemper comes out as
            // an empty string.
            sql += "LEFT OUTER JOIN matsockel as socAlumTemperMat on ( socAlumTemperMat.strmat_Id2=package.cod_ident_460 and socAlumAlloyMat.cod_id=socAlumTemperMat.strmat_id2)" + System.Environment.NewLine;
            
            return sql;
		}

		// ---------------------------------start factory ---------------------------------

        public static PackageView_Table GetByComId(int comId, ConnectionMsSql cnxObject = null)
        {
            System.Data.Common.DbCommand dbCommand = null;
            // A null connection falls back to ConnexionManager.PlmMain; the other factory methods,
            // apart from GetByComIdWithUsedQuantities, take no connection and use PlmMain
            // directly.
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            SP_DataTable ret = null;
            PackageView_Table retTable = null;
            string mySql="";


            try
            {
                mySql = mySqlSelect();
                // mySqlSelect already ends in a newline, so the WHERE clause needs no separating
                // space.
                mySql += "WHERE package.COM_ID =@param1" + System.Environment.NewLine;


                dbCommand = cnxObject.GetCommand(mySql);
                cnxObject.AddIntParameter(dbCommand, "@param1", comId);
 
                dbAdapter = cnxObject.GetSPTableEtDataAdapter(dbCommand, ref ret);
                retTable = new PackageView_Table(ret);
				// Clearing ReadOnly lets callers assign a value to the thumbnail path column,
				// which SQL computes with DbObject_Path rather than reading from PackageView. If
				// the column is absent, this line throws after retTable was built, and the catch
				// still returns null.
				ret.Columns["packageview_thumbnail"].ReadOnly = false;

            }
            catch
            {
                // Any failure, from building the command to the ReadOnly step, discards the table
                // and returns null.
                retTable = null;
			}

            return retTable;
        }
		/// <summary>
		/// Unlike GetByComId, this method has no try/catch, so a failing query or a missing
		/// packageview_thumbnail column raises an exception to the caller instead of returning
		/// null.
		/// </summary>
		public static PackageView_Table GetByComIdWithUsedQuantities(int comId, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
			SP_DataTable ret = null;
			// The whole statement, filter included, comes from mySqlSelectWithQuantiy; comId
			// reaches it only through the @param1 placeholder bound below.
			string mySql = mySqlSelectWithQuantiy();
			System.Data.Common.DbCommand dbCommand = cnxObject.GetCommand(mySql);
			cnxObject.AddIntParameter(dbCommand, "@param1", comId);

			dbAdapter = cnxObject.GetSPTableEtDataAdapter(dbCommand, ref ret);

			ret.Columns["packageview_thumbnail"].ReadOnly = false;

			return new PackageView_Table(ret);
		}

		/// <summary>
		/// Always runs on ConnexionManager.PlmMain; any exception, including one from the ReadOnly
		/// step, returns null.
		/// </summary>
		public static PackageView_Table GetByCliId(int cliId)
        {
            PackageView_Table retTable = null;
            SP_DataTable ret = null;
            System.Data.Common.DbCommand dbCommand = null;
            try
            {
                string mySql = mySqlSelect();
                // Only the client id is bound as a parameter. The current company id is written
                // into the text as its decimal digits, so the result is limited to packages of
                // that company as it stands at call time.
                mySql += " WHERE package.CLIENT_IDENT_2 =@param1 and package.COM_ID =" + ValvoNia.Base.CurrentCompany.ID.ToString() + System.Environment.NewLine;

                dbCommand = ConnexionManager.PlmMain.GetCommand(mySql);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@param1", DbType.Int32, cliId);

                 dbAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref ret);
                retTable = new PackageView_Table(ret);
				ret.Columns["packageview_thumbnail"].ReadOnly = false;

			}
            catch
            {
                retTable = null;
            }
            return retTable;
        }

        /// <summary>
        /// Always runs on ConnexionManager.PlmMain, and any exception returns null.
        /// </summary>
        public static PackageView_Table GetByCpyId(int cpyId)
		{
			PackageView_Table retTable = null;
			SP_DataTable ret = null;
            System.Data.Common.DbCommand dbCommand = null;
			try
			{
                string mySql = mySqlSelect();
                // Filters by package.CPY_ID, the column the Company inner join uses, whereas
                // GetByComId and GetByCliId filter by COM_ID.
                mySql += " WHERE package.CPY_ID =@param1"  + System.Environment.NewLine;

                dbCommand = ConnexionManager.PlmMain.GetCommand(mySql);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@param1", DbType.Int32, cpyId);

                 dbAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref ret);
				retTable = new PackageView_Table(ret);
				ret.Columns["packageview_thumbnail"].ReadOnly = false;

			}
			catch
			{
				retTable = null;
			}

			return retTable;
		}
        /// <summary>
        /// Carries its own copy of the select list instead of calling mySqlSelect. Its tables are
        /// schema-qualified, and subcont joins plmold.client on sup_id where mySqlSelect joins
        /// supplier. A column added to one list has to be added here, in mySqlSelect and in
        /// GetBySupId to keep the row shapes alike.
        /// </summary>
        public static PackageView_Table GetByMefId(int mefId)
        {
            System.Data.Common.DbCommand dbCommand = null;
            SP_DataTable ret = null;
            string mySql="";
            try
            {
                mySql = "SELECT" + System.Environment.NewLine;
                mySql += "	package.*," + System.Environment.NewLine;
                mySql += "	DbObject_Path(packageview_thumbnail.ObjectID) AS packageview_thumbnail," + System.Environment.NewLine;
                mySql += "	pacview.pacview_name," + System.Environment.NewLine;
                mySql += "	DbObject_Path(pacview.PACVIEW_PathObj) AS PACVIEW_PathObj," + System.Environment.NewLine;
                mySql += "	subcont.SUP_Name AS 'package_SUP'," + System.Environment.NewLine;
                mySql += "	subcont_CLT.CLT_Name AS 'package_CLT'," + System.Environment.NewLine;
                mySql += "	subcont_CLT.CLT_Goal AS CLT_Goal," + System.Environment.NewLine;
                mySql += "	subcont_CLT.CLT_Tol1 AS CLT_Tol1," + System.Environment.NewLine;
                mySql += "	subcont_CLT.CLT_Tol2 AS CLT_Tol2," + System.Environment.NewLine;
                mySql += "	nomenclature_info_pacview.nfo_id AS 'pacviewNfo_nfoid'," + System.Environment.NewLine;
                mySql += "	_UserName.UserName AS 'pacview_usr'," + System.Environment.NewLine;
                mySql += "	packmat.mat_thumbnail AS 'mat_thumbnail'," + System.Environment.NewLine;
                mySql += "	IF(pacview.pacview_mefid IS NULL, typeproj.tpr_name, '') AS 'pacview_tprName'," + System.Environment.NewLine;
                mySql += "	IF(pacview.pacview_mefid IS NULL, typeproj.tpr_bckcolor, '') AS 'pacview_bckColor'," + System.Environment.NewLine;
                mySql += "	IF(typefab.tfb_id IS NULL, '', typefab.tfb_value) AS 'pacview_tfb'," + System.Environment.NewLine;
                mySql += "	IF(socAlumAlloyMat.strmat_alloy_name IS NULL, '', socAlumAlloyMat.strmat_alloy_name) AS 'packview_Alumalloy'," + System.Environment.NewLine;
                mySql += "	IF(socAlumTemperMat.strmat_temper_name IS NULL, '', socAlumTemperMat.strmat_temper_name) AS 'packview_Alumtemper'," + System.Environment.NewLine;
                mySql += "	pacview.pacview_nest,	" + System.Environment.NewLine;
                mySql += "	pacview.pacview_nbr," + System.Environment.NewLine;
                mySql += "	pacview.pacview_nbr2," + System.Environment.NewLine;
                mySql += "	pac_mef.mef_name AS ppac_mef_name," + System.Environment.NewLine;
                mySql += "	pacview.pacview_noteBon," + System.Environment.NewLine;
                mySql += "	pacview.dtUpdated" + System.Environment.NewLine;
                mySql += "FROM" + System.Environment.NewLine;
                mySql += "	cutworkshop.PackageView AS package" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN cutworkshop.Pacview ON Pacview.pacview_id = package.pacview_id" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN plmold.client AS subcont ON subcont.sup_id = package.supplier_ident_9" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN plmold.client AS subcont_CLT ON subcont_CLT.CLT_Id = package.CLIENT_IDENT_2" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN plmold.mat AS packmat ON packmat.mat_id = package.mat_id" + System.Environment.NewLine;
                mySql += "INNER JOIN cutworkshop.Company AS cpy ON cpy.cpy_id = package.cpy_id" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN cutworkshop.mef_model AS pac_mef ON pac_mef.poi_id2 = pacview.pacview_mefId" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN cutworkshop.typeproj ON typeproj.tpr_id = pacview.tpr_id" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN cutworkshop.nomenclature_info_pacview ON nomenclature_info_pacview.nfo_id = pacview.nfo_id" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN plmold.ImageObject AS packageview_thumbnail ON packageview_thumbnail.imo_id = package.imo_id6" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN cutworkshop.user AS _UserName ON _UserName.UserID = pacview.pacview_usr" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN cutworkshop.typefab ON typefab.tfb_id = pacview.tfb_id" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN kel.sockel AS socAlumAlloyMat ON socAlumAlloyMat.strmat_Id2 = package.cod_ident_459" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN plmold.matsockel AS socAlumTemperMat ON (socAlumTemperMat.strmat_Id2 = package.cod_ident_460" + System.Environment.NewLine;
                mySql += "	AND socAlumAlloyMat.cod_id = socAlumTemperMat.strmat_id2)" + System.Environment.NewLine;
                mySql += "WHERE" + System.Environment.NewLine;
                mySql += "	package.COM_ID = @param2" + System.Environment.NewLine;
                // Testing pacview.pacview_mefid after a left join drops packages with no Pacview
                // row, because a NULL id never equals @param1. @param1 carries the model id and
                // @param2 the current company, as bound below.
                mySql += " AND pacview.pacview_mefid = @param1";


                dbCommand = ConnexionManager.PlmMain.GetCommand(mySql);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@param1", DbType.Int32, mefId);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@param2", DbType.Int32, ValvoNia.Base.CurrentCompany.ID);

                 dbAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref ret);
                // This runs before the table is wrapped, so a missing column exits through the
                // catch without building a table.
                ret.Columns["packageview_thumbnail"].ReadOnly = false;

            }
            catch (Exception ex)
            {
                // Any failure returns null before a table is built; the caught exception is not
                // inspected.
                return null;
            }

            PackageView_Table retTable = null;
            retTable = new PackageView_Table(ret);

            return retTable;
        }

        /// <summary>
        /// Returns packages whose supplier_ident_9 equals supId and whose com_id is in the current
        /// company's id list, using the same copied select list as GetByMefId.
        /// </summary>
        public static PackageView_Table GetBySupId(int supId)
        {
            System.Data.Common.DbCommand dbCommand = null;
            SP_DataTable ret = null;
            string mySql = "";   
            try
            {
                string myCpys = ValvoNia.Base.CurrentCompany.ListIDWithSpace;
                // At most one trailing space is trimmed. The text is then inserted verbatim
                // between the parentheses of the IN clause, so it must already be valid SQL list
                // content; only supId is bound as a parameter.
                if (myCpys.EndsWith(" ")) myCpys = myCpys.Substring(0, myCpys.Length - 1);
                mySql = "SELECT" + System.Environment.NewLine;
                mySql += "	package.*," + System.Environment.NewLine;
                mySql += "	DbObject_Path(packageview_thumbnail.ObjectID) AS packageview_thumbnail," + System.Environment.NewLine;
                mySql += "	pacview.pacview_name," + System.Environment.NewLine;
                mySql += "	DbObject_Path(pacview.PACVIEW_PathObj) AS PACVIEW_PathObj," + System.Environment.NewLine;
                mySql += "	subcont.SUP_Name AS 'package_SUP'," + System.Environment.NewLine;
                mySql += "	subcont_CLT.CLT_Name AS 'package_CLT'," + System.Environment.NewLine;
                mySql += "	subcont_CLT.CLT_Goal AS CLT_Goal," + System.Environment.NewLine;
                mySql += "	subcont_CLT.CLT_Tol1 AS CLT_Tol1," + System.Environment.NewLine;
                mySql += "	subcont_CLT.CLT_Tol2 AS CLT_Tol2," + System.Environment.NewLine;
                mySql += "	nomenclature_info_pacview.nfo_id AS 'pacviewNfo_nfoid'," + System.Environment.NewLine;
                mySql += "	_UserName.UserName AS 'pacview_usr'," + System.Environment.NewLine;
                mySql += "	packmat.mat_thumbnail AS 'mat_thumbnail'," + System.Environment.NewLine;
                mySql += "	IF(pacview.pacview_mefid IS NULL, typeproj.tpr_name, '') AS 'pacview_tprName'," + System.Environment.NewLine;
                mySql += "	IF(pacview.pacview_mefid IS NULL, typeproj.tpr_bckcolor, '') AS 'pacview_bckColor'," + System.Environment.NewLine;
                mySql += "	IF(typefab.tfb_id IS NULL, '', typefab.tfb_value) AS 'pacview_tfb'," + System.Environment.NewLine;
                mySql += "	IF(socAlumAlloyMat.strmat_alloy_name IS NULL, '', socAlumAlloyMat.strmat_alloy_name) AS 'packview_Alumalloy'," + System.Environment.NewLine;
                mySql += "	IF(socAlumTemperMat.strmat_temper_name IS NULL, '', socAlumTemperMat.strmat_temper_name) AS 'packview_Alumtemper'," + System.Environment.NewLine;
                mySql += "	pacview.pacview_nest,	" + System.Environment.NewLine;
                mySql += "	pacview.pacview_nbr," + System.Environment.NewLine;
                mySql += "	pacview.pacview_nbr2," + System.Environment.NewLine;
                mySql += "	pac_mef.mef_name AS ppac_mef_name," + System.Environment.NewLine;
                mySql += "	pacview.pacview_noteBon," + System.Environment.NewLine;
                mySql += "	pacview.dtUpdated" + System.Environment.NewLine;
                mySql += "FROM" + System.Environment.NewLine;
                mySql += "	cutworkshop.PackageView AS package" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN cutworkshop.Pacview ON Pacview.pacview_id = package.pacview_id" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN plmold.client AS subcont ON subcont.sup_id = package.supplier_ident_9" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN plmold.client AS subcont_CLT ON subcont_CLT.CLT_Id = package.CLIENT_IDENT_2" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN plmold.mat AS packmat ON packmat.mat_id = package.mat_id" + System.Environment.NewLine;
                mySql += "INNER JOIN cutworkshop.Company AS cpy ON cpy.cpy_id = package.cpy_id" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN cutworkshop.mef_model AS pac_mef ON pac_mef.poi_id2 = pacview.pacview_mefId" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN cutworkshop.typeproj ON typeproj.tpr_id = pacview.tpr_id" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN cutworkshop.nomenclature_info_pacview ON nomenclature_info_pacview.nfo_id = pacview.nfo_id" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN plmold.ImageObject AS packageview_thumbnail ON packageview_thumbnail.imo_id = package.imo_id6" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN cutworkshop.user AS _UserName ON _UserName.UserID = pacview.pacview_usr" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN cutworkshop.typefab ON typefab.tfb_id = pacview.tfb_id" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN kel.sockel AS socAlumAlloyMat ON socAlumAlloyMat.strmat_Id2 = package.cod_ident_459" + System.Environment.NewLine;
                mySql += "LEFT OUTER JOIN plmold.matsockel AS socAlumTemperMat ON (socAlumTemperMat.strmat_Id2 = package.cod_ident_460" + System.Environment.NewLine;
                mySql += "	AND socAlumAlloyMat.cod_id = socAlumTemperMat.strmat_id2)" + System.Environment.NewLine;
                mySql += "WHERE" + System.Environment.NewLine;
                mySql += "	package.supplier_ident_9=@param1 and package.com_id in (" + myCpys + ")" + System.Environment.NewLine;

                


                dbCommand = ConnexionManager.PlmMain.GetCommand(mySql);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@param1", DbType.Int32, supId);

                 dbAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref ret);
                // A failure here or earlier leaves through the catch and returns null without
                // building a table.
                ret.Columns["packageview_thumbnail"].ReadOnly = false;

            }
            catch (Exception ex)
            {
                return null;
            }

            PackageView_Table retTable = null;
            retTable = new PackageView_Table(ret);

            return retTable;
        }

		/// <summary>
		/// Returns packages of the current company whose cluster content on shipment shpId still
		/// holds more quantity than is already counted against it.
		/// </summary>
		public static PackageView_Table GetByShpId(int shpId)
		{
			PackageView_Table retTable = null;
			try
			{
                // The @param2 test lifts the SPD_ID restriction. When the value bound from
                // GetShipSyncWsId is greater than zero every SPD_ID passes; otherwise only rows
                // whose SPD_ID equals the literal 1001002 are kept.
                string sql = mySqlSelect();
                // A package passes when some ClusterContent row with its SpId, in a cluster tied
                // through SpdCluShip to shipment @param3, has a Quantity (NULL read as 0) greater
                // than the content's COMPQTY plus the cluster's COMPQTY plus the summed
                // spaBackQte. That sum covers SpShipAssign or SpDeliveryObj action rows for the
                // shipment's project, this pacview and that content (NULL sum read as 0). Example:
                // Quantity 10, COMPQTY 3 and 2, sum 4 gives 10 > 9, so the package is kept. A sum
                // of 5 gives 10 > 10, so it is dropped. A NULL COMPQTY makes the total NULL and
                // drops it too.
                sql += @"WHERE package.COM_ID = @param1
				AND(@param2 > 0 OR package.SPD_ID = 1001002)
                 AND EXISTS (
                    SELECT
                        1
                    FROM
                        cutworkshop.ClusterContent AS cc
                    INNER JOIN cutworkshop.Cluster AS c ON cc.CLU_ID = c.CLU_ID
                    INNER JOIN cutworkshop.SpdCluShip AS scs ON scs.CLU_ID = c.CLU_ID
                    LEFT OUTER JOIN plmold.SpaceUnit AS spu ON spu.SpId = package.SpId
                    INNER JOIN cutworkshop.Shipment AS s ON s.SHP_ID = scs.SHP_ID
                    WHERE
                        cc.SpId = package.SpId
                        AND(s.SHP_ID = @param3)
                        AND IFNULL(cc.Quantity, 0) > (
                            cc.COMPQTY + c.COMPQTY + IFNULL((
                                SELECT
                                    sum(sar.spaBackQte)
                                FROM
                                    cutworkshop.SpaceAction AS sa
                                LEFT JOIN cutworkshop.SpaceActionRow AS sar ON sar.spaId = sa.spaId
                                WHERE
                                    sa.prjId = s.PROJ_ID
                                AND sar.pacViewId = package.pacview_id
                                AND sar.ClusterContentId = cc.Id
                                AND(
                                    sa.spaObjType = 'SpShipAssign'
                                    OR sa.spaObjType = 'SpDeliveryObj'
                                )
                            ), 0)
                        )
                )";
                // The filtered text is handed to mySqlSelectWithStockRemain, and only the string
                // it returns is executed; the three parameters bound below are the only values
                // supplied to it.
                string mySql = mySqlSelectWithStockRemain(sql);

				System.Data.Common.DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(mySql);
				
				
				ConnexionManager.PlmMain.AddIntParameter(dbCommand, "@param1", ValvoNia.Base.CurrentCompany.ID);
				// GetShipSyncWsId is read on every call, so whether the SPD_ID restriction applies
				// can change between calls without any change here.
				ConnexionManager.PlmMain.AddIntParameter(dbCommand, "@param2", ValvoNia.Cn.Client.SprClientShipConnector.ProtoSyncHwz.GetShipSyncWsId());
				ConnexionManager.PlmMain.AddIntParameter(dbCommand, "@param3", shpId);

				SP_DataTable ret = null;
                 dbAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref ret);
				retTable = new PackageView_Table(ret);
				ret.Columns["packageview_thumbnail"].ReadOnly = false;


			}
			catch
			{
				// Any failure while building, running or adjusting the query, including one thrown
				// by GetShipSyncWsId, yields null.
				retTable = null;
			}

			return retTable;
		}

		// ---------------------------------end factory ---------------------------------

	} // end class PackageView_Factory
} // end namespace NormeLin.Plm.Ship.PackageView
