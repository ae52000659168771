using System.Data.Common;
using System.Data.SqlClient;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.TransmittalAction
{
    /// <summary>
    /// All queries share one static adapter and Save uses whichever adapter was set last. Load and
    /// save the same table in sequence, or Save will write through the wrong command.
    /// </summary>
    public static partial class TransmittalAction_Factory
    {
        private static DbDataAdapter da;

        /// <summary>
        /// Renvoi la requete vide de la table TRANSMITTAL_ACTION
        /// </summary>
        /// <returns></returns>
        public static TransmittalAction_Table GetEmpty()
        {
            return new TransmittalAction_Table(ConnexionManager.PlmMain.GetEmptyDataTable(lm.iwe(1944683), ref da));
        }

        /// <summary>
        /// Renvoi la requete complete permettant de recuperer tout les enregistrements de la table TRANSMITTAL_ACTION
        /// </summary>
        /// <returns></returns>
        public static TransmittalAction_Table GetAll()
        {
            return new TransmittalAction_Table(ConnexionManager.PlmMain.GetSPAll(lm.iwe(1944694), ref da));
        }

        /// <summary>
        /// Renvoi la requete permettant de recuperer un enregistrement pour une cle primaire donne de la table TRANSMITTAL_ACTION.
        /// </summary>
        /// <returns></returns>
        public static TransmittalAction_Table GetById(int id)
        {
            return new TransmittalAction_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(1945472), lm.iwe(1945491), id, ref da, string.Empty));
        }

        /// <summary>
        /// Renvoi la requete permettant de recuperer un enregistrement pour une cle primaire donne de la table TRANSMITTAL_ACTION.
        /// </summary>
        /// <returns></returns>
        public static TransmittalAction_Table GetByTtlId(int id)
        {
            return new TransmittalAction_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(1945450), lm.iwe(1945469), id, ref da, string.Empty));
        }

        /// <summary>
        /// Renvoi la requete permettant de recuperer un enregistrement pour une cle primaire donne de la table TRANSMITTAL_ACTION.
        /// </summary>
        /// <returns></returns>
        public static TransmittalAction_Table GetByTtlIdWithInfo(int ttlId)
        {
            // The base select is wrapped with no project or transmittal joins.
            string strCmd = lm.iwe(1945406);
            var cmd = ConnexionManager.PlmMain.GetCommand(GetQueryWithInfo(strCmd));
            ConnexionManager.PlmMain.AddIntParameter(cmd, lm.iwe(1946597), ttlId);
            SP_DataTable tt = null;
            // Replacing the shared adapter here is what lets Save write this table back.
            da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tt);
            var tv = new TransmittalAction_Table(tt);
            // The joined query gives no key by itself, so TAC_ID is set so rows can be found and
            // updated.
            tv.SetPrimaryKey(TransmittalAction_Table.Description.Fields.TAC_ID);
            return tv;
        }

        /// <summary>
        /// Renvoi la requete permettant de recuperer un enregistrement pour une cle primaire donne de la table TRANSMITTAL_ACTION.
        /// </summary>
        /// <returns></returns>
        public static TransmittalAction_Table GetBySearchPatternWithInfo(SearchPattern searchPattern, TransmittalEntityType transmittalEntityType)
        {
            string tableToJoin;
            string champIdTable;
            // Only Marking and Document pick a table to join. Any other type leaves both parts
            // null and so builds an incomplete query.
            switch (transmittalEntityType)
            {
                case TransmittalEntityType.Marking:
                    tableToJoin = lm.iwe(1946504);
                    champIdTable = lm.iwe(1946477);
                    break;
                case TransmittalEntityType.Document:
                    tableToJoin = lm.iwe(1946470);
                    champIdTable = lm.iwe(1946494);
                    break;
                default:
                    tableToJoin = null;
                    champIdTable = null;
                    break;
            }
            // The entity type is placed in the query as its integer value; the search pattern adds
            // its own filter.
            var cmd = ConnexionManager.PlmMain.GetCommand(GetQueryWithInfo(string.Format(lm.iwe(1946483), (int)transmittalEntityType, champIdTable, tableToJoin, champIdTable, champIdTable, searchPattern.GetSqlFilter(lm.iwe(1947049))), true, true));
            SP_DataTable tbl = null;
            da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
            var tu = new TransmittalAction_Table(tbl);
            tu.SetPrimaryKey(lm.iwe(1947067));
            return tu;
        }

        /// <summary>
        /// Builds a wrapper around selectQuery, adding the project and transmittal joins and
        /// columns only when asked. A skipped part adds nothing, because concatenating null gives
        /// an empty string.
        /// </summary>
        public static string GetQueryWithInfo(string selectQuery, bool projectInfo = false, bool transmittalInfo = false)
        {
            string projectTableJoin = null;
            string projectTableInfo = null;
            if (projectInfo)
            {
                projectTableJoin = lm.iwe(1946998);
                projectTableInfo = lm.iwe(1946951);
            }
            string transmittalTableJoin = null;
            string transmittalTableInfo = null;
            if (transmittalInfo)
            {
                transmittalTableJoin = lm.iwe(1946756);
                transmittalTableInfo = lm.iwe(1947595);
            }
            return lm.iwe(1947534) + projectTableJoin + lm.iwe(1947149) + transmittalTableJoin + lm.iwe(1947140) + selectQuery + lm.iwe(1948142) + projectTableInfo + lm.iwe(1947149) + transmittalTableInfo + lm.iwe(1948341);
        }

        /// <summary>
        /// Permet de supprimer tout les enregistrements de la table
        /// </summary>
        public static void DeleteAll()
        {
            // Removes every row of the table, not only those of one transmittal.
            ConnexionManager.PlmMain.DeleteAll(lm.iwe(1948237));
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(lm.iwe(1948240));
        }

        /// <summary>
        /// Permet de sauvegarder la query
        /// </summary>
        public static void Save(TransmittalAction_Table table)
        {
            // Writes through the adapter of the last query run by this factory.
            ConnexionManager.PlmMain.SaveTable(da, table);
        }
    }
}
