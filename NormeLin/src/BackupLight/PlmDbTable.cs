/*
 * Caches the metadata and full contents of one table in a database, reading them through the
 * database's server connection when the object is built and again on each UpdateInfo call.
 * UpdateInfo clears the flags, then runs its queries in a fixed order: the auto-increment column,
 * the column names, the type of the first column, the whole table, and the maximum of the first
 * column. The results are exposed only through read-only properties, and only the constructor and
 * UpdateInfo assign the fields.
 */
namespace NormeLin.BackupLight
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using NormeLin;
    internal class PlmDbTable
    {
        private PlmDataBase dataBase;
        private string name;
        private DataTable content;
        private bool isEmpty = true;
        private int rowsInsered = 0;
        /// <summary>
        /// UpdateInfo does not reset this value, so it keeps its previous value (0 before the first
        /// success) when the maximum query returns no row.
        /// </summary>
        private int lastRowId;
        private bool identity = false;
        private string identityColumnName;
        private List<string> columnsName;
        private string firstColumn;
        private string firstColumnType;

        public PlmDataBase DataBase { get { return this.dataBase; } }

        public string Name { get { return this.name; } }

        public DataTable Content { get { return this.content; } }

        public bool IsEmpty { get { return this.isEmpty; } }

        public int RowsInsered { get { return this.rowsInsered; } }

        public int LastRowId { get { return this.lastRowId; } }

        public bool Identity { get { return this.identity; } }

        public string IdentityColumnName { get { return this.identityColumnName; } }

        public List<string> ColumnsName { get { return this.columnsName; } }

        public string FirstColumn { get { return this.firstColumn; } }

        public string FirstColumnType { get { return this.firstColumnType; } }

        /// <summary>
        /// Runs every metadata and content query at once; only dataBase is checked for null.
        /// </summary>
        public PlmDbTable(PlmDataBase dataBase, string name)
        {
            if (dataBase == null)
            {
                throw new ArgumentNullException("dataBase");
            }

            this.dataBase = dataBase;
            this.name = name;
            this.UpdateInfo();
        }

        public void UpdateInfo()
        {
            this.identity = false;
            this.identityColumnName = null;
            this.isEmpty = true;
            this.rowsInsered = 0;
            this.firstColumn = null;
            var dt = this.dataBase.Server.Connection.ExecuteQueryDataTable(this.dataBase.Name, PlmServerOrm.QueryAutoIncrementColumn(this.name), transaction: null);
            // A table is flagged as identity only when the auto-increment query returns a row;
            // otherwise the flags stay cleared.
            if (dt != null && dt.Rows.Count > 0)
            {
                this.identity = true;
                // If several rows come back, only the first row's column name is kept.
                this.identityColumnName = dt.Rows[0]["COLUMN_NAME"].ToString().Trim();
            }

            this.columnsName = new List<string>();
            foreach (DataRow row in this.dataBase.Server.Connection.ExecuteQueryDataTable(this.dataBase.Name, PlmServerOrm.QueryColumnNames(this.name), transaction: null).Rows)
            {
                this.columnsName.Add(row["COLUMN_NAME"].ToString().Trim());
            }

            // The table must have at least one column: columnsName[0] and Rows[0] are indexed
            // without a count check.
            var columnType = this.dataBase.Server.Connection.ExecuteQueryDataTable(this.dataBase.Name, PlmServerOrm.QueryColumnType(this.name, this.columnsName[0]), transaction: null);
            this.firstColumnType = columnType.Rows[0][0].ToString().Trim();

            this.content = this.dataBase.Server.Connection.ExecuteQueryDataTable(this.dataBase.Name, PlmServerOrm.QueryTable(this.name), transaction: null);
            if (this.content != null && this.content.Rows.Count > 0)
            {
                List<string> columnNames = new List<string>();
                // This collects the first-column value of every row, not the column names.
                foreach (DataRow row in this.content.Rows)
                {
                    columnNames.Add(row[0].ToString().Trim());
                }

                // For example, numeric values 1 and 2 produce "[1], [2]", while text values a and
                // b produce "'a', 'b'".
                if (this.firstColumnType == "numeric")
                {
                    this.firstColumn = "[" + string.Join("], [", columnNames.ToArray()) + "]";
                }
                else
                {
                    this.firstColumn = "'" + string.Join("', '", columnNames.ToArray()) + "'";
                }

                // These fields are set only when the table has rows; a null or empty result leaves
                // IsEmpty true, RowsInsered 0 and FirstColumn null.
                this.isEmpty = false;

                this.rowsInsered = this.content.Rows.Count;
            }

            var maxInt = this.dataBase.Server.Connection.ExecuteQueryDataTable(this.dataBase.Name, PlmServerOrm.QueryMaxInt(this.name, this.columnsName[0]), transaction: null);
            if (maxInt != null && maxInt.Rows.Count > 0)
            {
                // The result cell is read by the first column's name, so the maximum query must
                // return its column under that name.
                this.lastRowId = Convert.ToInt32(maxInt.Rows[0][columnsName[0]].ToString().Trim());
            }
        }
    }
}
