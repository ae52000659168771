/*
 * Loads, counts, deletes and saves PRODUCT rows, and builds product-level links, through static
 * methods that run SQL text or stored procedures on a connection from ConnexionManager and wrap
 * the result in Product_Table. Most loaders store the adapter they used in the shared static
 * dataAdapter, so the last load wins. Save reuses that adapter, so a load must come before Save,
 * and a later load of another query replaces the adapter Save writes through. Unit lookups share a
 * units cache that is filled on first use. Several methods catch every error and return null, 0 or
 * false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Component;
using NormeLin.Base.Product;
using NormeLin.Base.Unit;


namespace NormeLin.Base.Product
{
	public static class Product_Factory
    {
        /// <summary>
        /// Product columns plus the treatment name and the family name and dimension count; the
        /// LEFT JOINs keep products with no treatment or family, leaving those extra columns null.
        /// </summary>
        private const string SelectQuery = "SELECT  \r\n                                    PRD.* ,\r\n                                    TRT.TRT_NOM,\r\n                                    FAM.FAM_NAME,\r\n                                    FAM.FAM_DIM_COUNT\r\n                            FROM PRODUCT PRD\r\n                            LEFT JOIN TREATMENT AS TRT  ON PRD.TRT_ID = TRT.TRT_ID\r\n                            LEFT JOIN FUNCT_FAM AS FAM  ON PRD.FFAM_ID = FAM.FAM_ID ";
        /// <summary>
        /// One adapter for the whole process: every loader that passes it by ref or assigns it
        /// replaces the previous one, and Save depends on whichever was set last.
        /// </summary>
        private static DbDataAdapter dataAdapter;
        /// <summary>
        /// Null until the first unit lookup calls LoadUnits; it is never refreshed afterwards.
        /// </summary>
        private static Unit_Table units;

        public static Product_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to ConnexionManager.Default, while several other
            // methods here fall back to PlmMain instead.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new Product_Table(cnxObject.GetSPAll("p_PRODUCT_SelectAll", ref dataAdapter));
        }

        public static Product_Table GetAllWithAdditionalFields()
        {
            // Always runs on PlmMain, with rows ordered by PRD_ID.
            return new Product_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, SD.AdditionalInformation(ConnexionManager.PlmMain) + " ORDER BY PRD_ID"));
        }

        public static Product_Table GetById(int iIdProduct, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new Product_Table(cnxObject.GetSPById("p_PRODUCT_SelectById", "@p_PRD_ID", iIdProduct, ref dataAdapter));
        }

        public static Product_Table GetByIds(HashSet<int> productIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // Id lists are bound only through ConnectionMsSqlBase; any other connection flavor
            // throws ArgumentOutOfRangeException before a query runs.
            if (!(cnxObject is ConnectionMsSqlBase connection))
                throw new ArgumentOutOfRangeException();

            return new Product_Table(connection.GetSPByIds("p_PRODUCT_SelectByIds", "@p_IdList", productIds, ref dataAdapter));
        }

        public static Product_Table GetByIdFunctFam(int idFunctFam)
        {
            // The parameter array alternates names and values: "@idFamFunct" followed by its id.
            return new Product_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, "p_PRODUCT_SelectByFuctFam", new object[]
            {
                "@idFamFunct",
                idFunctFam
            }));
        }

        public static void SetFunctFamToNull(int idProduct)
        {
            // Runs a stored procedure that takes only the product id, on PlmMain, with no adapter
            // or result.
            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand("p_PRODUCT_SetFunctFamToNull");
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@p_idPrd", DbType.Int32, idProduct);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCommand, false);
        }

        /// <summary>Obtien le produit en fonction du stockage spécifié et de l'emplacement optionnel.
		/// S'il n'y a pas d'emplacement spécifié, il obtiendra les produits sans emplacement dépendant dans le stockage
		/// <br>Si il n'y a pas d'emplacement et de stockage spécifié,il obtiendra les produits sans emplacements et dépendant de stockage</br>
		/// </summary>
		/// <param name="idStorage">Id du stockage que l'on veux obtenir</param>
		/// <param name="idLocation">Id de l'emplacement que l'on veux obtenir</param>
		/// <returns>une table des produits </returns>
		public static Product_Table GetByStorageAndLocation(int idStorage,int? idLocation)
        {
            string query = $"{Product_SD.Query_StorageAndLocation()}";

            // The location filter is appended only when idLocation has a value: (3, 7) runs the
            // base text plus "AND LOCATION.LOC_ID = @idLocation" with both parameters, while (3,
            // null) binds @idStorage only. The appended AND needs the base text to end inside a
            // WHERE clause.
            if(idLocation is object)
            {
                query += " AND LOCATION.LOC_ID = @idLocation";
                return new Product_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, query, new object[] { "@idStorage", idStorage, "@idLocation", idLocation.Value }));
            }
            else
			{
                return new Product_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, query, new object[] { "@idStorage", idStorage }));
			}
        }

        /// <summary>Obtien le produit en fonction du dossier spécifié
		/// <param name="idProject">Id du dossier que l'on veux obtenir</param>
		/// <returns>une table des produits</returns>
		public static Product_Table GetByProjectBooking(int idProject)
        {
            // The project and contract loaders share this text; each binds only its own parameter,
            // @idBook_Prj here and @idBook_Cont in GetByContractBooking.
            string query = $"{Product_SD.Query_ByProjectAndContractBooking()}";

            return new Product_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, query, new object[] { "@idBook_Prj", idProject }));
        }

        /// <summary>Obtien le produit en fonction du contract spécifié
		/// <param name="idContract">Id du contract que l'on veux obtenir</param>
		/// <returns>Une table des produits</returns>
		public static Product_Table GetByContractBooking(int idContract)
        {
            string query = $"{Product_SD.Query_ByProjectAndContractBooking()}";

            return new Product_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, query, new object[] { "@idBook_Cont", idContract }));
        }

        public static Product_Table GetByPRD_NAME(string PRD_NAME)
        {
            try
            {
                // The select part and its WHERE part are joined with a newline between them; only
                // @p_PRD_NAME is bound.
                string sqlQuery = $"{SD.QuerryGetByPRD_NAME()}{Environment.NewLine}";
                sqlQuery += $"{SD.QuerryGetByPRD_NAMEWhere()}{Environment.NewLine}";
                
                DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sqlQuery);

                ConnexionManager.PlmMain.AddParameter(dbCommand, "@p_PRD_NAME", DbType.String, PRD_NAME);

                SP_DataTable roleTable = null;

                // The returned adapter replaces the shared one, so a following Save writes through
                // this query's adapter.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref roleTable);

                return new Product_Table(roleTable);
            }
            catch
            {
                // Any failure, from building the command to filling the table, returns null, so
                // callers must test for null rather than catch.
                return null;
            }
        }

        public static Product_Table GetStockProducts()
        {
            try
            {
                // Seven parts are appended in this fixed order, each ending with a newline; the
                // final SQL is exactly this sequence, so moving a part changes the statement sent
                // to the server.
                string sqlQuery = $"";
                sqlQuery += $"{SD.QuerryGetByPRD_NAME()}{Environment.NewLine}";
                sqlQuery += $"{SD.QuerryStockProducts()}{Environment.NewLine}";
                sqlQuery += $"{SD.QuerryStockProducts_Family()}{Environment.NewLine}";
                sqlQuery += $"{SD.QuerryStockProducts_Where()}{Environment.NewLine}";
                sqlQuery += $"{SD.QuerryStockProducts_GroupBy()}{Environment.NewLine}";
                sqlQuery += $"{SD.QuerryStockProducts_OrderBy()}{Environment.NewLine}";
                sqlQuery += $"{SD.QuerryStockProducts_Having()}{Environment.NewLine}";

                DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sqlQuery);
                SP_DataTable roleTable = null;

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref roleTable);

                return new Product_Table(roleTable);
            }
            catch
            {
                // As in GetByPRD_NAME, any failure returns null instead of throwing.
                return null;
            }
        }

        public static Product_Table GetNameAndIdForAll()
        {
            // The shared adapter is left holding a query with only PRD_NAME and PRD_ID, ordered by
            // name.
            return new Product_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, GetRequestNameAndId()));
        }

        public static Product_Table GetByPceIdList(IEnumerable<int> pceIds, ConnectionMsSql connection = null)
        {
            if (connection == null)
                connection = ConnexionManager.PlmMain;

            SP_DataTable table = null;
            string query = Scripts.Scripts.Product_SelectByPcePceIds();
            DbCommand command = connection.GetCommand(query);

            // All piece ids go in one list parameter, so the query runs once however many ids are
            // passed.
            connection.AddIntListParameter(command, "@pceId", pceIds);
            
            dataAdapter = connection.GetSPTableEtDataAdapter(command, ref table);

            return new Product_Table(table);
        }
        public static Product_Table GetByPrdIdWithFamilyData(int prdId, ConnectionMsSql connection = null)
        {
            if (connection == null)
                connection = ConnexionManager.PlmMain;

            SP_DataTable table = null;
            // Four parts joined by newlines, with no newline after the last; only @prd_Id is
            // bound.
            string query = $"{SD.SelectCommandPart3()}{Environment.NewLine}";
            query += $"{SD.SelectCommandPart4()}{Environment.NewLine}";
            query += $"{SD.SelectCommandPart5()}{Environment.NewLine}";
            query += $"{SD.SelectCommandPart6()}";

            DbCommand command = connection.GetCommand(query);

            connection.AddIntParameter(command, "@prd_Id", prdId);

            dataAdapter = connection.GetSPTableEtDataAdapter(command, ref table);

            return new Product_Table(table);
        }

        public static int GetDimCount(int iIdProduct)
        {
            try
            {
                string cmdText = "";
                cmdText = cmdText + "SELECT    FAMDIM.FAM_DIM_COUNT " + Environment.NewLine;

                cmdText = cmdText + "FROM      PRODUCT INNER JOIN" + Environment.NewLine;
                cmdText = cmdText + "                  FUNCT_FAM AS FAMDIM ON PRODUCT.FFAM_ID = FAMDIM.FAM_ID " + Environment.NewLine;
                // The INNER JOIN returns no row for a product without a family or for an unknown
                // id.
                cmdText = cmdText + "WHERE     (@IdPrd = PRODUCT.PRD_ID)" + Environment.NewLine;

                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdText);

                ConnexionManager.PlmMain.AddParameter(command, "@IdPrd", DbType.Int32, iIdProduct);

                // With one row, e.g. a family holding FAM_DIM_COUNT 3, the scalar prints as "3"
                // and parses to 3. No row gives a null scalar, so ToString throws; a NULL column
                // prints as an empty string, so Parse throws. Both are caught and return 0, the
                // same value as a real failure.
                return int.Parse(command.ExecuteScalar().ToString());
            }
            catch
            {
                return 0;
            }

        }

        public static Product_Table GetByIdWithAdditionalFields(int idProduct, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            return new Product_Table(cnxObject.GetSP(
                ref dataAdapter,
                $"{SD.AdditionalInformation(cnxObject)} " +
                $"WHERE PRODUCT.PRD_ID = @prdId",
                new object[]{"@prdId", idProduct}));
        }

        public static Product_Table GetByIdsForWeight(HashSet<int> productIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable table = null;
            string query = $"{Scripts.Scripts.Product_SelectByIdsForWeight()}{Environment.NewLine}";
            // The command is created before the flavor check, so a non-MS SQL connection still
            // gets a command before the exception is thrown.
            DbCommand command = cnxObject.GetCommand(query);

            if (cnxObject is ConnectionMsSqlBase connection)
                connection.AddIdListParameter(command, productIds, "@productIds");
            else
                throw new ArgumentOutOfRangeException();

            dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref table);

            return new Product_Table(table);
        }

        public static void DeleteAll()
        {
            // Removes every row of PRODUCT through the PlmMain connection.
            ConnexionManager.PlmMain.DeleteAll("PRODUCT");
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("PRODUCT");
        }

        public static void Save(Product_Table tblProduct)
        {
            // Only the delete command is set here, rebuilt on each save; the adapter itself comes
            // from the last loader, and is null if no load has run yet.
            dataAdapter.DeleteCommand = GetSqlCommandDelete();
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblProduct);
        }

        internal static void LoadUnits()
        {
            units = Unit_Factory.GetAll();
        }

        internal static bool UnitCompatWCat(string uniCat, int unit, ref int unitBase)
        {
            bool flag = false;

            // Fills the cache on first use, so the first call pays for loading all units.
            if (units is null)
                LoadUnits();

            Unit_Row unit_Row = units.FindPrimaryKey(unit);

            if (unit_Row is object)
            {
                // Categories are compared as strings: unit 5 with UNI_CAT "Length" against uniCat
                // "Length" sets flag to true.
                if (unit_Row.UNI_CAT.ToString() == uniCat)
                {
                    flag = true;
                }
                else if (flag)
                {
                    flag = false;
                }
            }
            // unitBase is filled from the base unit of uniCat whether or not the unit matched;
            // when no base unit is found, unitBase keeps the caller's value.
            unit_Row = units.FindUnitBaseCat(uniCat);
            if (unit_Row is object)
            {
                unitBase = unit_Row.UNI_ID.ToInt32(0);
            }
            return flag;
        }

        internal static string CatOfUnit(int unit)
        {
            if (units is null)
                LoadUnits();

            Unit_Row unit_Row = units.FindPrimaryKey(unit);

            if (unit_Row is object)
                return unit_Row.UNI_CAT.ToString();

            // An unknown unit id gives the literal "same" in place of a category, so callers
            // cannot tell it apart from a real category of that name.
            return "same";
        }

        public static bool AlreadyInUse(int prdId,bool ignoreStorageAndDimension = false)
        {
           // PRODUCT_COMPONENTS and STOCK are always checked for the product id.
           var tableAndColumnsUse = new TableAndColumnCollection
            {
                new TableAndColumn("PRODUCT_COMPONENTS","PRD_ID"),
				{ new TableAndColumn("STOCK","PRD_ID")}
            };

            // Passing true adds STORAGE and PRODUCT_DIMENSION to the check, so true widens the
            // search rather than narrowing it.
            if (ignoreStorageAndDimension)
            {
                tableAndColumnsUse.Add(new TableAndColumn("STORAGE", "STORAGE_ID"));
                tableAndColumnsUse.Add(new TableAndColumn("PRODUCT_DIMENSION", "PRD_ID"));
            }

            return ConnexionManager.PlmMain.TableIdUse("PRODUCT",
                prdId,
                tableAndColumnsUse);
        }

        /// <summary>Permet de créer le niveau produit d'un élément depuis un pce (pour les cis)
        /// <br>Spécifie directement le parent</br>
        /// </summary>
        public static bool BuildProductLevel(Element project, Element drawing, Element assembly)
        {
            // One script does the work: it inserts a level 1 Project to Drawing row and a level 2
            // Drawing to Assembly row into PROD_LEVEL, each only if that parent and child pair is
            // missing, then selects the names. Running it again for the same ids inserts nothing
            // new.
            string query = "";

            query = query + "IF NOT EXISTS (SELECT PRD_PRD_ID FROM PROD_LEVEL PL" + Environment.NewLine;
            query = query + "              WHERE PL.PL_ELEM_TYPE_PARENT = 'Project' AND PL.PL_ELEM_ID_PARENT = @idProject" + Environment.NewLine;
            query = query + "              AND PL.PL_ELEM_TYPE_ITEM = 'Drawing' AND PL.PL_ELEM_ID_ITEM = @idDrawing)" + Environment.NewLine;
            query = query + "BEGIN" + Environment.NewLine;
            query = query + "  INSERT INTO PROD_LEVEL (PRD_PRD_ID, PL_LEVEL, PL_PATH, PL_LEAF," + Environment.NewLine;
            query = query + "                          PL_ELEM_TYPE_PARENT, PL_ELEM_ID_PARENT, PL_ELEM_NAME_PARENT, PL_ELEM_ID_NOMENCLATURE, PL_ELEM_TABLE_NAME_PARENT," + Environment.NewLine;
            query = query + "                          PL_ELEM_TYPE_ITEM, PL_ELEM_ID_ITEM, PL_ELEM_NAME_ITEM, PL_ELEM_TABLE_NAME_ITEM, " + Environment.NewLine;
            query = query + "                          PL_CREA_DATE, PL_CREA_ID, PL_UPD_DATE, PL_UPD_ID,COM_ID)" + Environment.NewLine;
            // PRD_PRD_ID is NULL and PL_LEAF is 1; for project 12 and drawing 40 the path reads
            // "Project(12 ) / Drawing(40)".
            query = query + "  SELECT NULL, 1, 'Project(' + CAST(@idProject AS VARCHAR(10)) + ' ) / Drawing(' + CAST(@idDrawing AS VARCHAR(10)) + ')' , 1," + Environment.NewLine;
            query = query + "  'Project', @idProject, PRJ_NOM, NULL, 'PROJECT'," + Environment.NewLine;
            query = query + "  'Drawing', @idDrawing, DWG_NAME, 'Drawing', @lupd, @uidupd, @lupd, @uidupd,@comid" + Environment.NewLine;
            query = query + "  FROM PROJECT" + Environment.NewLine;
            // The insert reads from PROJECT, so an unknown project inserts no row; the LEFT JOIN
            // keeps the row with a NULL drawing name when the drawing id is unknown.
            query = query + "  LEFT JOIN DRAWING ON DRAWING.DWG_ID=@idDrawing" + Environment.NewLine;
            query = query + "  WHERE PRJ_ID = @idProject" + Environment.NewLine;
            query = query + "END" + Environment.NewLine;
            query = query + "IF NOT EXISTS (SELECT PRD_PRD_ID FROM PROD_LEVEL PL" + Environment.NewLine;
            query = query + "              WHERE PL.PL_ELEM_TYPE_PARENT = 'Drawing' AND PL.PL_ELEM_ID_PARENT = @idDrawing" + Environment.NewLine;
            query = query + "              AND PL.PL_ELEM_TYPE_ITEM = 'Assembly' AND PL.PL_ELEM_ID_ITEM =  @idAssembly)" + Environment.NewLine;
            query = query + "BEGIN" + Environment.NewLine;
            query = query + "  INSERT INTO PROD_LEVEL (PRD_PRD_ID, PL_LEVEL, PL_PATH, PL_LEAF," + Environment.NewLine;
            query = query + "                          PL_ELEM_TYPE_PARENT, PL_ELEM_ID_PARENT, PL_ELEM_NAME_PARENT, PL_ELEM_ID_NOMENCLATURE, PL_ELEM_TABLE_NAME_PARENT," + Environment.NewLine;
            query = query + "                          PL_ELEM_TYPE_ITEM, PL_ELEM_ID_ITEM, PL_ELEM_NAME_ITEM, PL_ELEM_TABLE_NAME_ITEM, " + Environment.NewLine;
            query = query + "                          PL_CREA_DATE, PL_CREA_ID, PL_UPD_DATE, PL_UPD_ID,COM_ID)" + Environment.NewLine;
            // Level 2 extends the same path, e.g. "Project(12 ) / Drawing(40) / Assembly(9)", and
            // takes its row from DRAWING, so an unknown drawing inserts nothing here.
            query = query + "  SELECT NULL, 2, 'Project(' + CAST(@idProject AS VARCHAR(10)) + ' ) / Drawing(' + CAST(@idDrawing AS VARCHAR(10)) + ') / Assembly(' +CAST(@idAssembly AS VARCHAR(10))+ ')', 1," + Environment.NewLine;
            query = query + "  'Drawing', @idDrawing, DRAWING.DWG_NAME, NULL, 'Drawing'," + Environment.NewLine;
            query = query + "  'Assembly', @idAssembly, ASSEMBLY.ASM_NAME, 'ASSEMBLY', @lupd, @uidupd, @lupd, @uidupd,@comid" + Environment.NewLine;
            query = query + "  FROM DRAWING" + Environment.NewLine;
            query = query + "  LEFT JOIN ASSEMBLY ON ASM_ID=@idAssembly" + Environment.NewLine;
            query = query + "  WHERE DWG_ID = @idDrawing" + Environment.NewLine;
            query = query + "END" + Environment.NewLine;
            query = query + "SELECT PRJ_NOM AS [Name], @idProject AS id, DRAWING.DWG_NAME AS dname, @idDrawing AS drwid," + Environment.NewLine;
            query = query + "       ASSEMBLY.ASM_NAME AS adname, @idAssembly AS adid" + Environment.NewLine;
            query = query + "  FROM PROJECT" + Environment.NewLine;
            query = query + "  LEFT JOIN DRAWING ON DRAWING.DWG_ID=@idDrawing" + Environment.NewLine;
            query = query + "  LEFT JOIN ASSEMBLY ON ASM_ID=@idAssembly" + Environment.NewLine;
            query = query + "  WHERE PRJ_ID = @idProject" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.Default.GetCommand(query);

            ConnexionManager.Default.AddParameter(cmd,"@idProject", DbType.Int32, project.ID);
            ConnexionManager.Default.AddParameter(cmd,"@idDrawing", DbType.Int32, drawing.ID);
            ConnexionManager.Default.AddParameter(cmd,"@idAssembly", DbType.Int32, assembly.ID);
            ConnexionManager.Default.AddParameter(cmd,"@uidupd", DbType.Int32, ValvoNia.Base.CurrentUser.ID);
            // The connection's dtDateModif is set first, so @lupd carries that same timestamp into
            // both the creation and the update date columns.
            ConnexionManager.Default.dtDateModif = DateTime.Now;
            ConnexionManager.Default.AddParameter(cmd,"@comid", DbType.Int32, ValvoNia.Base.CurrentCompany.ID);
            ConnexionManager.Default.AddParameter(cmd,"@lupd", DbType.DateTime, ConnexionManager.Default.dtDateModif);


            bool success = false;

            try
            {
                SP_DataTable reader = null;

                // The script ends with a select that returns the names and ids read from row 0
                // below. Any failure here, including an empty result, leaves success false. The
                // rows already inserted stay in place.
                ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref reader,false,false);

                // Each Element is reset with the name and id the database returned, so a name that
                // is NULL on the server becomes an empty string.
                project.Set(reader.Rows[0][@"Name"].ToString(), Convert.ToInt32(reader.Rows[0][@"id"]));
                drawing.Set(reader.Rows[0][@"dname"].ToString(), Convert.ToInt32(reader.Rows[0][@"drwid"]));
                assembly.Set(reader.Rows[0][@"adname"].ToString(), Convert.ToInt32(reader.Rows[0][@"adid"]));

                success = true;
            }
            catch { }

            return success;
        }

        private static DbCommand GetSqlCommandDelete()
        {
            string query = "";
            query = query + "DELETE FROM PRODUCT" + Environment.NewLine;
            query = query + "WHERE PRD_ID = @PRD_ID" + Environment.NewLine;

            DbCommand command = ConnexionManager.PlmMain.GetCommand(query);

            // The parameter is bound to the source column PRD_ID, so the adapter fills it from
            // each deleted row when it saves.
            ConnexionManager.PlmMain.AddParameter(command, "@PRD_ID", DbType.Int32, "PRD_ID", DataRowVersion.Default);

            return command;
        }

        public static string GetRequestNameAndId()
        {
            // Returns plain SQL text and runs nothing; GetNameAndIdForAll executes it.
            return "SELECT PRD_NAME,PRD_ID FROM PRODUCT ORDER BY PRD_NAME";
        }

		public static int TestProductUseInPart(int prdId, ConnectionFlavorBase cnxObject = null)
        {
			if (cnxObject == null)
				cnxObject = ConnexionManager.Default;

			var ret = 0;
			try
			{
				string query = "";
				query += Pce_SD.Command_CountProductInPart() + Environment.NewLine;
				
				DbCommand command = cnxObject.GetCommand(query);

				cnxObject.AddIntParameter(command, "@prdId", prdId);

				// The using declaration disposes the reader when the method leaves, including on
				// the error path.
				using var reader = cnxObject.GetReader(command);
				// Only the presence of a row is tested, and no value is read: any row gives 1, no
				// row or any failure gives 0.
				if (reader.HasRows)
					ret = 1;

			}
			catch { ret = 0; }

			return ret;
		}

        /// <summary>
        /// Get a Table Product that contains CisCode , Client , Plan , Designation ,Ref client for a CIs selected
        /// </summary>
        public static SP_DataTable GetProductListInfo(int comId, int dwgId, ConnectionFlavorBase connectionFlavorBase = null)
        {
            string query = SD.Query_SelectProductListInfo();

            if (connectionFlavorBase == null)
                connectionFlavorBase = ConnexionManager.Default;

            SP_DataTable table = null;

            // A positive comId takes precedence over dwgId; when both are zero or negative, the
            // base text runs with no filter and no parameter.
            if (comId > 0)
                query += SD.Query_SelectProductListInfo_CiCon();
            else if (dwgId > 0)
                query += SD.Query_SelectProductListInfo_Plan();

            var cmd = connectionFlavorBase.GetCommand(query);

            if (comId > 0)
                connectionFlavorBase.AddIntParameter(cmd, "@com_id", comId);
            else if (dwgId > 0)
                connectionFlavorBase.AddIntParameter(cmd, "@dwg_id", dwgId);

            // The returned adapter is not stored, so the shared dataAdapter and Save are
            // unaffected by this call.
            connectionFlavorBase.GetSPTableEtDataAdapter(cmd, ref table, false);
            // CisCode becomes the key, so rows can be found by it; duplicate CisCode values make
            // this assignment throw, and nothing in this method catches it.
            table.PrimaryKey=new[] { table.Columns["CisCode"] };

            return table;
        }

        public static string GetProductionProductsQuery()
        {
            string query = "";
            query += $"{SD.Query_FieldsSelect()}{Environment.NewLine}";
            query += $"{SD.Query_FromAndJoin()}{Environment.NewLine}";
            query += $"{SD.Query_Where()}{Environment.NewLine}";
            // The production status value is appended as raw text right after the WHERE part; the
            // query is returned to the caller and not run here.
            query += $"{ConstantesStatuses.ProductType.Production}";

            return query;
        }
    }
}
