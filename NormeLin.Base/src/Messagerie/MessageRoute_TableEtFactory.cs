/*
 * Defines the MESSAGE_ROUTE table, whose rows pair a MSG_ID with a MEP_ID under a composite key
 * plus a MRE_DATE column, and a factory that loads all routes and saves changes. GetAll fills the
 * table and keeps its adapter in a static field. Save, reached through the table's GoFactorySave,
 * writes back through that adapter, so a save must follow a load.
 */
using ValvoNia.Base.Extensions;
using System.Data.Common;
using System.Text;

namespace NormeLin.Base.Messagerie
{
    public class MessageRoute_Table : Table<MessageRoute_Row>
    {
        /// <summary>
        /// The table name, alias and column names are used both by SetDescription and when building
        /// the SQL, so the query and the column layout stay in step.
        /// </summary>
        public static class Description
        {
            public const string Name = "MESSAGE_ROUTE";
            public const string Alias = "MRE";

            public static class Fields
            {
                public const string MSG_ID = "MSG_ID";
                public const string MEP_ID = "MEP_ID";
                public const string MRE_DATE = "MRE_DATE";
            }
        }

        public MessageRoute_Table(SP_DataTable dt) : base(dt)
        {
        }
        public MessageRoute_Table() : base()
        {
        }

        protected override void SetDescription()
        {
            nomTable = Description.Name;


            base.CreateColumn(Description.Fields.MRE_DATE);
            // MSG_ID and MEP_ID together form the key, so one message can have several route rows,
            // one per MEP_ID.
            base.CreateKey(Description.Fields.MSG_ID, Description.Fields.MEP_ID);
            base.CreateStandardColumn();

        }

        protected override void GoFactorySave()
        {
            MessageRoute_Factory.Save(this);
        }
    }

    public static class MessageRoute_Factory
    {
        private static DbDataAdapter adapter;
        public static void Save(MessageRoute_Table tblMessageRoute)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblMessageRoute);
        }

        /// <summary>
        /// Get all message routes
        /// </summary>
        /// <returns>The message route table; a failing query throws to the caller</returns>
        public static MessageRoute_Table GetAll()
        {
            DbCommand cmd = null;
            MessageRoute_Table table = null;
            SP_DataTable dt = null;
            // Unlike the message group loaders, there is no try/catch here, so a query or fill
            // failure propagates to the caller.
            string query = GetHierarchyQuery();

            cmd = ConnexionManager.PlmMain.GetCommand(query);


            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);


            //Name the table
            dt.TableName = MessageRoute_Table.Description.Name;
            table = new MessageRoute_Table(dt);

            return table;
        }


        #region SQL

        /// <summary>
        /// Despite its name, builds a flat, unfiltered SELECT of MRE.MSG_ID, MRE.MEP_ID and
        /// MRE.MRE_DATE FROM MESSAGE_ROUTE MRE, one line per column.
        /// </summary>
        private static string GetHierarchyQuery()
        {
            StringBuilder sQuery = new StringBuilder();
            sQuery.AppendLine("SELECT");
            sQuery.AppendFormat("{0}.{1}", MessageRoute_Table.Description.Alias, MessageRoute_Table.Description.Fields.MSG_ID).AppendLine(",");
            sQuery.AppendFormat("{0}.{1}", MessageRoute_Table.Description.Alias, MessageRoute_Table.Description.Fields.MEP_ID).AppendLine(",");
            sQuery.AppendFormat("{0}.{1}", MessageRoute_Table.Description.Alias, MessageRoute_Table.Description.Fields.MRE_DATE).AppendLine("");
            sQuery.AppendLine("FROM");
            sQuery.AppendFormat("{0} {1}", MessageRoute_Table.Description.Name, MessageRoute_Table.Description.Alias).AppendLine("");

            return sQuery.ToString();
        }

        #endregion
    }
}
