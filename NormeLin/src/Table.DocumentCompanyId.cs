/*
 * Builds the DELETE command for one row of the table and fills the standard audit columns into
 * command parameters, taking values from the row's Original and Current versions and from the
 * connection object. When electronic document management is on and the table maps exactly one key
 * field to "dossier", the delete is preceded by a batch that removes the linked Documents unless
 * any of them are under electronic management. The file also holds helpers that hide rows from the
 * visible list, drop the hierarchical view cache, expose the metadata manager and compare two sort
 * descriptions.
 */
using FirebirdSql.Data.FirebirdClient;
using MySql.Data.MySqlClient;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using NormeLin.MetaData;
using Jalvavel.Logic.Objects;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Reflection.Emit;

namespace NormeLin
{
    /// <summary>
    /// Représente une table pouvant mettre à jour la base de données
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public partial class Table<T> : SortableBindingList<T>, IMetaDataTable, SOLVEVAN_Table where T : Row
    {
        #region Insert
        /// <summary>
        /// Null means the current company is used. An override returns the name of the column whose
        /// Original value gives the company id for document cleanup.
        /// </summary>
        protected virtual string DocumentCompanyId()
        {
            return null;
        }

        /// <summary>
        /// génére la commande delete
        /// </summary>
        /// <returns></returns>
        protected virtual DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            string sep = "";
            List<string> ParameterInList = new List<string>();
            StringBuilder sb = new StringBuilder();
            if (ValvoNia.Base.Param.ElectronicDocumentManagement == true)
            {
                Dictionary<string, string> dicControlKeys = DocumentKeyFields();
                if (dicControlKeys != null)
                {
                    int CompanyId = 0;
                    string CompanyIdTableField = DocumentCompanyId();
                    if (CompanyIdTableField == null)
                        CompanyId = ValvoNia.Base.CurrentCompany.ID;
                    else
                        CompanyId = GetColumnValue(row, CompanyIdTableField, DataRowVersion.Original).ToInt32(0);
                    if (dicControlKeys.Count == 1)
                    {
                        KeyValuePair<string, string> kvp = dicControlKeys.First();
                        // The document guard is written only when the single key field is mapped
                        // to "dossier". Its integer values are placed directly in the SQL text
                        // rather than passed as parameters.
                        if (kvp.Value == "dossier")
                        {
                            int keyValue = GetColumnValue(row, kvp.Key, DataRowVersion.Original).ToInt32(0);
                            sb.AppendLine("begin");
                            sb.AppendLine(string.Format(
                                "\tif not exists (select * from BaseDocumentSection ds where ds.dossier = {0} and ds.ComId = {1})\r\n\t\tdelete Documents where dossier = {0} and ComId = {1}\r\n\telse", keyValue, CompanyId));
                            sb.AppendLine(
                                 "\t\tprint '1 ou plusieurs Documents en lien avec ce/cette " + TableName + " sont en gestion electronique, la suppression du document impossible'\r\nend");
                        }
                    }

                    // The two empty lines separate the document batch from the DELETE statement in
                    // the same command text.
                    sb.AppendLine(string.Empty);
                    sb.AppendLine(string.Empty);
                }
            }

            sb.Append("DELETE FROM [" + nomTable);
            sb.Append("] WHERE ");
            // Key values come from the Original version, so a row whose key was edited is still
            // matched by its stored key. For example, with keys A and B, where A is DBNull and B
            // is 5, the text becomes "A IS NULL AND B=@B" and only @B is added as a parameter.
            for (int i = 0; i < bradavanKey.Count; i++)
            {
                if (GetColumnValue(row, bradavanKey[i], DataRowVersion.Original) == DBNull.Value)
                    sb.Append(sep + bradavanKey[i] + " IS NULL");
                else
                {
                    sb.Append(sep + bradavanKey[i] + "=@" + bradavanKey[i]);
                    ParameterInList.Add(bradavanKey[i]);
                }
                sep = " AND ";
            }
            DbCommand _return = connectionObject.GetCommand(sb.ToString());
            for (int i = 0; i < ParameterInList.Count; i++)
            {
                connectionObject.AddInputParameter(_return, "@" + ParameterInList[i], ParameterInList[i], GetColumnValue(row, ParameterInList[i], DataRowVersion.Original), DataRowVersion.Original);
            }
            return _return;
        }

        /// <summary>
        /// Ajoute les informations standard dans le command
        /// </summary>
        /// <returns></returns>
        void AddStandardParameter(SP_DataRow row, DbCommand _return)
        {
            DbParameter parameters = null;
            for (int i = 0; i < bradavanStandardColumn.Count; i++)
            {
                // Only standard columns that have a parameter bound to them by source column are
                // touched. GetStandardColumnValue writes the computed value into row.Row, and the
                // parameter then reads it back from there. For columns that method does not
                // handle, the parameter takes the row's existing value.
                parameters = connectionObject.GetParameterBySourceColumn(_return, bradavanStandardColumn[i]);
                if (parameters != null)
                {
                    GetStandardColumnValue(row, bradavanStandardColumn[i]);
                    parameters.Value = row.Row[bradavanStandardColumn[i]];
                }
            }
        }

        /// <summary>
        /// Fonction calculant la valeur d'une colonne standard
        /// </summary>
        /// <param name="row"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        protected object GetStandardColumnValue(SP_DataRow row, string columnName)
        {
            int userId = -1;
            ParametredConnectionMsSql parametredConnectionMsSql = connectionObject as ParametredConnectionMsSql;
            // When the connection is not a ParametredConnectionMsSql, userId stays -1, and
            // CurrentUser.ID is used in its place.
            if (parametredConnectionMsSql != null)
            {
                userId = parametredConnectionMsSql.UsrId;
                int EmpId = parametredConnectionMsSql.EmpId;
            }


            // Les colonnes Creation et Modif utilise la meme source de date que le application appellante
            if (columnName == "Creation" || columnName == "Modif")
            {
                DateTime DateNow = DateTime.Now;
                // When the connection sets dtDateModif, that value replaces the local clock, so
                // Creation and Modif carry the caller's date.
                if (connectionObject.dtDateModif != DateTime.MinValue)
                    DateNow = connectionObject.dtDateModif;

                row.Row[columnName] = DateNow;
                return DateNow;
            }

            if (columnName == "CreationUsrId")
            {
                // A negative user id is stored as DBNull instead of an invalid id.
                object usrId = userId > 0 ? userId : CurrentUser.ID; if (usrId is int && (int)usrId < 0) usrId = DBNull.Value;
                row.Row[columnName] = usrId;

                return usrId;
            }


            // On recupere la valeur original de l'usrid pour la mettre a jour si besoin
            if (columnName == "ModifUsrId")
            {
                // New rows have no Original version to compare with, so they always receive the
                // current user.
                if (row.RowState == DataRowState.Added)
                {
                    object usrId = userId > 0 ? userId : CurrentUser.ID;
                    if (usrId is int && (int)usrId < 0) usrId = DBNull.Value;
                    row.Row[columnName] = usrId;
                    return usrId;
                }

                object inDb = GetColumnValue(row, columnName, DataRowVersion.Current);
                object beforeLines = GetColumnValue(row, "ModifUsrId", DataRowVersion.Original);
                // The current user overwrites ModifUsrId only if the user id is positive and the
                // caller left the column at its Original value. Reference equality covers the case
                // where both values are null, and Equals covers equal boxed values. A value the
                // caller changed, or any value when no valid user is known, is returned unchanged
                // and not written back.
                if (
                     ((userId > 0) ? userId : CurrentUser.ID) > 0
                    && (
                       (inDb == beforeLines)
                       || (beforeLines != null && beforeLines.Equals(inDb))
                    )
                   )
                {
                    row.Row[columnName] = ((userId > 0) ? userId : CurrentUser.ID);
                    return (userId > 0) ? userId : CurrentUser.ID;
                }
                else return inDb;
            }

            else return DBNull.Value;
        }

        /// <summary>
        /// fonction permettant de savoir si la colonne est un paramètre interne
        /// </summary>
        /// <param name="_clF"></param>
        /// <returns></returns>
        bool gettInternalSqlParamterCheck(string _clF)
        {
            // Identifies the two connection-level column names that are treated as internal
            // parameters rather than table data.
            if (_clF == "LastBaseConnection" || _clF == "EmpId")
                return true;
            else
                return false;
        }

        void doNotRecalculateHierachicalCacheAnymore()
        {
            // The relation and its tables are removed only when both cached references exist, but
            // both fields are cleared in every case.
            if (viewDataRelationWithController != null)
            {
                if (_viewDataTable != null)
                {
                    this.deleteHierarchicalRelationAndTables(_viewDataTable, viewDataRelationWithController);
                }
            }
            _viewDataTable = null;
            viewDataRelationWithController = null;
        }
        #endregion

        /// <summary>
        /// Masque les lignes de la table
        /// </summary>
        /// <param name="rows"></param>
        internal void HideRows(List<T> rows)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                // A row not found in the visible list is still added to the hidden items and
                // flagged as hidden.
                int index = IndexOf(rows[i]);
                if (index != -1)
                    base.RemoveItem(index);
                _hiddenItems.Add(rows[i]);
                rows[i].IsHiddenRow = true;
            }
        }

        #region methode helper metadata table
        public void ClearMetaData()
        {
            _MetaDataTableManager.ClearMetaData();
        }
        public MetaDataTableManager MetaDataManager { get { return _MetaDataTableManager; } }
        #endregion

        /// <summary>
        /// Fonction permettant de comparer la list des order by de deux list sortable
        /// </summary>
        /// <param name="_a"></param>
        /// <param name="_b"></param>
        /// <returns></returns>
        private static bool _IsEqualsSorting(ListSortDescriptionCollection _a, ListSortDescriptionCollection _b)
        {
            // Two null collections count as equal, and a null compared with a non-null collection
            // does not. Otherwise, both collections must match entry by entry in the same order.
            if (_a == null && _b == null)
                return true;
            else if (_a == null && _b != null)
                return false;
            else if (_a != null && _b == null)
                return false;
            else if (_a.Count != _b.Count)
                return false;
            else
            {
                for (int i = 0; i < _a.Count; i++)
                {
                    // The property descriptors are compared by reference, not by name.
                    if (_a[i].PropertyDescriptor != _b[i].PropertyDescriptor)
                        return false;
                    if (_a[i].SortDirection != _b[i].SortDirection)
                        return false;
                    // A description that is not a ListAlphaNumericSortDescription counts as
                    // alphanumeric, so it matches an alphanumeric one whose flag is true.
                    bool an = true;
                    bool bn = true;
                    if (_a[i] is ListAlphaNumericSortDescription)
                        an = ((ListAlphaNumericSortDescription)_a[i]).AlphaNumeric;
                    if (_b[i] is ListAlphaNumericSortDescription)
                        bn = ((ListAlphaNumericSortDescription)_b[i]).AlphaNumeric;
                    if (an != bn)
                        return false;
                }
                return true;
            }
        }
    }
}
