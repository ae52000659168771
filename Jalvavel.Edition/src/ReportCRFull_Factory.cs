/*
 * Reads and writes report rows for ReportCRFull_Table through ConnexionManager.PlmMain, building
 * command text from af.ahq fragments. Every read method stores its data adapter in the shared
 * static _da, and Save, reached from the table's GoFactorySave, writes through that same adapter,
 * so a save goes through whichever adapter the most recent read produced. GetByCpyUserNLic builds
 * its command with GetQueryByCpyUserNLic, which appends fragments for company, module and user,
 * optionally with an extended block.
 */
using System;
using System.Data;
using System.Data.Common;

using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;

namespace Jalvavel.Edition
{
    public partial class ReportCRFull_Table : NormeLin.Table<ReportCRFull_Row>
    {
        public ReportCRFull_Table(NormeLin.SP_DataTable dt) : base(dt)
        {

        }
        public ReportCRFull_Table() : base()
        {

        }

        /// <summary>
        /// Describes the table layout for the base Table class: table name, key column, standard
        /// columns and extra columns, each taken from af.ahq; sChampId reuses the same fragment as
        /// the key, so the id field and the key column match.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = af.ahq(20851);
            CreateKey(af.ahq(20858));
            CreateStandardColumn(af.ahq(20861), af.ahq(20806), af.ahq(20811), af.ahq(20819));
            CreateColumn(af.ahq(20827), af.ahq(22178), af.ahq(22186), af.ahq(22147), af.ahq(22153), af.ahq(22171), af.ahq(22243), af.ahq(22252), af.ahq(22210), af.ahq(22222), af.ahq(22233), af.ahq(22062));
            sChampId = af.ahq(20858);
        }

        /// <summary>
        /// Routes saving to the factory, so the table is written with the adapter held in
        /// ReportCRFull_Factory._da rather than one of its own.
        /// </summary>
        protected override void GoFactorySave()
        {
            ReportCRFull_Factory.Save(this);
        }
    }


    public static class ReportCRFull_Factory
    {
        /// <summary>
        /// Shared by all callers and overwritten by each read; Save uses whatever it holds, so
        /// another read between loading a table and saving it changes which adapter the save goes
        /// through.
        /// </summary>
        static DbDataAdapter _da;

        public static ReportCRFull_Table GetAll()
        {
            return new ReportCRFull_Table(ConnexionManager.PlmMain.GetSPAll(af.ahq(22091), out _da));
        }

        public static ReportCRFull_Table GetById(int iIdReport)
        {
            // Logs the requested id at Info level before the query runs, formatting it into an
            // af.ahq template.
            Log.WriteLog(LogEventType.Info, String.Format(af.ahq(22098), iIdReport));
            return new ReportCRFull_Table(ConnexionManager.PlmMain.GetSPById(af.ahq(22447), af.ahq(22454), iIdReport, out _da));
        }

        public static ReportCRFull_Table GetByCpyUserNLic(int cpyId, int userId, ReportModule licCode)
        {
            ReportCRFull_Table res;
            // Always builds the query with allParameter true and a non-null userId, so the user
            // block is added unless CurrentUser.IsUserSelbeRel is true. Any exception is swallowed
            // and yields null, so callers must check for null; if the failure comes before
            // GetSPTableEtDataAdapter returns, _da keeps its previous adapter.
            try
            {
                DbCommand cm = ConnexionManager.PlmMain.GetCommand(GetQueryByCpyUserNLic(cpyId, licCode, userId, true));
                SP_DataTable dt;
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cm, out dt);
                res = new ReportCRFull_Table(dt);
                return res;
            }
            catch { return null; }
        }

        public static ReportCRFull_Table GetByNamStandard(string name)
        {
            // Builds the command text from four fragments joined by newlines, with no newline
            // after the last one.
            string q = af.ahq(21879) + Environment.NewLine;
            q += af.ahq(21766) + Environment.NewLine;
            q += af.ahq(27322) + Environment.NewLine;
            q += af.ahq(22408);
            DbCommand cm = ConnexionManager.PlmMain.GetCommand(q);
            // The name goes in as a string parameter on the command rather than being formatted
            // into the text, unlike cpyId and userId in GetQueryByCpyUserNLic.
            ConnexionManager.PlmMain.AddParameter(cm, af.ahq(21852), DbType.String, name);
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cm, out SP_DataTable dt);
            return new ReportCRFull_Table(dt);
        }

        public static ReportCRFull_Table GetAllWithAdditionalField()
        {
            // The two fragments are concatenated directly, with no newline between them.
            string q = af.ahq(27455);
            q += af.ahq(28410);
            return new ReportCRFull_Table(ConnexionManager.PlmMain.GetSP(out _da, q));
        }
        /// <summary>
        /// permet de generer la request d'un report
        /// </summary>
        /// <param name="cpyId">Id Compay</param>
        /// <param name="licCode">Enum des Modules </param>
        /// <param name="userId">Id User</param>
        ///<param name="allParameter">Report sans projets (reportNoCom)</param>
        /// <returns>string</returns>
        public static string GetQueryByCpyUserNLic(int cpyId, ReportModule licCode, int? userId = null, bool allParameter = false)
        {
            // Starts from an empty string and appends fragments in a fixed order; the result is
            // returned as one command text for GetCommand, so the order of the appends is the
            // order of the text.
            string query = "";
            query += af.ahq(24990) + Environment.NewLine;
            // With allParameter true, an extended block follows the first fragment and one more
            // fragment is appended at the very end; otherwise a two-fragment block is used
            // instead. GetByCpyUserNLic passes true, so its query gets both extra parts.
            if (allParameter)
            {
                query += af.ahq(25085) + Environment.NewLine;
                query += af.ahq(26327) + Environment.NewLine;
                query += af.ahq(26161) + Environment.NewLine;
                query += af.ahq(31384) + Environment.NewLine;
                query += af.ahq(26007) + Environment.NewLine;
                query += af.ahq(31474) + Environment.NewLine;
                query += af.ahq(31255) + Environment.NewLine;
                query += af.ahq(25921) + Environment.NewLine;
                query += af.ahq(31295) + Environment.NewLine;
                query += af.ahq(31658) + Environment.NewLine;
                query += af.ahq(26147) + Environment.NewLine;
                query += af.ahq(26536);
                query += af.ahq(26305) + Environment.NewLine;
                query += af.ahq(31677) + Environment.NewLine;
                query += af.ahq(31366) + Environment.NewLine;
                query += af.ahq(26195) + Environment.NewLine;
                query += af.ahq(24925) + Environment.NewLine;
                query += af.ahq(26226) + Environment.NewLine;
            }
            else
            {
                query += af.ahq(25085) + Environment.NewLine;
                query += af.ahq(31637) + Environment.NewLine;
            }
            // From here on the fragments are common to both branches.
            query += af.ahq(30897) + Environment.NewLine;

            query += af.ahq(31048) + Environment.NewLine;
            query += af.ahq(31056) + Environment.NewLine;
            query += af.ahq(32335) + Environment.NewLine;
            query += af.ahq(32643) + Environment.NewLine;
            query += af.ahq(30824) + Environment.NewLine;
            query += af.ahq(31139) + Environment.NewLine;
            query += af.ahq(2730) + Environment.NewLine;
            query += af.ahq(2784) + Environment.NewLine;
            query += af.ahq(28941) + Environment.NewLine;
            query += af.ahq(29000) + Environment.NewLine;
            query += af.ahq(32763) + Environment.NewLine;
            query += af.ahq(31912) + Environment.NewLine;
            query += af.ahq(29877) + Environment.NewLine;
            query += af.ahq(30126) + Environment.NewLine;
            query += af.ahq(31859) + Environment.NewLine;
            query += af.ahq(31822) + Environment.NewLine;
            // cpyId is inserted directly into the text as its decimal string by this template and
            // by later ones, including a template that takes it twice.
            query += String.Format(af.ahq(30904), cpyId) + Environment.NewLine;
            query += af.ahq(30939) + Environment.NewLine;
            query += af.ahq(31208) + Environment.NewLine;
            query += af.ahq(31033) + Environment.NewLine;
            query += af.ahq(4031) + Environment.NewLine;
            query += af.ahq(4047) + Environment.NewLine;
            query += af.ahq(30625) + Environment.NewLine;
            query += af.ahq(30707) + Environment.NewLine;
            query += String.Format(af.ahq(30499), cpyId, cpyId) + Environment.NewLine;
            query += af.ahq(30561) + Environment.NewLine;
            query += af.ahq(3883) + Environment.NewLine;
            query += af.ahq(3964) + Environment.NewLine;
            query += af.ahq(30356) + Environment.NewLine;
            query += af.ahq(30265) + Environment.NewLine;
            query += af.ahq(32417) + Environment.NewLine;
            query += af.ahq(32453) + Environment.NewLine;
            query += af.ahq(29121) + Environment.NewLine;
            query += af.ahq(28930) + Environment.NewLine;
            query += af.ahq(3297) + Environment.NewLine;
            query += af.ahq(3322) + Environment.NewLine;
            query += af.ahq(30662) + Environment.NewLine;
            query += af.ahq(30674) + Environment.NewLine;
            query += af.ahq(32361) + Environment.NewLine;
            query += af.ahq(32320) + Environment.NewLine;
            // The module enum is inserted as its integer value, so a ReportModule member whose
            // value is 3 puts 3 into the text, not the member name.
            query += String.Format(af.ahq(29533), (int)licCode) + Environment.NewLine;
            query += af.ahq(29153) + Environment.NewLine;

            // The user filter is skipped entirely for a user flagged by IsUserSelbeRel, and also
            // when userId is null, so either case returns reports for every user of the company.
            if (CurrentUser.IsUserSelbeRel == false)
            {
                // userId is cast to int only inside this check, where it is known to be non-null.
                if (userId != null)
                {
                    query += af.ahq(3085) + Environment.NewLine;
                    query += af.ahq(749) + Environment.NewLine;
                    query += af.ahq(624) + Environment.NewLine;
                    query += af.ahq(1577) + Environment.NewLine;
                    query += af.ahq(1538) + Environment.NewLine;
                    query += af.ahq(7916) + Environment.NewLine;
                    query += af.ahq(7711) + Environment.NewLine;
                    query += af.ahq(6650) + Environment.NewLine;
                    query += af.ahq(6620) + Environment.NewLine;
                    query += af.ahq(326) + Environment.NewLine;
                    query += af.ahq(1731) + Environment.NewLine;
                    query += af.ahq(6239) + Environment.NewLine;
                    query += af.ahq(6581) + Environment.NewLine;
                    query += af.ahq(6458) + Environment.NewLine;
                    query += af.ahq(6488) + Environment.NewLine;
                    // Within this block userId and cpyId are each formatted into two separate
                    // templates.
                    query += String.Format(af.ahq(1561), (int)userId) + Environment.NewLine;
                    query += af.ahq(1618) + Environment.NewLine;
                    query += af.ahq(7759) + Environment.NewLine;
                    query += af.ahq(1618) + Environment.NewLine;
                    query += String.Format(af.ahq(3557), cpyId) + Environment.NewLine;
                    query += af.ahq(3394) + Environment.NewLine;
                    query += af.ahq(2010) + Environment.NewLine;
                    query += af.ahq(1577) + Environment.NewLine;
                    query += af.ahq(7868) + Environment.NewLine;
                    query += af.ahq(7916) + Environment.NewLine;
                    query += af.ahq(1838) + Environment.NewLine;
                    query += af.ahq(1810) + Environment.NewLine;
                    query += af.ahq(1963) + Environment.NewLine;
                    query += af.ahq(1990) + Environment.NewLine;
                    query += String.Format(af.ahq(994), (int)userId) + Environment.NewLine;
                    query += af.ahq(875) + Environment.NewLine;
                    query += String.Format(af.ahq(8080), cpyId) + Environment.NewLine;
                    query += af.ahq(8151) + Environment.NewLine;
                }
            }
            // The allParameter variant ends with one final fragment, appended after any user
            // block, so it closes the text whether or not the user filter was added.
            if (allParameter)
            {
                query += af.ahq(7983) + Environment.NewLine;
            }

            return query;
        }

        /// <summary>
        /// Removes every row through PlmMain.DeleteAll with an af.ahq fragment as its argument; _da
        /// is not touched.
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(af.ahq(5014));
        }

        /// <summary>
        /// Returns the count PlmMain reports for the given fragment; nothing is cached.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(af.ahq(5023));
        }

        /// <summary>
        /// Writes the table's changes through _da, so a read must have set the adapter first; with
        /// no prior read _da is still null.
        /// </summary>
        public static void Save(ReportCRFull_Table tblReport)
        {
            ConnexionManager.PlmMain.SaveTable(_da, tblReport);
        }
    }
}
