using ValvoNia.Base;
using System;
using System.Linq;
using System.Data.Common;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Location;
using NormeLin.Base.Storage;
using NormeLin.Base.Filter;
using NormeLin.Base.Properties;
using System.Data;
using NormeLin.Base.Link;
using NormeLin.Base.Inventory;
using NormeLin.Base.Messagerie;

namespace NormeLin.Base.ProductStorage
{
    /// <summary>
    /// Un Row de la table PRODUCT_STORAGE
    /// </summary>

    public class ProductStorage_Row : Row
    {

        #region GETTEUR / SETTEUR

        /// <summary>
        /// Table PDS_ID
        /// </summary>
        public object PDS_ID
        {
            get { return this["PDS_ID"]; }
            set { this["PDS_ID"] = value; }
        }

        /// <summary>
        /// Table PRD_ID
        /// </summary>
        public object PRD_ID
        {
            get { return this["PRD_ID"]; }
            set { this["PRD_ID"] = value; }
        }

        /// <summary>
        /// Table STR_ID
        /// </summary>
        public object STR_ID
        {
            get { return this["STR_ID"]; }
            set { this["STR_ID"] = value; }
        }

        /// <summary>
        /// Table LOC_ID
        /// </summary>
        public object LOC_ID
        {
            get { return this["LOC_ID"]; }
            set { this["LOC_ID"] = value; }
        }

        /// <summary>
        /// Shows the storage name alone when no location label is set, otherwise "storage :
        /// location", for example "Main : A1"; a null or empty LabelLocation gives the same result.
        /// </summary>
        public string LabelStorageAndLocation
        {
            get {
                if (LabelLocation == null || LabelLocation == string.Empty)
                {
                    return LabelStorage;
                }

                return LabelStorage + " : " + LabelLocation;
            }
        }
        /// <summary>
        /// LabelStorage, LabelLocation and SortId2 are plain properties, not columns, so they are
        /// never saved and are lost when rows are rebuilt from the DataTable.
        /// </summary>
        public string LabelStorage { get; set; }
        public string LabelLocation { get; set; }

        /// <summary>
        /// Holds the position assigned by GetAllCombination as a string, so sorting on it is
        /// textual: "10" comes before "2".
        /// </summary>
        public string SortId2 { get; set; }


        #endregion

        #region CONSTRUCTEUR

        public ProductStorage_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public ProductStorage_Row(System.Data.DataTable dt) : base(dt)
        {

        }

        #endregion

        #region METHODES

        /// <summary>
        /// Stamps the creating user and the local creation time; called on every new row before it
        /// is added.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["USR_ID_CRE"] = CurrentUser.ID;
            this["DTE_CRE"] = DateTime.Now;
        }

        #endregion

    }

    /// <summary>
    /// Factory  de la table PRODUCT_STORAGE
    /// </summary>
    public static class ProductStorage_Factory
    {
        #region ATTRIBUTS

        /// <summary>
        /// DataAdapter utilis pour cette table.
        /// Initialis  la premire utilisatio.
        /// </summary>
        private static System.Data.Common.DbDataAdapter AdapterProductStorage = null;

        #endregion
        
        #region METHODES

       
        /// <summary>
        /// Rcupre toutes les lignes de la table PRODUCT_STORAGE
        /// </summary>
        /// <param name="cnxObject">Objet Connexion  la bade de donnes</param>
        /// <returns>Une <type>Product_STORAGE_TBL</type>.</returns>
        public static ProductStorage_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // All factory methods share one static adapter through ref, so Save uses whichever
            // adapter the most recent read or GetEmptyTable set up.
            return new ProductStorage_Table(cnxObject.GetSPAll("PRODUCT_STORAGE_SELECTALL", ref AdapterProductStorage));
        }

        /// <summary>
        /// Rcupre une ligne de la table PRODUCT_STORAGE partir d'un id PRODUCT_STORAGE
        /// </summary>
        /// <param name="idProductStorage">Identifiant de la ligne rcuprer</param>
        /// <param name="cnxObject">Objet Connexion  la bade de donnes</param>
        /// <returns>Une <type>Product_STORAGE_TBL</type>.</returns>
        public static ProductStorage_Table GetById(int idProductStorage, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new ProductStorage_Table(cnxObject.GetSPById("PRODUCT_STORAGE_SELECTBYPRODUCTSTORAGE_ID", "@PRODUCTSTORAGE_ID", idProductStorage, ref AdapterProductStorage));
        }

        /// <summary>
        /// Rcupre les lignes de la table PRODUCT_STORAGE partir d'un id produit
        /// </summary>
        /// <param name="idProduct">Identifiant du produit</param>
        /// <param name="cnxObject">Objet Connexion  la bade de donnes</param>
        /// <returns>Une <type>Product_STORAGE_TBL</type>.</returns>
        public static ProductStorage_Table GetByProduct(int idProduct, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new ProductStorage_Table(cnxObject.GetSPById("PRODUCT_STORAGE_SELECTBYPRODUCT_ID", "@PRODUCT_ID", idProduct, ref AdapterProductStorage));
        }

        /// <summary>
        /// Rcupre la table PRODUCT_STORAGE vide
        /// </summary>
        /// <returns>Une <type>Product_STORAGE_TBL</type>.</returns>
        public static ProductStorage_Table GetEmptyTable()
        {
            // Always uses PlmMain, whatever connection the other methods default to.
            return new ProductStorage_Table(ConnexionManager.PlmMain.GetEmptyDataTable("PRODUCT_STORAGE_SELECTALL", ref AdapterProductStorage));
        }

        /// <summary>
        /// Builds the full choice list for the current company: one row per storage, followed
        /// directly by one row per location of that storage. PRD_ID is -1 on every row because no
        /// product is attached yet.
        /// </summary>
        public static ProductStorage_Table GetAllCombination()
        {
            ProductStorage_Row newRow;
            ProductStorage_Table newTable = GetEmptyTable();

            var storages = Storage_Factory.GetForCompany(CurrentCompany.ID);
            var locationForCompany = Location_Factory.GetForCurrentCompany();
            // A single counter runs across storages and locations, so SortId2 keeps the
            // storage-then-locations order. For example, storage S1 with locations L1 and L2, then
            // S2, gives 1, 2, 3, 4.
            int i = 1;
            foreach (var storageRow in storages)
            {
                // Each row is built on the table's own DataTable so its columns match before
                // AddRow.
                newRow = new ProductStorage_Row(newTable.GetTable());
                newRow.SetDefaultValue();
                newRow.PRD_ID = -1;
                // An identifier that cannot be converted becomes -1 rather than throwing.
                newRow.STR_ID = storageRow.STR_ID.ToInt32(-1);
                newTable.AddRow(newRow);


                // The labels are set through GetLast() after AddRow, because they live on the row
                // object that the table holds.
                newTable.GetLast().LabelStorage = storageRow.STR_NAM.ToStringValue();

                // An empty location label marks a storage-only row, and LabelStorageAndLocation
                // then shows just the storage name.
                newTable.GetLast().LabelLocation = String.Empty;
                newTable.GetLast().SortId2 = i.ToString();
                i++;
                // Locations are matched to a storage by comparing STR_ID as integers. A location
                // whose storage is not among the company's storages is never listed.
                foreach (var locationRow in locationForCompany.Where(r => r.STR_ID.ToInt32() == storageRow.STR_ID.ToInt32()))
                {
                    newRow = new ProductStorage_Row(newTable.GetTable());
                    newRow.SetDefaultValue();
                    newRow.PRD_ID = -1;
                    newRow.STR_ID = storageRow.STR_ID.ToInt32(-1);
                    newRow.LOC_ID = locationRow.LOC_ID.ToInt32(-1);
                    newTable.AddRow(newRow);
                   
                    newTable.GetLast().LabelStorage = storageRow.STR_NAM.ToStringValue();

                    newTable.GetLast().LabelLocation = locationRow.LOC_NAM.ToStringValue();
                    newTable.GetLast().SortId2 = i.ToString();
                    i++;
                }
            }

            return newTable;
        }


        /// <summary>
        ///  Supprime toutes les lignes de la table  PRODUCT_STORAGE 
        /// </summary>
        /// <param name="cnxObject">Objet Connexion  la bade de donnes</param>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.DeleteAll("PRODUCT_STORAGE_DELETEALL");
        }

        /// <summary>
        ///  Renvoi le nombre denregistrements pour la table  PRODUCT_STORAGE 
        /// </summary>
        /// <param name="cnxObject">Objet Connexion  la bade de donnes</param>
        /// <returns>Un <type>int</type>.</returns>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return cnxObject.GetRowCount("PRODUCT_STORAGE_COUNTALL");
        }

        /// <summary>
        /// Sauvegarde du contenu de la table PRODUCT_STORAGE
        /// </summary>
        /// <param name="tblProductStorage">La table sauvegarder</param>
        /// <param name="cnxObject">Objet Connexion  la bade de donnes</param>
        public static void Save(ProductStorage_Table tblProductStorage, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            cnxObject.SaveTable(AdapterProductStorage, tblProductStorage);
        }


        /// <summary>
        ///  Supprime toutes les lignes de la table  PRODUCT_STORAGE partir d'un id produit
        /// </summary>
        /// <param name="iDProduct">Identifiant du produit</param>
        public static void DeleteByProduct(int iDProduct)
        {
            ConnexionManager.PlmMain.DeleteById("PRODUCT_STORAGE_DELETEBYPRODUCT_ID", "@PRODUCT_ID", iDProduct);
        }

        /// <summary>
        /// A location id of zero or less widens the delete to every location of that product in
        /// that storage.
        /// </summary>
        public static void DeleteByProductAndStorage(int idProduct, int idStorage, int idLocation)
        {
            string query = "DELETE FROM PRODUCT_STORAGE WHERE PRD_ID = @PRD_ID AND STR_ID = @STR_ID";
            // The LOC_ID clause and the @LOC_ID parameter must be guarded by the same test, or the
            // command fails with an unbound parameter.
            if (idLocation >0)
            {
                query += " AND LOC_ID = @LOC_ID";
            }

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@PRD_ID", DbType.Int32, idProduct);
            ConnexionManager.PlmMain.AddParameter(cmd, "@STR_ID", DbType.Int32, idStorage);
            if (idLocation > 0)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@LOC_ID", DbType.Int32, idLocation);
            }
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd);
        }

        #endregion
    }
}
