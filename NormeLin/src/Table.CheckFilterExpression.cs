using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using NormeLin.MetaData;

namespace NormeLin
{
    /// <summary>
    /// The members of Table that the other pieces call and that came in no piece.
    /// </summary>
    public partial class Table<T> : SortableBindingList<T>, IMetaDataTable, SOLVEVAN_Table, GridTable where T : Row
    {
        /// <summary>
        /// Runs on every filter before a select: a trace in debug builds only.
        /// </summary>
        [Conditional("DEBUG")]
        private void CheckFilterExpression(string filterExpression)
        {
            Debug.WriteLine(nomTable + " select: " + filterExpression);
        }

        /// <summary>
        /// After the table's changes are accepted, saved or dropped nothing is pending any more.
        /// </summary>
        private void ResetPendingChanges()
        {
            PendingChanges = false;
        }

        /// <summary>
        /// Fills the parameters of a fixed insert or update command from the row's current values,
        /// each parameter by its source column.
        /// </summary>
        private void FillCommandParameters(SP_DataRow row, DbCommand command)
        {
            if (row == null || command == null)
                return;
            foreach (DbParameter parameter in command.Parameters)
            {
                if (!string.IsNullOrEmpty(parameter.SourceColumn) && row.Table.Columns.Contains(parameter.SourceColumn))
                    parameter.Value = row[parameter.SourceColumn, parameter.SourceVersion];
            }
        }

        /// <summary>
        /// Removes the cached hierarchy relation from its data set, then the cached table.
        /// </summary>
        private void deleteHierarchicalRelationAndTables(DataTable table, DataRelation relation)
        {
            DataSet dataSet = relation.DataSet;
            if (dataSet != null)
            {
                dataSet.Relations.Remove(relation);
                if (relation.ChildTable.Constraints.Contains(relation.RelationName))
                    relation.ChildTable.Constraints.Remove(relation.RelationName);
            }
            if (table.DataSet != null && table.DataSet.Tables.CanRemove(table))
                table.DataSet.Tables.Remove(table);
        }

        /// <summary>
        /// An update writes the modification columns again; the creation columns keep their values.
        /// </summary>
        private bool NeedUpdateStandardColumn(string columnName)
        {
            return columnName == FactoryStandardColumn.UserModifyColumn || columnName == FactoryStandardColumn.DateModifyColumn;
        }
    }

    /// <summary>
    /// The names of the standard columns (the row values that GetStandardColumnValue fills).
    /// </summary>
    public static class FactoryStandardColumn
    {
        public const string UserIdCreatColumn = "CreationUsrId";
        public const string DateCreatColumn = "Creation";
        public const string UserModifyColumn = "ModifUsrId";
        public const string DateModifyColumn = "Modif";
    }

    /// <summary>
    /// The database kinds a connection can speak to.
    /// </summary>
    public enum FlavorType
    {
        MsSQLServer,
        MySQL,
        FireBird
    }
}
