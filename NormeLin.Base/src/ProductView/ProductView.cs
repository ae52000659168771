/*
 * Gives a read-only view of part numbers joined with their products. ProductView_Factory builds
 * one SELECT in getgSelection, adds a PN_ID filter for GetById, runs the query and wraps the
 * result in ProductView_Table, whose SetDescription declares the matching columns and key.
 * ProductView_Row exposes those columns with no setters, and the table's save does nothing. Each
 * fetch catches any exception and returns null, so callers must check for null.
 */
using System;
using System.Data.Common;
using System.Data;

namespace NormeLin.Base.ProductView
{
    // classe de table
    public class ProductView_Table : Table<ProductView_Row>
    {
        #region Constructeurs

        // constructeur
        public ProductView_Table(SP_DataTable dt)
            : base(dt)
        { }

        // constructeur
        public ProductView_Table() { }

        #endregion Constructeurs

        #region Methodes Association Colonne et Table
        
        // association entre colonne de la table et les proprietes de son enregistrement
        protected override void SetDescription()
        {
            nomTable = "V_PRODUCT";

            sChampId = "PRD_ID";

            // FFAM_ID matches the alias that getgSelection gives to PN.FAM_ID, so this column
            // binds to the selected field.
            this.CreateColumn(new string[] { "PRD_ID", "PRD_CODE", "PRD_NAME", "PRD_SPEC1", "PRD_SPEC2", "PRD_SPEC3", "PRD_SPEC4", "PRD_SPEC5", "FFAM_ID", "FAM_NAME", "FAM_DES",
                                             "TRT_ID", "TRT_NOM", "TRT_DES", "PRD_CLA"});

            this.CreateColumn(new string[] { "PRD_ID", "PRD_CODE", "PRD_NAME", "PRD_SPEC1", "PRD_SPEC2", "PRD_SPEC3", "PRD_SPEC4", "PRD_SPEC5", "FFAM_ID", "FAM_NAME", "FAM_DES",
                                             "TRT_ID", "TRT_NOM", "TRT_DES", "PRD_CLA", "PRD_NRM", "PRD_UNI_WEIGHT"});

            this.CreateKey(new string[] { "PRD_ID" });

            // These part-number columns come from the PN fields at the head of getgSelection's
            // select list.
            this.CreateStandardColumn(new string[] { "PN_ID", "PN_PART_NUMBER", "PRD_PART_NUMBER", "PN_INDEX" });
        }
        //sauvegarde table
        protected override void GoFactorySave()
        {
        }

        #endregion Methodes Association Colonne et Table

    }
    
    // classe Factory
    public static class ProductView_Factory
    {
        // mise a jour
        static DbDataAdapter adapter;

        #region Methodes

        // retourne un enregistrement par son Id
        public static ProductView_Table GetById(int iIdProductView, bool isPlmStock)
        {
            DbCommand cmd = null;
            ProductView_Table productCpy_Table = null;
            SP_DataTable dt = null;

            try
            {
                string sSql = getgSelection(isPlmStock);
                // Filters on PN_ID, not PRD_ID, so the id passed in is a part-number id.
                sSql = sSql + "WHERE PN.PN_ID=@ID;" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@ID", DbType.Int32, (int)iIdProductView);
                // Fills dt through ref and stores the adapter in the static field, replacing the
                // one from the previous fetch.
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                productCpy_Table = new ProductView_Table(dt);
            }
            catch { productCpy_Table = null; }

            // Null when any step above threw, such as a failed connection or query. Otherwise it
            // is a table, which is empty when no PN_ID matches.
            return productCpy_Table;
        }

        // retourne tous les enregistrements
        public static ProductView_Table GetAll(bool isPlmStock)
        {
            DbCommand cmd = null;
            ProductView_Table productView_Table = null;
            SP_DataTable dt = null;

            try
            {
                // No WHERE is added, so every row the joins produce is returned.
                string sSql = getgSelection(isPlmStock);

                cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                productView_Table = new ProductView_Table(dt);
            }
            catch { productView_Table = null; }

            return productView_Table;
        }

            // retourne tous les enregistrements
        public static ProductView_Table GetAll(bool allowComposite, bool withProfile,bool isPlmStock)
        {
            DbCommand cmd = null;
            ProductView_Table productView_Table = null;
            SP_DataTable dt = null;

            try
            {
                // Builds the same query, and so gives the same result, as GetAll(isPlmStock).
                string sSql = getgSelection(isPlmStock);

                cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                productView_Table = new ProductView_Table(dt);
            }
            catch { productView_Table = null; }

            return productView_Table;
        }
        #endregion Method
        
        #region MethodesMultilogiciel

        /// <summary>
        /// Builds the shared SELECT over V_PN and renames FAM_ID to FFAM_ID to match the column
        /// declared in ProductView_Table.
        /// </summary>
        static string getgSelection(bool isPlmStock)
        {
            // Joining on ANY(PR.PN_IDs) pairs a V_PN row with each PRODUCT whose PN_IDs array
            // holds its id. A part number therefore comes back once per such product, and not at
            // all when no product holds it.
            string r = "SELECT PN.PN_ID,PN.PN_PART_NUMBER,PN.PRD_PART_NUMBER,PN.PN_INDEX, PN.PRD_ID,PN.PRD_CODE,PN.PRD_NAME," + Environment.NewLine
                           + "PN.PRD_SPEC1,PN.PRD_SPEC2,PN.PRD_SPEC3,PN.PRD_SPEC4,PN.PRD_SPEC5," + Environment.NewLine
                           + "PN.FAM_ID AS FFAM_ID,PN.FAM_NAME, PN.FAM_DES,PN.TRT_ID,PN.TRT_NOM, PN.TRT_DES," + Environment.NewLine
                           + "PN.PRD_CLA,PN.PRD_NRM,PN.PRD_UNI_WEIGHT " + Environment.NewLine
                           + "FROM V_PN PN JOIN PRODUCT PR ON PN.PN_ID=ANY(PR.PN_IDs) " + Environment.NewLine
                           + "LEFT JOIN V_PNEXTENDED VPNE ON VPNE.PN_ID=PN.PN_ID ";
            // The condition is added to the LEFT JOIN's ON clause, so it limits which V_PNEXTENDED
            // rows join, not which V_PN rows are returned. With isPlmStock false, the join matches
            // on PN_ID alone.
            if (isPlmStock == true)
                r = r + " AND VPNE.PNE_ATTRIBUTE1<>" + 0.ToString();
            return r;
        }
        #endregion

        #region NbEnregistrement
        public static int NbEnregistrement()
        {
            // Counts V_PRODUCT rows, a different source from the V_PN query, so the count need not
            // equal the number of rows GetAll returns.
            return ConnexionManager.PlmMain.GetRowCount("V_PRODUCT");
        }
        #endregion
    }

    // représentation d'un enregistrement de la table
    public class ProductView_Row : Row
    {
        #region Proprietes
        /// <summary>
        /// Every property here is read-only, in line with a table whose save writes nothing.
        /// </summary>
        public object PRD_ID { get { return this["PRD_ID"]; } }
        public object PRD_CODE { get { return this["PRD_CODE"]; } }
        public object PRD_NAME { get { return this["PRD_NAME"]; } }
        public object PRD_SPEC1 { get { return this["PRD_SPEC1"]; } }
        public object PRD_SPEC2 { get { return this["PRD_SPEC2"]; } }
        public object PRD_SPEC3 { get { return this["PRD_SPEC3"]; } }
        public object PRD_SPEC4 { get { return this["PRD_SPEC4"]; } }
        public object PRD_SPEC5 { get { return this["PRD_SPEC5"]; } }
        /// <summary>
        /// Reads the FFAM_ID alias, which holds the V_PN FAM_ID value.
        /// </summary>
        public object FFAM_ID { get { return this["FFAM_ID"]; } }
        public object FAM_NAME { get { return this["FAM_NAME"]; } }
        public object FAM_DES { get { return this["FAM_DES"]; } }
        public object TRT_ID { get { return this["TRT_ID"]; } }
        public object TRT_NOM { get { return this["TRT_NOM"]; } }
        public object TRT_DES { get { return this["TRT_DES"]; } }
        public object PRD_CLA { get { return this["PRD_CLA"]; } }
        public object PRD_NRM { get { return this["PRD_NRM"]; } }
        public object PRD_UNI_WEIGHT { get { return this["PRD_UNI_WEIGHT"]; } }

        #endregion

        #region Constructeurs

        // constructeur1
        public ProductView_Row(DataRow dtRow)
            : base(dtRow)
        { }
        // constructeur2
        public ProductView_Row(DataTable dt)
            : base(dt)
        { }
        #endregion

        #region Methodes
        /// <summary>
        /// Gives new rows no defaults, since this table has no save path that would need them.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
        #endregion
    }
}
