using ValvoNia.Base;
using System;
using System.Data.Common;
using System.ComponentModel;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Properties;
using NormeLin.Base.Link;

namespace NormeLin.Base.ProductDimensionStock
{
    /// <summary>
    /// Un Row de la table PRODUCT_DIMENSION_STOCK
    /// </summary>
    public class ProductDimensionStock_Row : Row
    {
        #region GETTEUR / SETTEUR

        /// <summary>
        /// Table PDM_ID
        /// </summary>
        public object PDM_ID
        {
            get { return this[ProductDimensionStock_Table.PDM_ID]; }
            set { this[ProductDimensionStock_Table.PDM_ID] = value; }
        }

        /// <summary>
        /// Table PDM_ORD
        /// </summary>
        public object PDM_ORD
        {
            get { return this[ProductDimensionStock_Table.PDM_ORD]; }
            set { this[ProductDimensionStock_Table.PDM_ORD] = value; }
        }

        /// <summary>
        /// Table PDM_QTY
        /// </summary>
        public object PDM_QTY
        {
            get { return this[ProductDimensionStock_Table.PDM_QTY]; }
            set { this[ProductDimensionStock_Table.PDM_QTY] = value; }
        }

        /// <summary>
        /// Table STR_ID
        /// </summary>
        public object STR_ID
        {
            get { return this[ProductDimensionStock_Table.STR_ID]; }
            set { this[ProductDimensionStock_Table.STR_ID] = value; }
        }

        /// <summary>
        /// Table LOC_ID
        /// </summary>
        public object LOC_ID
        {
            get { return this[ProductDimensionStock_Table.LOC_ID]; }
            set { this[ProductDimensionStock_Table.LOC_ID] = value; }
        }

        /// <summary>
        /// Table STR_NAM
        /// </summary>
        public object STR_NAM
        {
            // STR_NAM and LOC_NAM are read-only and come only from the joins in
            // GetByIdProductDimension; other queries may not return these columns.
            get { return this["STR_NAM"]; }
        }
        
        /// <summary>
        /// Table LOC_NAM
        /// </summary>
        public object LOC_NAM
        {
            get { return this["LOC_NAM"]; }
        }

        #endregion

        #region CONSTRUCTEUR

        //On cache le constructeur avec dataRowVersion volontairement
        //come ca il sera pris comme si c'taitpas dfinit dans la classe derive de la classe Table
        public ProductDimensionStock_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }

        public ProductDimensionStock_Row(System.Data.DataTable dt)
            : base(dt)
        {

        }
        #endregion

        #region METHODES

        /// <summary>
        /// PDM_QTY starts at 0. The modifying user is written twice and only CurrentUser.ID
        /// remains, while the creating user stays at -1.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["USR_ID_CRE"] = -1;
            this["PDM_QTY"] = 0;
            this["USR_ID_MOD"] = -1;
            this["USR_ID_MOD"] = CurrentUser.ID;
            this["DTE_MOD"] = DateTime.Now;
        }

        #endregion
    }

    /// <summary>
    /// Table des stocks par dimension de produit
    /// correspondant  la table PRODUCT_DIMENSION_STOCK
    /// </summary>
    public class ProductDimensionStock_Table : Table<ProductDimensionStock_Row>
    {
        #region ATTRIBUTS

        public const string TABLE_NAME = "PRODUCT_DIMENSION_STOCK";

        public const string PDM_ID = "PDM_ID";
        public const string PDM_ORD = "PDM_ORD";
        public const string PDM_QTY = "PDM_QTY";
        public const string STR_ID = "STR_ID";
        public const string LOC_ID = "LOC_ID";
        #endregion

        #region PROPRIETES
        #endregion

        #region CONSTRUCTEUR
        public ProductDimensionStock_Table(SP_DataTable dt)
            : base(dt)
        {
        }
        public ProductDimensionStock_Table()
        {
        }
        #endregion

        #region METHODES

        /// <summary>
        /// The key is the pair PDM_ID and PDM_ORD, with no single id field, so each dimension can
        /// hold several ordered stock rows.
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = "PRODUCT_DIMENSION_STOCK";
            this.sChampId = "";
            this.CreateColumn("IS_ACTIVE", "USR_ID_MOD", "DTE_MOD");
            this.CreateKey("PDM_ID", "PDM_ORD");
            // These four flags choose which standard audit columns are created. The meaning of
            // each position is defined in the Table base.
            this.CreateStandardColumn(true, true,false,false);
           
        }

        protected override void GoFactorySave()
        {
            ProductDimensionStock_Factory.Save(this);
        }
        /// <summary>
        /// The row's defaults must be set before NewRow registers it, so that bound editors receive
        /// a filled row as e.NewObject.
        /// </summary>
        protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
        {
            ProductDimensionStock_Row ndRow = new ProductDimensionStock_Row(GetTable());
            base.OnAddingNew(e);
            e.NewObject = ndRow;
            ndRow.SetDefaultValue();
            this.NewRow(ndRow);
        }

        #endregion
    }

    /// <summary>
    /// Factory  de la table PRODUCT_DIMENSION_STOCK
    /// </summary>
    public static class ProductDimensionStock_Factory
    {
        #region ATTRIBUTS

        /// <summary>
        /// DataAdapter utilis pour cette table.
        /// Initialis  la premire utilisatio.
        /// </summary>
        private static System.Data.Common.DbDataAdapter AdapterProductDimensionStock = null;

        #endregion

        #region METHODES

        /// <summary>
        /// Rcupre toutes les lignes de la table PRODUCT_DIMENSION_STOCK
        /// </summary>
        /// <param name="cnxObject">Objet Connexion  la bade de donnes</param>
        /// <returns>Une <type>PRODUCT_DIMENSION_STOCK_TBL</type>.</returns>
        public static ProductDimensionStock_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new ProductDimensionStock_Table(cnxObject.GetSPAll("PRODUCT_DIMENSION_STOCK_SELECTALL", ref AdapterProductDimensionStock));
        }

        /// <summary>
        /// Rcupre les lignes actives de la table PRODUCT_DIMENSION_STOCK partir d'un id PRODUCT_DIMENSION
        /// </summary>
        /// <param name="idProductDimension">Identifiant de la dimension de produit</param>
        /// <param name="cnxObject">Objet Connexion  la bade de donnes</param>
        /// <returns>Une <type>PRODUCT_DIMENSION_STOCK_TBL</type>.</returns>
        public static ProductDimensionStock_Table GetByIdProductDimension(int idProductDimension, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // The LEFT JOINs keep stock rows that have no storage or location, leaving their names
            // null. Only rows with IS_ACTIVE = 1 are returned.
            var sSQL = @"SELECT *,ST.STR_NAM, LT.LOC_NAM FROM PRODUCT_DIMENSION_STOCK LEFT JOIN STORAGE_TBL ST on PRODUCT_DIMENSION_STOCK.STR_ID = st.STR_ID LEFT JOIN LOCATION_TBL LT ON PRODUCT_DIMENSION_STOCK.LOC_ID = LT.LOC_ID WHERE IS_ACTIVE = 1 AND PDM_ID = @PDM_ID";
            // Runs on the cnxObject resolved above.
            DbCommand cmd = cnxObject.GetCommand(sSQL);
            cnxObject.AddParameter(cmd, "@PDM_ID", System.Data.DbType.Int32, idProductDimension);
            SP_DataTable dt = null;
            AdapterProductDimensionStock = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
            return new ProductDimensionStock_Table(dt);
        }



        /// <summary>
        /// Rcupre la table PRODUCT_DIMENSION_STOCK vide
        /// </summary>
        /// <returns>Une <type>PRODUCT_DIMENSION_STOCK_TBL</type>.</returns>
        public static ProductDimensionStock_Table GetEmptyTable()
        {
            // The procedure name here is in mixed case, unlike the upper-case names used by the
            // other methods.
            return new ProductDimensionStock_Table(ConnexionManager.PlmMain.GetEmptyDataTable("ProductDimensionStock_SELECTALL", ref AdapterProductDimensionStock));
        }

        /// <summary>
        ///  Supprime toutes les lignes de la table  PRODUCT_DIMENSION_STOCK 
        /// </summary>
        /// <param name="cnxObject">Objet Connexion  la bade de donnes</param>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.DeleteAll("PRODUCT_DIMENSION_STOCK_DELETEALL");
        }

        /// <summary>
        ///  Renvoi le nombre denregistrements pour la table  PRODUCT_DIMENSION_STOCK 
        /// </summary>
        /// <param name="cnxObject">Objet Connexion  la bade de donnes</param>
        /// <returns>Un <type>int</type>.</returns>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return cnxObject.GetRowCount("PRODUCT_DIMENSION_STOCK_COUNTALL");
        }

        /// <summary>
        /// Sauvegarde du contenu de la table PRODUCT_DIMENSION_STOCK
        /// </summary>
        /// <param name="tblProductDimensionStock">La table sauvegarder</param>
        /// <param name="cnxObject">Objet Connexion  la bade de donnes</param>
        public static void Save(ProductDimensionStock_Table tblProductDimensionStock, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.SaveTable(AdapterProductDimensionStock, tblProductDimensionStock);
        }
        

        /// <summary>
        ///  Supprime toutes les lignes de la table  PRODUCT_DIMENSION_STOCK partir d'un id produit
        /// </summary>
        /// <param name="iDProduct">Identifiant du produit</param>
        public static void DeleteByProduct(int iDProduct)
        {
            ConnexionManager.PlmMain.DeleteById("PRODUCT_DIMENSION_STOCK_DELETEBYPRODUCT_ID", "@PRODUCT_ID", iDProduct);
        }
        #endregion
    }
}
