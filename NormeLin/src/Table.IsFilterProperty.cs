/*
 * Keeps the table's filter state, builds sort strings from list sort descriptions, and builds
 * provider-specific insert and update DbCommands for a row. The sort helpers turn each
 * ListSortDescription into a column fragment and join the fragments. The command builders read the
 * column lists bradavanKey, bradavanColumn and bradavanStandardColumn. They write the command text
 * and its parameters in the same order, so each parameter name used in the text is added to the
 * command. Insert uses the row's Current values. Update uses Current values for changed fields and
 * Original values for the restriction and for history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using MySql.Data.MySqlClient;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using NormeLin.MetaData;

namespace NormeLin
{
	/// <summary>
	/// Classe représentant une table de données d'un DataSet.
	/// </summary>
	public partial class Table<T> : SortableBindingList<T>, IMetaDataTable, SOLVEVAN_Table, GridTable where T : Row
	{
        #region Implementation de l'interface IBindingListView

        /// <summary>
        /// Reports whether propertyName matches an entry of _columnListNotToSpoolKey once both are
        /// trimmed; a null name throws ArgumentNullException, and a null list matches nothing. The
        /// string == test is ordinal and case-sensitive, so " Code " matches "Code  " but not
        /// "code".
        /// </summary>
        public bool IsFilterProperty(string propertyName)
        {
            if (propertyName == null)
                throw new ArgumentNullException();

            if (_columnListNotToSpoolKey == null)
                return false;

            propertyName = propertyName.Trim();

            for (int i = 0; i < _columnListNotToSpoolKey.Length; i++)
            {
                if (_columnListNotToSpoolKey[i].Trim() == propertyName)
                    return true;
            }
            return false;
        }
        
		/// <summary>
		/// Recomputes the filtered flag from whether _filter is set, and raises
		/// OnFilteringStateChanged only when that flag flips. Repeated calls with the same filter
		/// state raise nothing.
		/// </summary>
		private void BuildFilter()
		{
			bool isFiltered = _filter != null;

			if (isFiltered != _isFiltered)
			{
				_isFiltered = isFiltered;
				// The flag is stored before the notification, so handlers that read _isFiltered
				// see the new state.
				OnFilteringStateChanged();
			}
		}
        #endregion

        #region Implementation de l'interface IBindingListView

        /// <summary>
        /// Genere la chaine de tri propre a la collection
        /// </summary>
		private string BuildSortFromOtherDescriptions(ListSortDescriptionCollection sorts)
        {
            // Joins the BuildSort fragment of each description in collection order, skipping null
            // or empty fragments; an empty collection yields an empty string. Example: Name
            // ascending, a description with no descriptor, then Date descending give "Name, "
            // followed by Date with the descending suffix.
            string s = string.Empty;
            string s2;

            for (int i = 0; i < sorts.Count; i++)
            {
                s2 = BuildSort(sorts[i]);
                if (!string.IsNullOrEmpty(s2))
                {
                    // The separator goes only before fragments after the first kept one, so there
                    // is no leading or trailing separator.
                    if (s != string.Empty) s += ", ";
                    s += s2;
                }
            }
            return s;
        }

        /// <summary>
        /// Generates a sort string based upon the property and direction passed
        /// </summary>
        /// <param name="property">The property name</param>
        /// <param name="direction">The sort direction</param>
        /// <returns>The sort string</returns>
        private string BuildSort(PropertyDescriptor property, ListSortDirection direction)
        {
            // Wraps property and direction so both overloads share one formatting path; a null
            // property therefore yields null.
            ListSortDescription sort = new ListSortDescription(property, direction);
            return BuildSort(sort);
        }

        /// <summary>
        /// Genere un ordre de tri a partir d'une description de tri
        /// </summary>
        private string BuildSort(ListSortDescription sort)
        {
            // Returns null for a null description or one without a property descriptor, and
            // BuildSortFromOtherDescriptions drops such results.
            if (sort != null)
            {
                if (sort.PropertyDescriptor != null)
                {
                    string result;

                    // The fragment uses the descriptor's DisplayName, not its Name, so a display
                    // name that differs from the column name goes into the sort string as it
                    // stands.
                    string colname = sort.PropertyDescriptor.DisplayName;
                    result = colname;


                    // Only Descending appends the q.rw(52401) suffix; ascending returns the bare
                    // name.
                    if (sort.SortDirection == ListSortDirection.Descending)
                        result += q.rw(52401);

                    return result;
                }

            }
            return null;
        }
        #endregion
        
        #region Méthodes protégées virtuelles
        
        /// <summary>
        /// The column list holds, in order: key columns other than sChampId, then non-key columns
        /// whose current value isn't DBNull, then every standard column. bradavanParam records the
        /// first two groups so the value list and the parameters follow the same order. sChampId is
        /// never listed; when it is set, a provider-specific tail is appended instead.
        /// </summary>
        protected virtual DbCommand BuildInsertCommand(SP_DataRow row)
		{
            List<string> bradavanParam = new List<string>();

            StringBuilder p = new StringBuilder();
			p.AppendLine((q.rw(53245) + nomTable));
            string sSep = q.rw(52296);

            for (int k_ = 0; k_ < bradavanKey.Count; k_++)
            {
                if (bradavanKey[k_].Trim() != sChampId.Trim())
                {
                    // Key columns are included even when their current value is DBNull. Only the
                    // column named sChampId is skipped, and both names are trimmed before the
                    // comparison.
                    p.Append((sSep + bradavanKey[k_])); bradavanParam.Add(bradavanKey[k_]);
                    sSep = q.rw(53231);
                }
            }

            for (int k_ = 0; k_ < bradavanColumn.Count; k_++)
            {
                // Non-key columns holding DBNull are left out entirely, so neither a name nor a
                // parameter is emitted for them.
                if (GetColumnValue(row, bradavanColumn[k_], DataRowVersion.Current) != DBNull.Value)
                {
                    p.Append((sSep + bradavanColumn[k_])); bradavanParam.Add(bradavanColumn[k_]);
                    sSep = q.rw(53231);
                }
            }
            for (int k_ = 0; k_ < bradavanStandardColumn.Count; k_++)
            {
                p.Append((sSep + bradavanStandardColumn[k_]));
            }
            
			p.AppendLine(q.rw(53225));
			p.AppendLine(q.rw(53227));

            sSep = q.rw(52296);
            // The value list repeats bradavanParam and then the standard columns, in column-list
            // order. Each name gets the q.rw(53218) prefix, which is also the prefix of the
            // parameter names added below.
            for (int k_ = 0; k_ < bradavanParam.Count; k_++)
            {
                p.Append((sSep + q.rw(53218) + bradavanParam[k_]));
                sSep = q.rw(53231);
            }
            for (int k_ = 0; k_ < bradavanStandardColumn.Count; k_++)
            {
                p.Append((sSep + q.rw(53218) + bradavanStandardColumn[k_]));
            }

            p.AppendLine(q.rw(53225));

            // An empty sChampId skips the identity tail. SqlConnection builds its tail inline
            // here, and other connection types go through GetReturnIdentityScript.
            if (sChampId != "")
            {
                if (ConnectionObject.ConnectionType == typeof(SqlConnection))
                {
                    p.Append(Environment.NewLine);
                    p.Append((q.rw(53212) + sChampId));
                    p.Append((q.rw(53204) + nomTable + q.rw(53197) + sChampId + q.rw(53189)));
                }
                else
                    GetReturnIdentityScript(p);
            }

            DbCommand command = connectionObject.GetCommand(p.ToString());

            // Only non-SqlConnection types reach AddIdentityOutputParameter, and that method adds
            // a parameter only for Firebird.
            if (ConnectionObject.ConnectionType != typeof(SqlConnection))
            {
                AddIdentityOutputParameter(command);
            }

            for (int j = 0; j < bradavanParam.Count; j++)
            {
                connectionObject.AddInputParameter(command, q.rw(53218) + bradavanParam[j], bradavanParam[j],
                GetColumnValue(row, bradavanParam[j], DataRowVersion.Current), DataRowVersion.Current);
            }
            for (int j = 0; j < bradavanStandardColumn.Count; j++)
            {
                // Standard columns take their values from GetStandardColumnValue rather than from
                // the row's columns.
                connectionObject.AddInputParameter(command, q.rw(53218) + bradavanStandardColumn[j], bradavanStandardColumn[j],
                GetStandardColumnValue(row, bradavanStandardColumn[j]), DataRowVersion.Current);
            }

            return command;
        }

        /// <summary>
        /// Appends the identity tail for FbConnection or MySqlConnection, using sChampId and, for
        /// MySQL, nomTable; any other connection type gets nothing appended.
        /// </summary>
        private void GetReturnIdentityScript(StringBuilder sb)
        {
            if (ConnectionObject.ConnectionType == typeof(FbConnection))
            {
                sb.AppendLine(q.rw(54204) + sChampId);
            }
            else if (ConnectionObject.ConnectionType == typeof(MySqlConnection))
            {
                sb.Append(q.rw(54180) + Environment.NewLine);
                sb.Append(q.rw(54182) + sChampId);
                sb.Append(q.rw(54165) + nomTable + q.rw(54162) + sChampId + q.rw(54154));
            }
        }

        /// <summary>
        /// Adds the Int32 output parameter named q.rw(54069) for FbConnection only, the one type
        /// whose tail GetReturnIdentityScript writes with AppendLine.
        /// </summary>
        private void AddIdentityOutputParameter(DbCommand pCommand)
        {
            if (ConnectionObject.ConnectionType == typeof(FbConnection))
            {
                ConnectionObject.AddOutputParameter(pCommand, q.rw(54069), DbType.Int32);
            }
        }

        /// <summary>
        /// Returns null when no key other than sChampId and no non-key column passes IsFieldUpdate,
        /// because all the building work sits inside the bradavanParam.Count &gt; 0 branch.
        /// Parameters for changed fields carry Current values. Restriction parameters carry
        /// Original values, and their names get the q.rw(56767) suffix, so a key can appear in both
        /// roles.
        /// </summary>
        protected virtual DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            List<string> bradavanWhere_;
            List<string> bradavanParam = new List<string>();
            StringBuilder p = new StringBuilder();
            DbCommand command = null;
            p.Append((q.rw(54029) + nomTable));
            string sSep = q.rw(54005);
            for (int k = 0; k < bradavanKey.Count; k++)
            {
                if (bradavanKey[k].Trim() != sChampId.Trim())
                {
                    if (IsFieldUpdate(row, bradavanKey[k]))
                    {
                        p.Append((sSep + bradavanKey[k] + q.rw(55379) + bradavanKey[k]));
                        sSep = q.rw(55372);
                        bradavanParam.Add(bradavanKey[k]);
                    }
                }
            }

            for (int k = 0; k < bradavanColumn.Count; k++)
            {
                if (IsFieldUpdate(row, bradavanColumn[k]))
                {
                    p.Append((sSep + bradavanColumn[k] + q.rw(55379) + bradavanColumn[k]));
                    sSep = q.rw(55372);
                    bradavanParam.Add(bradavanColumn[k]);
                }
            }

            // Standard columns are considered only when at least one ordinary field changed, so
            // they never cause an update on their own.
            if (bradavanParam.Count > 0)
            {
                for (int k = 0; k < bradavanStandardColumn.Count; k++)
                {
                    if (NeedUpdateStandardColumn(bradavanStandardColumn[k]))
                        p.Append((sSep + bradavanStandardColumn[k] + q.rw(55379) + bradavanStandardColumn[k]));
                }
                p.Append(q.rw(55304));

                // The restriction uses the row's Original values, so a changed key still finds the
                // stored row. bradavanWhere_ receives only the keys that were not null.
                string sContraintes = BuildWhereClause(row, out bradavanWhere_);
                p.Append(sContraintes);

                #region Ajoute l'historisation les valeurs

                List<string> bradavanModifiedColumnsWithoutHisto_ = new List<string>();
                // History text is added only when bradavanColumn contains the q.rw(55296) column.
                // bradavanModifiedColumnsWithoutHisto_ then collects the BradavanHistoColumns
                // entries that appear in bradavanParam, which are the changed ones.
                if (bradavanColumn.Contains(q.rw(55296)))
                {
                    foreach (string sColumn_ in BradavanHistoColumns)
                    {
                        if (bradavanParam.Contains(sColumn_))
                            bradavanModifiedColumnsWithoutHisto_.Add(sColumn_);
                    }

                    if (bradavanModifiedColumnsWithoutHisto_.Count > 0)
                    {
                        // Gestion de l'historisation

                        p.Append(System.Environment.NewLine);
                        // The restriction sContraintes is reused here, so the history text applies
                        // to the same rows as the update.
                        p.AppendLine((q.rw(56181) + TableName + q.rw(55304) + sContraintes + q.rw(56244)));
                        p.AppendLine(q.rw(56206));
                        p.AppendLine(q.rw(56063));
                        p.AppendLine(q.rw(55884));
                        p.AppendLine(q.rw(56246));
                        p.AppendLine((q.rw(56294) + TableName + q.rw(56273) + sContraintes + q.rw(56244)));
                        p.AppendLine(q.rw(56302));
                        p.AppendLine(q.rw(55911));
                        p.AppendLine(q.rw(56154));
                        p.AppendLine(q.rw(56055));

                        foreach (string columnName_ in bradavanModifiedColumnsWithoutHisto_)
                        {
                            // get the property name from the corresponding column
                            string propertyName_ = Tbl_Histo_Det.Tbl_Histo_Det_Row.GetPropertyNameForColumn(GetTable().Columns[columnName_]);

                            p.AppendLine((q.rw(55841) + propertyName_ + q.rw(56809) + columnName_ + q.rw(56782) + columnName_ + q.rw(56773)));
                        }
                    }
                }
                #endregion

                command = connectionObject.GetCommand(p.ToString());

                for (int j = 0; j < bradavanParam.Count; j++)
                {
                    // byte[] columns are given DbType.Binary explicitly; other columns use the
                    // AddInputParameter overload without a DbType.
                    if (GetTable().Columns[bradavanParam[j]].DataType == typeof(byte[]))
                        connectionObject.AddInputParameter(command, q.rw(56765) + bradavanParam[j], bradavanParam[j],
                       GetColumnValue(row, bradavanParam[j], DataRowVersion.Current), DataRowVersion.Current, DbType.Binary);
                    else
                        connectionObject.AddInputParameter(command, q.rw(56765) + bradavanParam[j], bradavanParam[j],
                       GetColumnValue(row, bradavanParam[j], DataRowVersion.Current), DataRowVersion.Current);
                }
                // Uses the same NeedUpdateStandardColumn test as the text stage, so each
                // standard-column assignment in the text has a matching parameter.
                for (int j = 0; j < bradavanStandardColumn.Count; j++)
                {
                    if (NeedUpdateStandardColumn(bradavanStandardColumn[j]))
                        connectionObject.AddInputParameter(command, q.rw(56765) + bradavanStandardColumn[j], bradavanStandardColumn[j],
                       GetStandardColumnValue(row, bradavanStandardColumn[j]), DataRowVersion.Current);
                }
                // Only keys whose Original value wasn't DBNull get a parameter, matching
                // BuildWhereClause, which writes a parameter reference for those keys alone.
                for (int j = 0; j < bradavanWhere_.Count; j++)
                {
                    connectionObject.AddInputParameter(command, q.rw(56765) + bradavanWhere_[j] + q.rw(56767), bradavanWhere_[j],
                       GetColumnValue(row, bradavanWhere_[j], DataRowVersion.Original), DataRowVersion.Original);
                }

                if (bradavanModifiedColumnsWithoutHisto_.Count > 0)
                {
                    // History state and message come from the row's own HistoData when it is set,
                    // otherwise from the table-level _HistoData, and otherwise from a new
                    // HistoData.
                    HistoData histo = DataRowExtensions.ToSpRow(row).HistoData != null ? DataRowExtensions.ToSpRow(row).HistoData : _HistoData;
                    if (histo == null)
                        histo = new HistoData();

                    connectionObject.AddIntParameter(command, q.rw(56757), (int)histo.State);
                    connectionObject.AddStringParameter(command, q.rw(56748), histo.Message);

                    foreach (string columnName_ in bradavanModifiedColumnsWithoutHisto_)
                    {
                        object originalValue_ = GetColumnValue(row, columnName_, DataRowVersion.Original);
                        // Columns whose history value type is Texte pass their original value as a
                        // string; other columns keep the raw value.
                        if (Tbl_Histo_Det.Tbl_Histo_Det_Row.GetValueTypeForColumn(GetTable().Columns[columnName_]) == Tbl_Histo_Det.HistoDetType.Texte)
                            originalValue_ = originalValue_.ToString();

                        connectionObject.AddInputParameter(command, q.rw(56765) + columnName_ + q.rw(56767), columnName_,
                           originalValue_, DataRowVersion.Original);
                    }
                }

                // When the q.rw(55296) column exists, an Int32 output parameter bound to it is
                // added whether or not history text was written.
                if (bradavanColumn.Contains(q.rw(55296)))
                {
                    connectionObject.AddOutputParameter(command, q.rw(56743), DbType.Int32, q.rw(55296));
                }
            }
            return command;
        }

        /// <summary>
        /// Construit la clause de restriction sur les clés de la ligne
        /// </summary>
        private string BuildWhereClause(SP_DataRow row, out List<string> bradavanWhere)
        {
            // Writes one fragment per key column, separated by q.rw(57502). A key whose Original
            // value isn't DBNull gets a parameter reference and is added to bradavanWhere;
            // otherwise it gets the q.rw(57527) fragment and no parameter. Example: for keys A and
            // B with B originally DBNull, the result is A's comparison, the separator, then B's
            // fragment, and bradavanWhere is [A]. No keys gives an empty string and an empty list.
            bradavanWhere = new List<string>();
            StringBuilder sb = new StringBuilder();
            string sSep = "";

            for (int k = 0; k < bradavanKey.Count; k++)
            {
                if (GetColumnValue(row, bradavanKey[k], DataRowVersion.Original) != DBNull.Value)
                {
                    sb.Append((sSep + bradavanKey[k] + q.rw(57511) + bradavanKey[k] + q.rw(57504)));
                    bradavanWhere.Add(bradavanKey[k]);
                }
                else
                    sb.Append((sSep + bradavanKey[k] + q.rw(57527)));

                // The separator is set after the first key, so it appears only between fragments.
                sSep = q.rw(57502);
            }
            return sb.ToString();
        }
        #endregion

        #region autre méthodes
        /// <summary>
        /// The base returns null, so callers get null unless a derived table overrides this to
        /// supply its key-field dictionary.
        /// </summary>
        protected virtual Dictionary<string, string> DocumentKeyFields()
		{
			return null;
		}
		#endregion
	}
}
