using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Base.Cmp_Rev
{
    /// <summary>
    /// All reads share one static adapter, and Save uses whichever adapter the most recent read
    /// left there, so load a table and save it before another read replaces the adapter.
    /// </summary>
    public static class Cmp_Rev_Factory
    {
        static DbDataAdapter dbAdapter;

        /// <summary>
        /// Retourne la liste complète des révisions de composites
        /// </summary>
        /// <returns></returns>
        public static Cmp_Rev_Table GetAll()
        {
            return new Cmp_Rev_Table(ConnexionManager.PlmMain.GetSPAll(ed.azm(648796), ref dbAdapter));
        }

        /// <summary>
        /// Retourne les révisions de composites d'un produit.
        /// </summary>
        /// <param name="prdId"></param>
        /// <returns></returns>
        public static Cmp_Rev_Table GetByPRD_ID(int prdId)
        {
            return new Cmp_Rev_Table(ConnexionManager.PlmMain.GetSPById(ed.azm(648752), ed.azm(648760), prdId, ref dbAdapter));
        }

        /// <summary>
        /// Retourne la dernière révision par rapport au PRD_ID
        /// </summary>
        /// <param name="prdId"></param>
        /// <returns></returns>
        public static Cmp_Rev_Table GetLastRevForPRD_ID(int prdId)
        {
            Cmp_Rev_Table result;
            string cmdText = ed.azm(648704);
            cmdText += ed.azm(648720);
            cmdText += ed.azm(649131);
            cmdText += ed.azm(649186);
            SP_DataTable table = null;
            try
            {
                DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdText);
                ConnexionManager.PlmMain.AddParameter(command, ed.azm(649088), DbType.Int32, prdId);
                // Replaces the shared adapter, so a later Save uses the one built for this query.
                dbAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);
                result = new Cmp_Rev_Table(table);
            }
            catch
            {
                // Any failure, including a connection error, yields null instead of an exception;
                // callers must check for null.
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Retourne le numéro de la dernière révision à partir du PRD_ID.
        /// </summary>
        /// <param name="prdId"></param>
        /// <returns></returns>
        public static int GetLastForPRD_ID(int prdId)
        {
            string cmdText = ed.azm(649096);
            cmdText += ed.azm(648366);
            cmdText += ed.azm(649067);
            DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdText);
            ConnexionManager.PlmMain.AddParameter(command, ed.azm(648397), DbType.Int32, prdId);
            // Convert.ToInt32 turns a DBNull result into 0, so a product with no revision gives 0
            // here and does not throw.
            return Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// Retourne la dernière révision de composite créée avant la date
        /// </summary>
        /// <param name="prdId"></param>
        /// <param name="validityDate"></param>
        /// <returns></returns>
        public static int GetValideForDatePRD_ID(int prdId, DateTime validityDate)
        {
            string cmdText = ed.azm(648560);
            cmdText += ed.azm(591835);
            cmdText += ed.azm(590573);
            cmdText += ed.azm(653856);
            DbCommand command = ConnexionManager.PlmMain.GetCommand(cmdText);
            ConnexionManager.PlmMain.AddParameter(command, ed.azm(653826), DbType.Int32, prdId);
            ConnexionManager.PlmMain.AddParameter(command, ed.azm(589906), DbType.DateTime, validityDate);
            // Same conversion as above: when no revision matches, the result is 0.
            return Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// Efface tout le contenu de la table des révisions de composites.
        /// </summary>
        public static void DeleteAll()
        {
            // Removes every revision of every product, not just those of one product.
            ConnexionManager.PlmMain.DeleteAll(ed.azm(591918));
        }

        /// <summary>
        /// Retourne le nb de d'enregistrement dans la table des révisions de composites
        /// </summary>
        /// <returns></returns>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(ed.azm(595898));
        }

        /// <summary>
        /// Sauvegarde la table des révisions de composites.
        /// </summary>
        /// <param name="tblCmpRev"></param>
        public static void Save(Cmp_Rev_Table tblCmpRev)
        {
            // Depends on the adapter left by the last read in this factory; saving a table loaded
            // elsewhere uses the wrong command set.
            ConnexionManager.PlmMain.SaveTable(dbAdapter, tblCmpRev);
        }

        /// <summary>
        /// Ajoute une nouvelle révision du produit
        /// </summary>
        /// <param name="prdID"></param>
        /// <param name="revNum"></param>
        /// <param name="revCommt"></param>
        /// <param name="valDate"></param>
        public static bool CreateNewRevForPRD_ID(int prdID, int revNum, string revCommt, DateTime valDate)
        {
            bool result;
            try
            {
                string comText = ed.azm(595842);
                comText += ed.azm(594621);
                comText += ed.azm(594648);
                comText += ed.azm(594502);
                DbCommand comm = ConnexionManager.PlmMain.GetCommand(comText);
                ConnexionManager.PlmMain.AddParameter(comm, ed.azm(594613), DbType.Int32, prdID);
                ConnexionManager.PlmMain.AddParameter(comm, ed.azm(594600), DbType.Int32, revNum);
                ConnexionManager.PlmMain.AddParameter(comm, ed.azm(594437), DbType.String, revCommt);
                ConnexionManager.PlmMain.AddParameter(comm, ed.azm(594454), DbType.DateTime, valDate);
                // The creating user comes from CurrentUser, not from the caller.
                ConnexionManager.PlmMain.AddParameter(comm, ed.azm(594592), DbType.Int32, CurrentUser.ID);
                // Errors are swallowed by the catch below and reported only as false.
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(comm, false);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Ajoute une nouvelle révision au produit
        /// </summary>
        /// <param name="prdID"></param>
        /// <param name="revCommt"></param>
        /// <param name="valDate"></param>
        /// <returns></returns>
        public static int CreateNewRevForPRD_ID(int prdID, string revCommt, DateTime valDate)
        {
            // The next number is the last revision number plus one; for example, a last revision
            // numbered 3 gives number 4, and a product with no revision gives number 1.
            int num = GetLastForPRD_ID(prdID) + 1;
            // Returns -1 when the insert fails, otherwise the number that was used.
            return CreateNewRevForPRD_ID(prdID, num, revCommt, valDate) ? num : -1;
        }
    }
}
