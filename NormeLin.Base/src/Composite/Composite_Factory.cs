/*
 * Loads composite rows from the PlmMain connection into Composite_Table objects and writes edits
 * back. Every read path starts from the select text built by GetSelectSQL, optionally adds filter
 * fragments and parameters, and fills the table through GetSPTableEtDataAdapter, which also hands
 * back the adapter stored in the static dataAdapter field. Save then reuses whichever adapter the
 * most recent read left there, giving it freshly built edit commands for inserts and updates, so a
 * read must come before any save. Revision lookups first resolve a revision number from a date,
 * then query by that number and the product ID.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Filter;
using NormeLin.Base.Messagerie;
using NormeLin.Base.Properties;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Base.Composite
{
    public static class Composite_Factory
    {

        /// <summary>
        /// Joins fourteen fragments, each followed by Environment.NewLine, into the shared select
        /// text; the filtered queries append their own fragments after the final newline.
        /// </summary>
        private static string GetSelectSQL()
        {
            string sql = "";
            sql = sql + ed.azm(551923) + Environment.NewLine;
            sql = sql + ed.azm(551875) + Environment.NewLine;
            sql = sql + ed.azm(551869) + Environment.NewLine;
            sql = sql + ed.azm(551799) + Environment.NewLine;
            sql = sql + ed.azm(551713) + Environment.NewLine;
            sql = sql + ed.azm(551151) + Environment.NewLine;
            sql = sql + ed.azm(551092) + Environment.NewLine;
            sql = sql + ed.azm(550950) + Environment.NewLine;
            sql = sql + ed.azm(551382) + Environment.NewLine;
            sql = sql + ed.azm(551305) + Environment.NewLine;
            sql = sql + ed.azm(556548) + Environment.NewLine;
            sql = sql + ed.azm(557049) + Environment.NewLine;
            sql = sql + ed.azm(556930) + Environment.NewLine;
            sql = sql + ed.azm(556883) + Environment.NewLine;
            return sql;
        }
        /// <summary>
        /// Builds the statement Save uses for both updates and inserts from thirty-nine fragments,
        /// each on its own line. Two fragment calls repeat (positions 12 and 20, and 17 and 38), so
        /// a change to one occurrence may need the same change at the other.
        /// </summary>
        private static string GetEditSQL()
        {
            string sql = "";
            sql = sql + ed.azm(556804) + Environment.NewLine;
            sql = sql + ed.azm(556132) + Environment.NewLine;
            sql = sql + ed.azm(555644) + Environment.NewLine;
            sql = sql + ed.azm(555602) + Environment.NewLine;
            sql = sql + ed.azm(555575) + Environment.NewLine;
            sql = sql + ed.azm(555544) + Environment.NewLine;
            sql = sql + ed.azm(556025) + Environment.NewLine;
            sql = sql + ed.azm(555998) + Environment.NewLine;
            sql = sql + ed.azm(555896) + Environment.NewLine;
            sql = sql + ed.azm(555870) + Environment.NewLine;
            sql = sql + ed.azm(555788) + Environment.NewLine;
            sql = sql + ed.azm(638492) + Environment.NewLine;
            sql = sql + ed.azm(638462) + Environment.NewLine;
            sql = sql + ed.azm(638398) + Environment.NewLine;
            sql = sql + ed.azm(638277) + Environment.NewLine;
            sql = sql + ed.azm(638289) + Environment.NewLine;
            sql = sql + ed.azm(638236) + Environment.NewLine;
            sql = sql + ed.azm(637671) + Environment.NewLine;
            sql = sql + ed.azm(637615) + Environment.NewLine;
            sql = sql + ed.azm(638492) + Environment.NewLine;
            sql = sql + ed.azm(637576) + Environment.NewLine;
            sql = sql + ed.azm(637538) + Environment.NewLine;
            sql = sql + ed.azm(637519) + Environment.NewLine;
            sql = sql + ed.azm(637498) + Environment.NewLine;
            sql = sql + ed.azm(637923) + Environment.NewLine;
            sql = sql + ed.azm(637892) + Environment.NewLine;
            sql = sql + ed.azm(637865) + Environment.NewLine;
            sql = sql + ed.azm(637832) + Environment.NewLine;
            sql = sql + ed.azm(637800) + Environment.NewLine;
            sql = sql + ed.azm(637768) + Environment.NewLine;
            sql = sql + ed.azm(637707) + Environment.NewLine;
            sql = sql + ed.azm(637155) + Environment.NewLine;
            sql = sql + ed.azm(637166) + Environment.NewLine;
            sql = sql + ed.azm(637131) + Environment.NewLine;
            sql = sql + ed.azm(637087) + Environment.NewLine;
            sql = sql + ed.azm(637033) + Environment.NewLine;
            sql = sql + ed.azm(636989) + Environment.NewLine;
            sql = sql + ed.azm(638236) + Environment.NewLine;
            sql = sql + ed.azm(636938) + Environment.NewLine;
            return sql;
        }

        /// <summary>
        /// Retourne la commande pour editer un Composite
        /// </summary>
        private static DbCommand GetEditCommand() 
        {
            // A new command object is built on each call, so Save gets separate instances for
            // UpdateCommand and InsertCommand.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(GetEditSQL());

            // Ten parameters are added: seven Int32, one Double, one String and one DateTime. Nine
            // take a second name and DataRowVersion.Default, while the third gets the fixed value
            // CurrentUser.ID read when the command is built, which happens inside Save, so saved
            // rows carry the user current at save time.
            ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(636943), DbType.Int32, ed.azm(636959), DataRowVersion.Default);
            ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(637414), DbType.Double, ed.azm(637427), DataRowVersion.Default);
            ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(639779), DbType.Int32, CurrentUser.ID);
            ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(641997), DbType.Int32, ed.azm(641891), DataRowVersion.Default);
            ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(641907), DbType.String, ed.azm(641839), DataRowVersion.Default);
            ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(641216), DbType.Int32, ed.azm(641215), DataRowVersion.Default);
            ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(641144), DbType.Int32, ed.azm(641093), DataRowVersion.Default);
            ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(641105), DbType.DateTime, ed.azm(641058), DataRowVersion.Default);
            ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(641030), DbType.Int32, ed.azm(641039), DataRowVersion.Default);
            ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(641508), DbType.Int32, ed.azm(641404), DataRowVersion.Default);

            return cmd;
        }

        /// <summary>
        /// Retourne la liste de tous les composites
        /// </summary>
        public static Composite_Table GetAll()
        {
            // tbl starts null and is filled by reference; if filling throws, the catch returns
            // null and dataAdapter keeps whatever value it had before.
            SP_DataTable tbl = null;
            try
            {

                string sql = GetSelectSQL();
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
                // Replaces the shared adapter, so a later Save writes through this query's
                // adapter.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                // One column is made writable after the fill so callers can change it before
                // saving; if this lookup fails, the catch returns null.
                tbl.Columns[ed.azm(641283)].ReadOnly = false;
                return new Composite_Table(tbl);
            }
            catch
            {
                // Every failure here, database errors included, comes back as null, unlike the
                // revision-number queries that rethrow DbException; callers must check for null.
                return null;
            }
        }

        /// <summary>
        /// retourne un Composite à partir de son ID
        /// </summary>
        public static Composite_Table GetById(int cmpID)
        {
            SP_DataTable tbl = null;
            try
            {

                string sql = GetSelectSQL();
                // One filter fragment follows the select text, and cmpID is bound to a single
                // Int32 parameter.
                sql = sql + ed.azm(644854) + Environment.NewLine;

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(644793), DbType.Int32, cmpID);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                // Same writable-column step as in GetAll, applied to the filtered table.
                tbl.Columns[ed.azm(644790)].ReadOnly = false;
                return new Composite_Table(tbl);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        ///  retourne un Composite à partir du PRD_ID et de la révision
        /// </summary>
        public static Composite_Table GetByRevNumAndPRD_ID(int revn, int prdID)
        {
            SP_DataTable tbl = null;
            try
            {

                string sql = GetSelectSQL();
                // Two filter fragments follow the select text; prdID is bound before revn.
                sql = sql + ed.azm(645013) + Environment.NewLine;
                sql = sql + ed.azm(644756) + Environment.NewLine;

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(644690), DbType.Int32, prdID);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(644698), DbType.Int32, revn);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                tbl.Columns[ed.azm(644959)].ReadOnly = false;
                return new Composite_Table(tbl);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// retourne le composite à partir du prd id et de sa révision courante
        /// </summary>
        public static Composite_Table GetCurrentRevByPRD_ID(int prdID)
        {
            // Example: for prdID 12 with no revision valid now, GetRevNumberByDate returns 0, so
            // the lookup still runs, asking for revision 0 of product 12.
            int revN = GetCurrentRevNumberByPRD_ID(prdID);
            return GetByRevNumAndPRD_ID(revN, prdID);
        }

        /// <summary>
        /// retourne un Composite à partir d'une date et du PRD_ID
        /// </summary>
        public static Composite_Table GetByDateAndPRD_ID(DateTime dateTime, int prdID)
        {
            // The revision number comes from GetRevNumberByDate with the given date, so the same
            // fallback to 0 applies when nothing matches.
            int revN = GetRevNumberByDate(dateTime, prdID);
            return GetByRevNumAndPRD_ID(revN, prdID);
        }

        /// <summary>
        /// Supprime tous les composite
        /// ATTENTION, il faut faire attention aux références (molécule ...)
        /// </summary>
        public static void DeleteAll()
        {
            // Passes a single fragment to the connection's DeleteAll; nothing here checks
            // referencing rows, so that stays with the caller, as the summary warns.
            ConnexionManager.PlmMain.DeleteAll(ed.azm(643176));
        }

        /// <summary>
        /// retourne le nombre d'enregistrements dans la base de données
        /// </summary>
        public static int NbEnregistrement()
        {

            // Passes a single fragment to GetRowCount and returns its result unchanged.
            return ConnexionManager.PlmMain.GetRowCount(ed.azm(643198));
        }

        /// <summary>
        /// Valide toutes les lignes de la table passée en paramètre dans la base de données
        /// </summary>
        public static void Save(Composite_Table tblComposite)
        {
            // dataAdapter is the one left by the last read call, so tblComposite should be the
            // table that call returned; calling Save before any read leaves dataAdapter null.
            dataAdapter.UpdateCommand = GetEditCommand();
            dataAdapter.InsertCommand = GetEditCommand();
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblComposite);
        }

        /// <summary>
        /// retourne le nombre de révisions
        /// </summary>
        public static int GetRevCountByPRD_ID(int prdID)
        {
            try
            {
                // Two fragments with one Int32 parameter for prdID. Example: a scalar of 3 becomes
                // "3" through ToString and parses back to 3.
                string sql = ed.azm(643140) + Environment.NewLine;
                sql = sql + ed.azm(643079) + Environment.NewLine;

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(643135), DbType.Int32, prdID);
                return int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch (DbException)
            {
                throw;
            }
            catch
            {
                // Any other failure reports zero revisions; database errors are passed on to the
                // caller.
                return 0;
            }
        }

        /// <summary>
        /// retourne le numéro de révision à la date du jour du PRD_ID passé en paramètre
        /// </summary>
        public static int GetCurrentRevNumberByPRD_ID(int prdID)
        {
            // DateTime.Now is local time, so the chosen revision depends on the machine clock.
            return GetRevNumberByDate(DateTime.Now, prdID);
        }

        /// <summary>
        /// retourne le numéro de la révision à une date donnée
        /// </summary>
        public static int GetRevNumberByDate(DateTime dateTime, int prdID)
        {
            try
            {
                // Four fragments form the query; prdID is bound first, then the date.
                string sql = ed.azm(643575) + Environment.NewLine;
                sql = sql + ed.azm(643509) + Environment.NewLine;
                sql = sql + ed.azm(643482) + Environment.NewLine;
                sql = sql + ed.azm(643443) + Environment.NewLine;

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
                
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(643474), DbType.Int32, prdID);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(643504), DbType.DateTime, dateTime);

                // ToInt32(0) falls back to 0 when the scalar cannot be converted, so "no matching
                // revision" comes back as 0, while a database error is passed on to the caller.
                return cmd.ExecuteScalar().ToInt32(0);
            }
            catch (DbException)
            {
                throw;
            }
            catch
            {
                // Non-database failures, such as one raised by the conversion call, also yield 0.
                return 0;
            }
        }
        /// <summary>
        /// Static and shared by every caller: each successful read replaces it and Save uses it, so
        /// reads and saves from different places write through whichever adapter was set last.
        /// </summary>
        private static DbDataAdapter dataAdapter;
    }
}
