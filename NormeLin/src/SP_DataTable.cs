using System;

using System.Data;
using System.Data.SqlClient;


namespace NormeLin
{
    /// <summary>
    /// Datatable Capable d'un réomote update
    /// </summary>
    public class SP_DataTable : DataTable
    {
        #region attribut
        /// <summary>
        /// Carries connection details used when updating the database from this table.
        /// </summary>
        ConnectionFlavorBase connectionObject;

        /// <summary>
        /// Connection object apportant des information supplementaire 
        /// </summary>
        public ConnectionFlavorBase ConnectionObject
        {
            get { return connectionObject; }
            set { connectionObject = value; }
        }

        /// <summary>
        /// Flag with no use inside this class; only stored and exposed.
        /// </summary>
        bool schema;

        public bool Schema
        {
            get { return schema; }
            set { schema = value; }
        }


        System.Data.Common.DbDataAdapter dbDataAdapter;
        /// <summary>
        /// Db adapter
        /// </summary>
        public System.Data.Common.DbDataAdapter DbDataAdapter
        {
            get { return dbDataAdapter; }
            set { dbDataAdapter = value; }
        }

        string debugQuery;
        /// <summary>
        /// Requête de debug
        /// </summary>
        public string DebugQuery
        {
            get { return debugQuery; }
            set { debugQuery = value; }
        }
        #endregion


        #region constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="TableName"></param>
        public SP_DataTable(string TableName)
            : base(TableName)
        {

        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="TableNameSpace"></param>
        public SP_DataTable(string TableName, string TableNameSpace)
            : base(TableName, TableNameSpace)
        {
        }
        /// <summary>
        /// Contructeur
        /// </summary>
        public SP_DataTable()
            : base()
        {
        }


        /// <summary>
        /// Permet d'entrer is une class sp_dataTable est utilisé
        /// </summary>
        /// <returns></returns>
        protected override Type GetRowType()
        {
            // Must match the type built by NewRowFromBuilder so DataTable accepts the created
            // rows.
            return typeof(SP_DataRow);
        }


        /// <summary>
        /// Override la creation d'une nouvelle row pour toutes les colonnes
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        protected override System.Data.DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // Every row of this table is an SP_DataRow, so callers can cast rows to reach Row and
            // metadata.
            return new SP_DataRow(builder);
        }
        #endregion
        /// <summary>
        /// Returns a new standalone table holding copies of the rows matching a DataView filter
        /// expression; the connection object and adapter are not carried over.
        /// </summary>
        public SP_DataTable GetSubDataTable(string filter)
        {
            using (DataView view = new DataView(this))
            {
                SP_DataTable ret = new SP_DataTable();
                view.RowFilter = filter;
                // ToTable copies the filtered rows; loading them through a reader gives a fresh
                // SP_DataTable with the same columns.
                ret.Load(view.ToTable().CreateDataReader());
                return ret;
            }
        }
    }

}
