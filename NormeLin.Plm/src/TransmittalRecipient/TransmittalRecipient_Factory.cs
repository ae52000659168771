/*
 * Loads, counts, deletes and saves transmittal recipient tables through ConnexionManager.PlmMain.
 * GetEmpty, GetAll and GetByTtlId each store their data adapter in the static sda field, and Save
 * writes through that adapter. A table is therefore saved through the adapter of whichever fetch
 * ran last, so it should be saved before the next fetch from this factory.
 */
namespace NormeLin.Plm.TransmittalRecipient
{
    using System.Data.Common;
    using System.Windows.Forms;
    using ValvoNia.Cad.Cam3D.Toolings;
    using NormeLin;
    using NormeLin.Plm.Assembly;
    using NormeLin.Plm.Part;
    using Jalvavel.Fnc;
    using ZalneBex.Enums;




    public static class TransmittalRecipient_Factory
    {
        #region Fields

        /// <summary>
        /// Shared by all three fetch methods and read by Save; it stays null until the first fetch.
        /// </summary>
        private static DbDataAdapter sda;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Obtient un(e) (nouveau)TransmittalRecipient_Table vide
        /// </summary>
        /// <returns></returns>
        public static TransmittalRecipient_Table GetEmpty()
        {
            // Fetches only the column layout, so rows added to the returned table can be inserted
            // later by Save.
            return new TransmittalRecipient_Table(ConnexionManager
                                                      .PlmMain
                                                      .GetEmptyDataTable(Keys_of_tables.TRANSMITTAL_RECIPIENT,
                                                                         out sda));
        }

        /// <summary>
        /// Obtient un(e) (nouveau)TransmittalRecipient_Table rempli(e) de toute la base
        /// </summary>
        /// <returns></returns>
        public static TransmittalRecipient_Table GetAll()
        {
            return new TransmittalRecipient_Table(ConnexionManager
                                                      .PlmMain
                                                      .GetSPAll(Keys_of_tables.TRANSMITTAL_RECIPIENT,
                                                             out sda));
        }

        /// <summary>
        /// Obtient un(e) (nouveau)TransmittalRecipient_Table rempli(e) par son/sa ttlId
        /// </summary>
        /// <returns></returns>
        public static TransmittalRecipient_Table GetByTtlId(int id)
        {
            // The id is a transmittal id, passed as Keys_Arguments_Sp.TransmittalId to the
            // TransmittalRecipientGetByTtlId procedure.
            return new TransmittalRecipient_Table(ConnexionManager
                                                      .PlmMain
                                                      .GetSPById(
                                                                 Keys_Sp_Stored_Procedures.TransmittalRecipientGetByTtlId,
                                                                 Keys_Arguments_Sp.TransmittalId,
                                                                 id,
                                                                 out sda));
        }

        /// <summary>
        /// Supprime tous les enregistrements
        /// </summary>
        public static void DeleteAll()
        {
            // Works directly on the database through the stored procedure and touches neither sda
            // nor any table already loaded.
            ConnexionManager.PlmMain.DeleteAll(Keys_Sp_Stored_Procedures.TransmittalRecipientDeleteAll);
        }

        /// <summary>
        /// Obtient le nombre d'enregistrements
        /// </summary>
        /// <returns></returns>
        public static int NbEnregistrement()
        {
            // Counts rows in the database, not in a loaded table.
            return ConnexionManager.PlmMain.GetRowCount(Keys_Sp_Stored_Procedures.TransmittalRecipientCountAll);
        }

        public static void Save(TransmittalRecipient_Table table)
        {
            // Uses the sda from the latest fetch, so after another fetch from this factory the
            // later adapter is the one used.
            ConnexionManager.PlmMain.SaveTable(sda,table);
        }


        #endregion Methods
    }
}
