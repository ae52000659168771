/*
 * Event data that names a table and a column together with header text; TableName and ColumnName
 * are fixed at construction, while HeaderText alone has a setter, so a handler can change only the
 * header text.
 */
using System;

namespace Jalvavel.Forms.Base
{
    public class TreeViewCompareColumnHeaderEventArgs : EventArgs
    {
        private string tableName;
        private string columnName;
        private string headerText;

        public string TableName
        {
            get { return tableName; }
        }
        public string ColumnName
        {
            get { return columnName; }
        }
        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; }
        }

        public TreeViewCompareColumnHeaderEventArgs(string tableName,
            string columnName,
            string headerText)
            : base()
        {
            this.tableName = tableName;
            this.columnName = columnName;
            // headerText starts as the passed value, so it keeps that value unless a handler sets
            // HeaderText.
            this.headerText = headerText;
        }
    }
}
