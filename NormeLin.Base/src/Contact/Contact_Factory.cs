/*
 * Reads contact rows into Contact_Table objects, either by calling named database routines or by
 * building SQL text against PlmMain or a caller-supplied connection. It can also clear the Contact
 * table, count its rows, save a changed table, and build a command that deletes orphaned contacts.
 * Every read stores its data adapter in one static field shared by all callers, each read
 * overwriting it. Save passes that stored adapter to SaveTable, so it works with whichever read
 * ran last. Some reads catch, log and return null on failure; the others let exceptions reach the
 * caller.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Base.Contact
{
    public static class Contact_Factory
    {
        /// <summary>
        /// Shared by every method and every caller; the adapter of the latest read replaces the
        /// previous one, and Save uses it with no check on which query produced it.
        /// </summary>
        static DbDataAdapter adapter;

        /// <summary>
        /// retourne tous les contact
        /// </summary>
        /// <returns></returns>
        public static Contact_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // GetAll, GetById, DeleteAll, NbEnregistrement and Save fall back to
            // ConnexionManager.Default, while the other methods use PlmMain, so a table read
            // through PlmMain and saved without a connection goes through Default.
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // A call to GetAll with no argument binds to the parameterless overload below, not to
            // this one, because C# prefers the candidate that needs no omitted optional parameter.
            return new Contact_Table(cnxObject.GetSPAll("Contact_Sp_GetAll", ref adapter));
        }

        /// <summary>
        /// contact par identifiant
        /// </summary>
        /// <returns></returns>
        public static Contact_Table GetById(int idContact, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The adapter is passed by ref so the helper can store the one it built for this query
            // in the shared field.
            return new Contact_Table(cnxObject.GetSPById("Contact_Sp_GetById", "par_idContact", idContact, ref adapter, ""));
        }

        /// <summary>
        /// Renvoie les contact correspondants aux identifiants fournis
        /// </summary>
        /// <param name="conIds">Identifiant des contacts à récupérer</param>
        public static Contact_Table GetByIds(HashSet<int> conIds, ConnectionFlavorBase cnxObject = null)
        {
            // A HashSet argument binds to this overload rather than the IEnumerable one, being the
            // more specific type, even though both share the name.
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            var table = default(SP_DataTable);
            var command = default(DbCommand);
            var name = "SELECT " + Contact_Table.ALL_COLUMN_NAME + "\n";

            name += @"
                FROM Contact 
                LEFT JOIN Contact_Role ON Contact_Role_Id = Contact_Role
                WHERE Contact_Id IN(SELECT Id FROM @ids)" + System.Environment.NewLine;
            command = cnxObject.GetCommand(name);
            // The check runs after GetCommand, so a command is still built before a connection of
            // another kind throws ArgumentOutOfRangeException to the caller, uncaught here.
            if (cnxObject is ConnectionMsSqlBase)
            {
                ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(command, conIds, "@ids");
            }
            else
            {
                throw new System.ArgumentOutOfRangeException("Only MSSQl supported");
            }
            // Unlike the other reads, this one assigns the returned adapter directly rather than
            // passing the field by ref.
            adapter = cnxObject.GetSPTableEtDataAdapter(command, ref table);
            return new Contact_Table(table);
        }

        /// <summary>
        /// tous les contacts
        /// </summary>
        /// <returns></returns>
        public static Contact_Table GetAll()
        {
            var cmd = default(DbCommand);
            var tblResult = default(Contact_Table);
            var siqTable = default(SP_DataTable);
            try
            {
                string query = "";
                query += "SELECT " + Contact_Table.ALL_COLUMN_NAME + System.Environment.NewLine;
                // Reads from the routine called with the current date rather than from the Contact
                // table, sorted by first name.
                query += "FROM Contact_Sp_GetAll(getDate()) " + System.Environment.NewLine;
                query += "ORDER BY Contact_Firstname; " + System.Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref siqTable);
                // Only this method makes LastSegmentation writable; tables from every other read
                // keep whatever ReadOnly flag the adapter gave that column.
                removeSetReadOnly(siqTable);

                tblResult = new Contact_Table(siqTable);
            }
            catch (System.Exception ex)
            {
                // Any failure, including from the connection or the Contact_Table constructor, is
                // logged and turned into a null return, so callers must test for null.
                Log.WriteLog(ex, "Contact_Factory.GetAll", "", false);
                tblResult = null;
            }

            return tblResult;
        }

        /// <summary>
        /// contacts par client
        /// </summary>
        /// <param name="cliId"></param>
        /// <returns></returns>
        public static Contact_Table GetByCliId(int cliId)
        {
            var cmd = default(DbCommand);
            var tblResult = default(Contact_Table);
            var siqTable = default(SP_DataTable);
            try
            {
                string query = "";
                query += "SELECT " + Contact_Table.ALL_COLUMN_NAME + System.Environment.NewLine;
                // Filters on Contact_Customer, whereas GetByCustomerId filters on Con_Customer
                // through another routine and sorts by Con_Name, so the two can return different
                // rows for the same id.
                query += "FROM Contact_Sp_GetByCliId(getDate())" + System.Environment.NewLine;
                query += "WHERE Contact_Customer = @pCliId " + System.Environment.NewLine;
                query += "ORDER BY Contact_Firstname; " + System.Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@pCliId", System.Data.DbType.Int32, cliId);
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref siqTable);

                tblResult = new Contact_Table(siqTable);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex, "Contact_Factory.GetByCliId", "", false);
                tblResult = null;
            }

            return tblResult;
        }

        /// <summary>
        /// Récupère tous les contacts par fournisseur
        /// </summary>
        /// <param name="supplierId">Identifiant du fournisseur parent</param>
        /// <returns></returns>
        public static Contact_Table GetBySupplierId(int supplierId, ConnectionFlavorBase cnxObject = null)
        {
            // The string starts as null; C# treats null as empty in concatenation, so the first +=
            // still yields plain SELECT text.
            string query = default;
            var cmd = default(DbCommand);
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            var siqTable = default(SP_DataTable);
            query += "SELECT " + Contact_Table.ALL_COLUMN_NAME + "\n";
            query += "FROM Contact_Sp_GetById(GetDate())\n";
            query += "WHERE Contact_Supplier = @pSupplierId ";
            query += "ORDER BY Contact_Firstname; ";

            // No try/catch here: database errors propagate to the caller instead of producing
            // null.
            cmd = cnxObject.GetCommand(query);
            cnxObject.AddIntParameter(cmd, "@pSupplierId", supplierId);
            adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref siqTable);
            return new Contact_Table(siqTable);
        }

        /// <summary>
        /// contacts par client
        /// </summary>
        /// <param name="cliId"></param>
        /// <returns></returns>
        public static Contact_Table GetByCustomerId(int cliId)
        {
            var cmd = default(DbCommand);
            var tblResult = default(Contact_Table);
            var siqTable = default(SP_DataTable);
            try
            {
                string query = "";
                query += "SELECT " + Contact_Table.ALL_COLUMN_NAME + System.Environment.NewLine;
                query += "FROM Contact_Sp_GetWhereCustomer(getDate()) " + System.Environment.NewLine;
                query += "WHERE Con_Customer = @pCliId " + System.Environment.NewLine;
                query += "ORDER BY Con_Name; " + System.Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@pCliId", System.Data.DbType.Int32, cliId);
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref siqTable);

                tblResult = new Contact_Table(siqTable);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex, "Contact_Factory.GetByCustomerId", "", false);
                tblResult = null;
            }

            return tblResult;
        }

        public static Contact_Table GetByBlueprintTierId(int bptId)
        {
            string name = "Contact_Sp_GetByBptId";
            // The procedure receives the blueprint tier id as @pBptId; errors are not caught.
            return new Contact_Table(ConnexionManager.PlmMain.GetSP(ref adapter, name, "@pBptId", bptId));
        }

        public static Contact_Table GetAllBlueprintTier()
        {
            string name = "Contact_Sp_GetAllBlueprintTier";
            return new Contact_Table(ConnexionManager.PlmMain.GetSP(ref adapter, name));
        }

        /// <summary>
        /// contact par compte utilisateur
        /// </summary>
        /// <param name="comId"></param>
        /// <returns></returns>
        public static Contact_Table GetByComId(int comId)
        {
            var cmd = default(DbCommand);
            var tblResult = default(Contact_Table);
            var siqTable = default(SP_DataTable);
            try
            {
                string query = "";
                query += "SELECT " + Contact_Table.ALL_COLUMN_NAME + System.Environment.NewLine;
                query += "FROM Contact_Sp_GetById(getDate()) " + System.Environment.NewLine;
                // Matches contacts whose Contact_Com column equals the user account id, ordered by
                // first name.
                query += "WHERE Contact_Com = @pComId " + System.Environment.NewLine;
                query += "ORDER BY Contact_Firstname; " + System.Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@pComId", System.Data.DbType.Int32, comId);
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref siqTable);

                tblResult = new Contact_Table(siqTable);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex, "Contact_Factory.GetByComId", "", false);
                tblResult = null;
            }

            return tblResult;
        }

        /// <summary>
        /// Renvois la table des contact en fonction d'une collection d'identifiants
        /// </summary>
        /// <param name="cntIds">liste d'identifiants</param>
        /// <returns></returns>
        public static Contact_Table GetByIds(IEnumerable<int> cntIds)
        {
            var cmd = default(DbCommand);
            var tblResult = default(Contact_Table);
            var siqTable = default(SP_DataTable);
            try
            {
                string query = "";
                query += "SELECT " + Contact_Table.ALL_COLUMN_NAME + System.Environment.NewLine;
                query += "FROM Contact_Sp_GetById(getDate()) " + System.Environment.NewLine;
                query += "WHERE Contact_Id IN (SELECT ID FROM @IDS) " + System.Environment.NewLine;

                // The cast below throws InvalidCastException when PlmMain is not an MS SQL
                // connection; the catch logs it and the method returns null.
                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "@IDS", cntIds);
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref siqTable);

                tblResult = new Contact_Table(siqTable);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex, "Contact_Factory.GetByIds", "", false);
                tblResult = null;
            }

            return tblResult;
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Removes every row of the Contact table through the connection helper, with no filter
            // and no orphan check.
            cnxObject.DeleteAll("Contact");
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Counts rows of the Contact table itself, not of the routine views used by the reads.
            return cnxObject.GetRowCount("Contact");
        }

        public static void Save(Contact_Table tblContact, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Writes the table's changes with the adapter from the most recent read made by any
            // caller, whichever method it was.
            cnxObject.SaveTable(adapter, tblContact);
        }
        static void removeSetReadOnly(SP_DataTable table)
        {
            // Does nothing when the column is absent, so the method is harmless on queries that do
            // not return it.
            if (table.Columns.Contains("LastSegmentation") == true)
            {
                table.Columns["LastSegmentation"].ReadOnly = false;
            }
        }




        /// <summary>
        /// Commande de suppression de tous les contacts uniquement liés à un client inexistant
        /// </summary>
        /// <returns>Commande à exécuter si on souhaite supprimer les contacts</returns>
        public static DbCommand GetCommandToDeleteOrphans()
        {
            DbCommand cmd;
            string query = "";
            try
            {
                // Deletes contacts whose customer is set but matches no FGBC_Customer in
                // Factory_Group_Cus_Base_And_Child; contacts with a null customer are kept.
                query += "DELETE FROM Contact WHERE Contact_Id IN " + System.Environment.NewLine;
                query += "(SELECT Contact_Id FROM Contact_Sp_GetAll(GetDate()) LEFT JOIN Factory_Group_Cus_Base_And_Child ON Con_Customer = FGBC_Customer " + System.Environment.NewLine;
                query += "WHERE Con_Customer IS NOT NULL AND FGBC_Customer IS NULL); " + System.Environment.NewLine;

                // The command is only built and returned; the caller decides whether and when to
                // execute it.
                cmd = ConnexionManager.PlmMain.GetCommand(query);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex, "Contact_Factory.GetCommandToDeleteOrphans", "", false);
                // On failure the error is logged and null is returned, so callers must check
                // before executing.
                cmd = null;
            }
            return cmd;
        }

    }
}
