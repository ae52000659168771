/*
 * Loads product-per-company records into ProductCpy_Table objects and saves them back through
 * ConnexionManager.PlmMain. Every fetch method puts its data adapter in the single static adapter
 * field, replacing the one before it. Save hands that field to SaveTable. A table should therefore
 * be saved before any other fetch from this class runs, or the save goes through the adapter of
 * the later query. The two sRequete methods only build SQL text and do not touch the database.
 */
using System;
using System.Data.Common;
using System.Data;

namespace NormeLin.Base.ProductCpy
{
    public static class ProductCpy_Factory
    {
        // mise a jour
        static DbDataAdapter adapter;

        #region Methodes

        // retourne tous les enregistrements
        public static ProductCpy_Table GetAll()
        {
            return new ProductCpy_Table(ConnexionManager.PlmMain.GetSPAll("V_PRODUCTCOMPANY", ref adapter));
        }

        // retourne la requete sql pour obtenir les product de toutes les companies associé a l'id de cpy
        public static string sRequeteProductForCompany(int iIdCompany)
        {
            // The text is built from the integer alone, so an id of 5 gives SELECT * FROM PRODUCT
            // AS TableA WHERE(((TableA.CPY_ID)=5)); followed by a space.
            return "SELECT * FROM PRODUCT AS TableA " +              
            "WHERE(((TableA.CPY_ID)=" + iIdCompany.ToString() + ")); ";
        }

        // retourne la requete sql pour obtenir les product de la companie avec IdCpy et la ProductCpy associé a IdPCP
        public static string sRequeteProductForCpyAndIDPCP(int iIdCompany, int iIdProductCpy)
        {
            // Both ids are written in as digits, so ids 5 and 12 give a WHERE that requires
            // CPY_ID=5 and PRD_ID=12 on the same PRODUCT row.
            return "SELECT * FROM PRODUCT AS TableA " +
                                "WHERE(((TableA.CPY_ID)=" + iIdCompany.ToString() + ")) " +                               
                                "AND ((TableA.PRD_ID)=" + iIdProductCpy.ToString() + "); ";
        }

        // retourne un enregistrement par son Id
        public static ProductCpy_Table GetById(int iIdProductCpy)
        {
            return new ProductCpy_Table(ConnexionManager.PlmMain.GetSPById("SP_V_PRODUCTCPYGETBYID", "IDPROD", iIdProductCpy, ref adapter));            
        }

        // retourne un enregistrement par son Id
        public static ProductCpy_Table GetForCompany(int iIdCompany)
        {
            // Takes the same stored-procedure path as GetById, passing the company id as IDCPY
            // instead of IDPROD.
            return new ProductCpy_Table(ConnexionManager.PlmMain.GetSPById("SP_V_PRODUCTCPYGETBYIDCPY", "IDCPY", iIdCompany, ref adapter));
        }

        public static ProductCpy_Table GetbyIDCpy(int idCompany)
        {
            DbCommand cmd = null;
            SP_DataTable dt = null;


            // The inner JOIN on V_PN keeps only products whose PN_ID finds a V_PN row. FAMILY and
            // PRODUCTCUSTOMDEF are left joins, so their columns are null when nothing matches. The
            // PRODUCTCUSTOMDEF rows are picked by the name CLIENT alone, not by any product
            // column.
            string requete = "SELECT PR.PRD_ID, PR.CPY_ID, PR.PRD_CODE, PR.PRD_NAME, PR.PRD_PART_NUMBER, PR.PRD_SPEC1, PR.PRD_SPEC2, PR.PRD_SPEC3, PR.PRD_SPEC4, PR.PRD_SPEC5, PR.FAM_ID, PR.FAM_NAME,PR.FAM_DES,"+
                              "PR.TRT_ID,PR.TRT_NOM, PR.TRT_DES, PR.PRD_CLA,PR.PRD_NRM,PR.PRD_UNI_WEIGHT,PR.PRD_DATAID, PR.PRD_SOURCE, PR.PRD_CODECPY,F.FFAM_NAME,VPN.PN_ID,VPN.PN_PART_NUMBER,VPN.PN_INDEX,VPN.PN_DONUM, PCD.PCD_LABEL,PCD.PCD_DISPLAYORDER " +
                              "FROM PRODUCT PR JOIN V_PN VPN ON VPN.PN_ID=PR.PN_ID LEFT JOIN FAMILY F ON F.FAM_ID=PR.FAM_ID LEFT JOIN PRODUCTCUSTOMDEF PCD ON PCD.PCD_NAME = 'CLIENT' "+
                              "WHERE(((PR.CPY_ID) = @IDCPY));";

            cmd = ConnexionManager.PlmMain.GetCommand(requete);
            // The company id is bound as an Int32 parameter rather than written into the query
            // text.
            ConnexionManager.PlmMain.AddParameter(cmd, "@IDCPY", DbType.Int32, idCompany);
            // Fills dt through the ref argument and replaces the shared adapter that Save later
            // uses.
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            return new ProductCpy_Table(dt);
        }
        public static ProductCpy_Table GetbyIDProd(int idProdCpy)
        {
            DbCommand cmd = null;
            SP_DataTable dt = null;


            // Uses the same joins as GetbyIDCpy but filters on PRD_ID, and its column list has no
            // TRT_NOM or TRT_DES, so the two methods return tables of different shape.
            string requete = "SELECT PR.PRD_ID, PR.TRT_ID, PR.CPY_ID, PR.PRD_CODE, PR.PRD_NAME, PR.PRD_PART_NUMBER, PR.PRD_SPEC1, PR.PRD_SPEC2, PR.PRD_SPEC3, PR.PRD_SPEC4, PR.PRD_SPEC5,PR.FAM_ID, PR.FAM_NAME,PR.FAM_DES,PR.PRD_CLA,PR.PRD_NRM,PR.PRD_UNI_WEIGHT," +
                              "PR.PRD_DATAID, PR.PRD_SOURCE, PR.PRD_CODECPY,F.FFAM_NAME,VPN.PN_ID,VPN.PN_PART_NUMBER,VPN.PN_INDEX,VPN.PN_DONUM, PCD.PCD_LABEL,PCD.PCD_DISPLAYORDER "+
                              "FROM PRODUCT PR JOIN V_PN VPN ON VPN.PN_ID=PR.PN_ID LEFT JOIN FAMILY F ON F.FAM_ID=PR.FAM_ID LEFT JOIN PRODUCTCUSTOMDEF PCD ON PCD.PCD_NAME = 'CLIENT' WHERE(((PR.PRD_ID) = @IDPROD));";

            cmd = ConnexionManager.PlmMain.GetCommand(requete);
            ConnexionManager.PlmMain.AddParameter(cmd, "@IDPROD", DbType.Int32, idProdCpy);
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            return new ProductCpy_Table(dt);
        }


        // supprime toutes les lignes d'une table
        public static void DeleteAll()
        {
            // Empties PRODUCTCPY, a different name from the V_PRODUCTCOMPANY and PRODUCT sources
            // the fetch methods read.
            ConnexionManager.PlmMain.DeleteAll("PRODUCTCPY");
        }

        // retourne le nombre d'enregistrements
        public static int NbEnregistrement()
        {
            // Counts rows of V_PRODUCTCPY, which none of the fetch methods here reads.
            return ConnexionManager.PlmMain.GetRowCount("V_PRODUCTCPY");
        }

        // sauvegarde la table
        public static void Save(ProductCpy_Table tblProductCpy)
        {
            // Writes through whatever adapter the most recent fetch left in the static field,
            // whichever query produced tblProductCpy.
            ConnexionManager.PlmMain.SaveTable(adapter, tblProductCpy);
        }
        #endregion
    }
}
