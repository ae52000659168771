/*
 * Loads subcontracting data for one company from the PlmMain connection.
 * GetSubcontractingFilterTableByCompagny builds its text from lm.iwe fragments with cpyId
 * formatted in, and wraps the supplier rows in a SubcontractingFilter_Table. On any exception it
 * logs and returns null. GetCastingCount, GetConsumableCount and GetProduction instead bind cpyId
 * as a command parameter. When cpyId is not positive they return null without building a command;
 * otherwise they wrap the filled table in a DataView. These three have no exception handling, so
 * connection or query errors reach the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace NormeLin.Plm.Analysis.SubcontractingFilter
{
    public class SubcontractingFilter_Table : Table<SubcontractingFilter_Row>
    {

        public SubcontractingFilter_Table(SP_DataTable dt)
            : base(dt)
        { }

        public SubcontractingFilter_Table()
        { }

        protected override void SetDescription()
        {
            this.nomTable = lm.iwe(2195101);
            CreateColumn();
        }

        /// <summary>
        /// Empty override, so this table has no save path.
        /// </summary>
        protected override void GoFactorySave()
        {
        }
    }

    public static class SubcontractingFilter_Factory
    {

        /// <summary>
        /// cpyId is formatted straight into two fragments rather than bound as a parameter, so
        /// every value, including zero or negative ones, runs a query.
        /// </summary>
        public static SubcontractingFilter_Table GetSubcontractingFilterTableByCompagny(int cpyId)
        {
            try
            {
                System.Data.Common.DbCommand com = null;
                SP_DataTable dt = null;


                StringBuilder sSql = new StringBuilder();
                sSql.AppendLine(lm.iwe(2195052));

                sSql.AppendLine(lm.iwe(2195071));
                sSql.AppendLine(lm.iwe(2195007));
                // The second format argument is the TradWord translation of another fragment, so
                // the text sent depends on the current translation of that word.
                sSql.AppendLine(string.Format(lm.iwe(2163196), cpyId, ValvoNia.Base.Traduction.TradWord(lm.iwe(2163082))));
                sSql.AppendLine(string.Format(lm.iwe(2178534), cpyId));
                sSql.AppendLine(lm.iwe(2178482));


                com = ConnexionManager.PlmMain.GetCommand(sSql.ToString());
                // The adapter returned here is discarded; only the filled dt is kept.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, out dt);

                return new SubcontractingFilter_Table(dt);
            }
            catch (Exception ex)
            {
                // Any failure, including a connection or query error, is logged and yields null;
                // callers must check for null.
                ValvoNia.Base.Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Example: cpyId = 0 leaves com null and returns null with no database call, while cpyId =
        /// 12 builds the text and binds 12 to the single int parameter.
        /// </summary>
        public static DataView GetCastingCount(int cpyId)
        {
            SP_DataTable dt = null;
            System.Data.Common.DbCommand com = null;

            if (cpyId > 0)
            {
                string requete = "";
                requete += lm.iwe(2212582) + Environment.NewLine;

                requete += lm.iwe(2212561) + Environment.NewLine;
                requete += lm.iwe(2212488) + Environment.NewLine;

                requete += lm.iwe(2212499) + Environment.NewLine;
                requete += lm.iwe(2212396) + Environment.NewLine;
                requete += lm.iwe(2212391) + Environment.NewLine;
                requete += lm.iwe(2212375) + Environment.NewLine;

                requete += lm.iwe(2213319) + Environment.NewLine;
                requete += lm.iwe(2213259) + Environment.NewLine;
                requete += lm.iwe(2213246) + Environment.NewLine;
                requete += lm.iwe(2213116) + Environment.NewLine;
                requete += lm.iwe(2213080) + Environment.NewLine;
                requete += lm.iwe(2213024) + Environment.NewLine;
                requete += lm.iwe(2213116) + Environment.NewLine;
                requete += lm.iwe(2212943) + Environment.NewLine;
                requete += lm.iwe(2212925) + Environment.NewLine;
                requete += lm.iwe(2212873) + Environment.NewLine;
                requete += lm.iwe(2213818) + Environment.NewLine;
                requete += lm.iwe(2213782) + Environment.NewLine;
                requete += lm.iwe(2213742) + Environment.NewLine;
                requete += lm.iwe(2213697) + Environment.NewLine;
                requete += lm.iwe(2213651) + Environment.NewLine;
                requete += lm.iwe(2213622) + Environment.NewLine;
                requete += lm.iwe(2213599) + Environment.NewLine;
                requete += lm.iwe(2213591) + Environment.NewLine;
                requete += lm.iwe(2213380) + Environment.NewLine;
                requete += lm.iwe(2214191) + Environment.NewLine;
                requete += lm.iwe(2213782) + Environment.NewLine;
                requete += lm.iwe(2214150) + Environment.NewLine;


                com = ConnexionManager.PlmMain.GetCommand(requete);
                // The company id is bound as a parameter instead of being concatenated into the
                // text.
                ConnexionManager.PlmMain.AddIntParameter(com, lm.iwe(2214093), cpyId);
            }
            else
                com = null;

            if (com == null)
                return null;

            else
            {
                // A failure here is not caught and propagates to the caller.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, out dt, false);
                return new DataView(dt);
            }
        }

        /// <summary>
        /// The whole command text is one fragment, fetched before the cpyId check, so it is read
        /// even when the method returns null.
        /// </summary>
        public static DataView GetConsumableCount(int cpyId)
        {

            System.Data.Common.DbCommand com;
            string requete;
            SP_DataTable dt = null;
            requete = lm.iwe(2214484);

            if (cpyId > 0)
            {
                com = ConnexionManager.PlmMain.GetCommand(requete);
                ConnexionManager.PlmMain.AddIntParameter(com, lm.iwe(2216825), cpyId);
            }
            else
                com = null;

            if (com == null)
                return null;

            else
            {
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, out dt, false);
                return new DataView(dt);
            }
        }

        /// <summary>
        /// Follows the same rule as GetCastingCount and returns null for a non-positive cpyId.
        /// </summary>
        public static DataView GetProduction(int cpyId)
        {
            SP_DataTable dt = null;
            System.Data.Common.DbCommand com = null;

            if (cpyId > 0)
            {
                string sSql = "";
                sSql += lm.iwe(2216771) + Environment.NewLine;

                sSql += lm.iwe(2216788); sSql += Environment.NewLine;
                sSql += lm.iwe(2216687); sSql += Environment.NewLine;

                sSql += lm.iwe(2216701); sSql += Environment.NewLine;
                sSql += lm.iwe(2216692); sSql += Environment.NewLine;
                sSql += lm.iwe(2216644); sSql += Environment.NewLine;
                sSql += lm.iwe(2216614); sSql += Environment.NewLine;
                sSql += lm.iwe(2216676); sSql += Environment.NewLine;
                sSql += lm.iwe(2216633); sSql += Environment.NewLine;



                com = ConnexionManager.PlmMain.GetCommand(sSql);
                // Uses the generic AddParameter with DbType.Int32, whereas the other two count
                // methods use AddIntParameter.
                ConnexionManager.PlmMain.AddParameter(com, lm.iwe(2216558), DbType.Int32, cpyId);

            }
            else
                com = null;

            if (com == null)
                return null;
            else
            {
                // Returning a DataView lets callers sort or filter the rows without copying the
                // table.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, out dt, false);
                return new DataView(dt);
            }
        }
    }
}
