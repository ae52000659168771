using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Transactions;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using NormeLin.MetaData;
using NormeLin.SelectMonitor;

namespace NormeLin
{
	/// <summary>
	///Class generique de traitement d'un table SQL
	/// </summary>
	public partial class Table<T>:
        SortableBindingList<T>, 
        SOLVEVAN_Table , GridTable, IMetaDataTable where T : Row
    {
        #region Méthodes

        /// <summary>
        /// Permet de cacher une ligne à l'aide d'un concept manuel
        /// Non conservé à la reimportation ou la sauvegarde, lié à l'implémentation d'un SelectMonitorManager
        /// </summary>
        /// <param name="row"></param>
        public void HideRow(T row)
        {
            // A hidden row goes through the same path as a batch so that one row and many rows are
            // hidden by the same rules.
            List<T> list = new List<T>();
            list.AddRange(new T[] { row });
            this.HideRows(list);
        }

        /// <summary>
        /// Réintroduit les lignes cachés
        /// </summary>
        public void ReintroduceHiddenRows()
        {
            // Clearing IsHiddenRow before Add gives the row back its visible state as it returns
            // to the list; ll is emptied only after every row has been added back.
            for (int i = 0; i < _hiddenItems.Count; i++)
            {
                T row = _hiddenItems[i];
                row.IsHiddenRow = false;
                this.Add(row);
            }
            _hiddenItems.Clear();          
        }

        /// <summary>
        /// Renvoi toutes les lignes de la table
        /// </summary>
        /// <returns></returns>
        public T[] Select()
        {
            return this.SelectDataRows().ToSpRow<T>();
        }

        /// <summary>
        /// Renvoi les lignes dont le prédicat est vraie
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public T[] Select(Predicate<T> predicate)
		{
            List<T> returnedValue = new List<T>();

            // This walks the bound list itself, not the DataTable, so only rows present in the
            // list are tested.
            foreach (T localRow in this)
                if (predicate(localRow))
                    returnedValue.Add(localRow);

            return returnedValue.ToArray();
        }

		/// <summary>
		/// Renvoi les lignes qui correspondent au critère de selection
		/// </summary>
		/// <param name="filterExpression">critère de séléction</param>
		/// <returns>Ligne qui répondent au critère demandé</returns>
		public T[] Select(String filterExpression)
		{
            // ml runs on the filter before it reaches SelectDataRows, which calls ml again on the
            // same string.
            CheckFilterExpression(filterExpression);

            return this.SelectDataRows(filterExpression).ToSpRow<T>();
		}

        /// <summary>
        /// Renvoi la première ligne qui correspond au critère de selection. Renvoi null si pas trouvée.
        /// </summary>
        /// <param name="filterExpression">critère de séléction</param>
        /// <returns>Ligne qui répondent au critère demandé</returns>
        public T SelectFirst(String filterExpression)
        {
            CheckFilterExpression(filterExpression);
            var returnedRow = this.SelectDataRows(filterExpression);
            // Only the first row matching the filter is converted, in the order returned by
            // DataTable.Select, since no sort is given.
            if (returnedRow != null && returnedRow.Length > 0)
                return returnedRow[0].ToSpRow<T>();
            return default(T);
        }

        /// <summary>
        /// Renvoi les lignes qui correspondent au critère de selection trier
        /// </summary>
        /// <param name="filterExpression">critère de séléction</param>
        /// <returns>Ligne qui répondent au critère demandé</returns>
        public T[] Select(String filterExpression, String sort)
        {
            CheckFilterExpression(filterExpression);
            return this.SelectDataRows(filterExpression, sort).ToSpRow<T>();
        }

        /// <summary>
        /// Renvoi les lignes qui correspondent au critère de selection trier et suivant l'état
        /// </summary>
        /// <param name="filterExpression">critère de séléction</param> 
        /// <param name="sort">tri selon le critère</param>
        /// <param name="recordStates">état des lignes</param>
        /// <returns>Ligne qui répondent au critère demandé</returns>
        public T[] Select(String filterExpression, String sort, DataViewRowState recordStates)
        {
            CheckFilterExpression(filterExpression);
            return this.SelectDataRows(filterExpression, sort, recordStates).ToSpRow<T>();
        }

        public DataRow[] SelectDataRows()
        {
            // This overload is not monitored by lr and does not pass through ml.
            DataRow[] row = this.GetTable().Select();
            if (row == null)
            {
                row = new DataRow[0];
            }
            return row;
        }

        public DataRow[] SelectDataRows(string filterExpression)
        {
            CheckFilterExpression(filterExpression);
            SelectMonitor.SelectMonitor monitor=null;
            DataRow[] row = null;
            // The select is timed between Start and Stop on lr; if Select throws, Stop is never
            // called for this monitor.
            monitor = this._selectMonitorManager.Start(filterExpression);
            row = this.GetTable().Select(filterExpression);
            this._selectMonitorManager.Stop(monitor);
            // DataTable.Select is normalised to an empty array so callers can read Length without
            // a null check.
            if (row == null)
            {
                row = new DataRow[0];
            }
            return row;
        }

        public DataRow[] SelectDataRows(string filterExpression, string sort)
        {
            CheckFilterExpression(filterExpression);
            NormeLin.SelectMonitor.SelectMonitor monitor = null;
            DataRow[] row = null;
            monitor = this._selectMonitorManager.Start(filterExpression);
            row = this.GetTable().Select(filterExpression, sort);
            this._selectMonitorManager.Stop(monitor);
            if (row == null)
            {
                row = new DataRow[0];
            }
            return row;
        }

        public DataRow[] SelectDataRows(string filterExpression, string sort, DataViewRowState recordStates)
        {
            CheckFilterExpression(filterExpression);
            NormeLin.SelectMonitor.SelectMonitor monitor = null;
            DataRow[] row = null;
            monitor = this._selectMonitorManager.Start(filterExpression);
            row = this.GetTable().Select(filterExpression, sort, recordStates);
            this._selectMonitorManager.Stop(monitor);
            if (row == null)
            {
                row = new DataRow[0];
            }
            return row;
        }
        /// <summary>
        /// Permet de calculer une expression mathématique selon l'expression
        /// et le filtre passé en paramètre.
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public object Compute(string expression, string filter)
        {
            // The aggregate is computed over the whole underlying DataTable, including rows in it
            // that are not in the bound list.
            return GetTable().Compute(expression, filter);
        }

        /// <summary>
        /// Renvoi la taille du cahmp du datbase.
        /// !Attention on ne peut pas modifier la taille une fois la table créée.
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public int GetMaxLength(string columnName)
        {
            // 128 is returned only when ky is null; otherwise the column must exist in ky, and its
            // own MaxLength is returned.
            if (_DataTableForFilterColumn != null)
                return _DataTableForFilterColumn.Columns[columnName].MaxLength;
            return 128;
        }

        /// <summary>
        /// Ajout a partir des champs
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public IndexTable AddIndex(params String[] fields)
        {
            //Cratation d'un nouvelle index
            IndexTable iNew = new IndexTable(this, fields);
            //On vérifie que l'index n'existe pas déja
            if (!_DataTables.Contains(iNew.Key))
            {
                //On ajout l'index
                _DataTables.Add(iNew);
                //On construit l'index
                iNew.Build();
                return iNew;
            }
            else
            {
                throw new InvalidOperationException("already exist");
            }
        }

        public void RemoveIndex(IndexTable index)
        {
            if (index == null)
            {
                throw new ArgumentNullException("index");
            }
            // An index built on another table cannot be removed from this one even if it has the
            // same fields.
            if (!ReferenceEquals(index.DataTable, this))
            {
                throw new ArgumentException("Index tableau diff");
            }
            // A false return from kw.Remove means the index was not in kw, so it throws instead of
            // disposing the index.
            if (!_DataTables.Remove(index))
            {
                throw new InvalidOperationException("Remove echec");
            }
            index.Dispose();
        }
        public void RemoveAllIndex()
        {
            // Each index is disposed before kw is emptied, so no disposed index remains reachable
            // through GetIndex.
            foreach (IndexTable table in _DataTables)
            { 
                table.Dispose();
            }
            _DataTables.Clear();
        }

		/// <summary>
		/// Supprime un index
		/// </summary>
		/// <param name="fields">le nom des champ servant à creer l'index</param>
		public void RemoveIndex(params String[] fields)
		{
            // GetIndex may find nothing for these fields, in which case RemoveIndex receives null
            // and throws ArgumentNullException.
            RemoveIndex(GetIndex(fields));
		}
        /// <summary>
		/// Renvoi un index si il existe
		/// </summary>
		/// <param name="fields">le nom des champ servant à creer l'index</param>
        public IndexTable GetIndex(params String[] fields)
        {
            return _DataTables.GetIndex(fields);
        }

        /// <summary>
        /// Dit si les champs composent la clef primaire
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public bool IsPrimaryKey(params String[] fields)
        {
            if (fields == null)
                throw new ArgumentNullException("fields");
            List<DataColumn> bradavanColumn = new List<DataColumn>();
            foreach (String sField in fields)
            {
                DataColumn dc = this.GetTable().Columns[sField];
                if (dc == null)
                    throw new ArgumentException("not valid column");
                bradavanColumn.Add(dc);
            }
            if (this.GetTable().PrimaryKey != null)
            {
                if (this.GetTable().PrimaryKey.Length == fields.Length)
                {
                    for (int i = 0; i < bradavanColumn.Count; i++)
                    {
                        // The comparison is positional, so the same columns given in a different
                        // order than the table's primary key return false.
                        if (this.GetTable().PrimaryKey[i] != bradavanColumn[i])
                            return false;
                    }
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }
		/// <summary>
		/// Définit la clef primaire en utilisant les champs en parametre
		/// </summary>
        /// <param name="sBradavanNomChamp">le nom des champs servant à creer la clef primaire "idRow" par défaut</param>
        public void SetPrimaryKey(params String[] sBradavanNomChamp)
        {
            DataColumn[] dcFields = new DataColumn[sBradavanNomChamp.Length];
            for (int i = 0; i < sBradavanNomChamp.Length; i++)
            {
                dcFields[i] = _DataTableForFilterColumn.Columns[sBradavanNomChamp[i]];
            }
            //On test si la clef primaire existe clés
            if (_DataTableForFilterColumn.PrimaryKey.Length == dcFields.Length)
            {
                //On test sur le nom des champs clés
                for (int i = 0; i < dcFields.Length; i++)
                {
                    //si nom différents, on doit recalculer la clé primaire
                    if (!ReferenceEquals(dcFields[i], _DataTableForFilterColumn.PrimaryKey[i]))
                    {
                        // When the requested columns differ from the current key, the key is
                        // cleared before the new one is assigned.
                        _DataTableForFilterColumn.PrimaryKey = null;
                        break;
                    }
                }
            }
            // Assigning the primary key makes the DataTable check the chosen columns for
            // uniqueness, so duplicate values in them make this assignment throw.
            _DataTableForFilterColumn.PrimaryKey = dcFields;
        }
        /// <summary>
        /// Renvoi un élément trouvé par rapport à sa clef primaire passé en entrée (param).
        /// </summary>
        /// <param name="Val"></param>
        public T FindPrimaryKey(params object[] Val)
        {

            // Puisqu'il n'y a qu'un seul résultat
            // on renvoi directement le DataRow demandé
            // utilisation de Find a la place de Select
            SP_DataRow row = (SP_DataRow)this._DataTableForFilterColumn.Rows.Find(Val);

            if (row != null)
                return (T)row.Row;

            return default(T);
        }

        /// <summary>
        /// Extract tableid based on name and find tableid.
        /// </summary>
        /// <param name="rowNameField"></param>
        /// <param name="rowIdField"></param>
        /// <param name="importedNameValue"></param>
        /// <param name="importedIdValue"></param>
        /// <returns></returns>
        public bool GetTableIdValue(string rowNameField, string rowIdField, string importedNameValue, out object importedIdValue)
        {
            bool convertionDone = false;
            importedIdValue = DBNull.Value;
            // A null, empty or whitespace-only name counts as success and returns true with
            // DBNull.Value, so callers cannot tell "no name given" from "name resolved" by the
            // return value alone.
            if (importedNameValue != null && importedNameValue.Trim() != string.Empty)
            {
                try
                {
                    // Both the column name and the value pass through StringToRowFilter before
                    // being joined with "=", and the value is quoted; only the first matching row
                    // is read and its id is converted with Convert.ToInt32.
                    DataRow[] palette2DFCodeRow = SelectDataRows(StringFunctions.StringToRowFilter(rowNameField) + "='" + StringFunctions.StringToRowFilter(importedNameValue) + "'");
                    if (palette2DFCodeRow != null && palette2DFCodeRow.Length > 0)
                    {
                        int endId = Convert.ToInt32(palette2DFCodeRow[0][rowIdField]);
                        // Zero or negative ids are treated as not found: the method returns false
                        // and importedIdValue stays DBNull.Value.
                        if (endId > 0)
                        {
                            importedIdValue = endId;
                            convertionDone = true;
                        }
                    }
                }
                catch
                {
                    // Any failure in the filter, the conversion or a missing id column is
                    // swallowed here and reported only as false with DBNull.Value.
                    importedIdValue = DBNull.Value;
                    convertionDone = false;
                }
            }
            else
            {
                importedIdValue = DBNull.Value;
                return true;
            }
            return convertionDone;
        }
        #region SOLVEVAN_Table Membres

        /// <summary>
        /// Permet de retrouver une ligne en fonction de sa clef primaire
        /// </summary>
        /// <param name="val">les valeur de la clef primaire</param>
        Row SOLVEVAN_Table.FindPrimaryKey(params object[] val)
        {
            return FindPrimaryKey(val);
        }

        bool SOLVEVAN_Table.Remove(Row row)
        {
            // The cast throws InvalidCastException when the row is not a T.
            return this.Remove((T)row);
        }

        bool SOLVEVAN_Table.Contains(Row row)
        {
            return this.Contains((T)row);
        }



        #endregion
        /// <summary>
        /// Get the first row of the table.
        /// </summary>
        /// <returns></returns>
        public T GetFirst()
        {
            T row = null;
            if (Items.Count > 0)
            {
                // GetFirst resets the shared cursor lb to 0, so any walk already in progress on
                // this table restarts.
                _originalCount = 0;
                row = Items[_originalCount];
            }
            return row;
        }


        /// <summary>
        /// Get the next row of the table from current index position 
        /// cursor.
        /// </summary>
        /// <returns></returns>
        public T GetNext()
        {
            T row = null;
            // At the end of the list GetNext returns null and leaves lb unchanged; rows added
            // later are reached on the next call.
            if ((_originalCount + 1) < Items.Count)
            {
                _originalCount++;
                row = Items[_originalCount];
            }
            return row;
        }


        #endregion
    }

}
