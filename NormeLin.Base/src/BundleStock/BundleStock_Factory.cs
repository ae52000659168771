using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Base.BundleStock
{
    /// <summary>
    /// One static adapter is shared by every read here, whatever connection it came from; Save uses
    /// the one left by the latest read.
    /// </summary>
    public static class BundleStock_Factory
    {
        static DbDataAdapter dbAdapter;

        /// <summary>
        /// Retourne la liste complète des stocks pour l'entreprise, avec les libellés détaillés.
        /// </summary>
        /// <returns></returns>
        public static BundleStock_Table GetAllDetailledForCompany(int cpyId)
        {
            SP_DataTable table = null;
            string sqlCommand = ed.azm(598905);
            DbCommand command = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            ConnexionManager.PlmMain.AddParameter(command, ed.azm(598294), DbType.Int32, cpyId);
            dbAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);
            return new BundleStock_Table(table);
        }

        /// <summary>
        /// Récupère la dimension par son Id
        /// </summary>
        /// <param name="idProductDimension"></param>
        /// <returns></returns>
        public static BundleStock_Table GetById(int idProductDimension, ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to ConnexionManager.Default, not PlmMain as the other
            // reads use.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Writes the shared adapter, so a later Save goes through the connection used here.
            return new BundleStock_Table(cnxObject.GetSPById(ed.azm(601848), ed.azm(601750), idProductDimension, ref dbAdapter));
        }

        /// <summary>
        /// retourne toute les dimensions produits par entreprise
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static BundleStock_Table GetByCpyId(int cpyId)
        {
            return new BundleStock_Table(ConnexionManager.PlmMain.GetSPById(ed.azm(601753), ed.azm(601713), cpyId, ref dbAdapter));
        }

        /// <summary>
        /// Retourne une table vide uniquement en structure.
        /// </summary>
        /// <returns></returns>
        public static BundleStock_Table GetEmptyTable()
        {
            // Loads no rows but still sets the adapter, so a table built from it can be filled and
            // saved.
            return new BundleStock_Table(ConnexionManager.PlmMain.GetEmptyDataTable(ed.azm(601679), ref dbAdapter));
        }

        /// <summary>
        /// Efface tout le contenu de la table des dimensions produits
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Clears the whole table on the chosen connection, not just one company's entries.
            cnxObject.DeleteAll(ed.azm(601611));
        }

        /// <summary>
        /// Retourne le nb de d'enregistrement dans la table des dimensions produits
        /// </summary>
        /// <returns></returns>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return cnxObject.GetRowCount(ed.azm(602059));
        }

        /// <summary>
        /// Sauvegarde la table des dimensions produits
        /// </summary>
        /// <param name="tblProductDimension"></param>
        public static void Save(BundleStock_Table tblProductDimension, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // When the table was read through PlmMain and cnxObject is left null, the adapter
            // comes from PlmMain while the call goes through Default.
            cnxObject.SaveTable(dbAdapter, tblProductDimension);
        }

        /// <summary>
        /// Efface toutes les composition d'un produit
        /// </summary>
        /// <param name="iDProduct"></param>
        public static void DeleteByProduct(int iDProduct)
        {
            // Always goes through PlmMain, with no connection parameter like the other deletes
            // have.
            ConnexionManager.PlmMain.DeleteById(ed.azm(602068), ed.azm(602035), iDProduct);
        }

        /// <summary>
        /// Returns the query text only; it runs nothing and does not touch the adapter.
        /// </summary>
        public static string GetRequestAllProfile()
        {
            return ed.azm(602042);
        }
    }
}
