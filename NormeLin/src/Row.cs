using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Collections.Generic;
using ValvoNia.Base.Data;
using Jalvavel.Logic.Objects;
using NormeLin.MetaData;
using System.Linq;
using ValvoNia.Base.Tools;
using System.Text;
using System.Runtime.CompilerServices;

namespace NormeLin
{
    /// <summary>
    /// Classe qui represente un accès direct au contenu d'une ligne d'une table.
    /// Cette classe expose l'utilisation indexé des propriétés de la ligne.
    /// Elle est notifié des changements des propriétés, par leurs valeurs a changée dans la ligne.
    /// </summary>
    public class Row : INotifyPropertyChanged, IEditableObject, IContentDump, IMetaDataRow
    {
        /// <summary>
        /// Name of the optional column holding a row's display name (read by the debugger display of
        /// the guid rows of NormeLin.Plm); the spelling is chosen.
        /// </summary>
        public const string displayname_col = "DISPLAYNAME";

        #region Event

        /// <summary>
        /// Arrive lors d'un changement de propriétée. -> Utilisé par le framework xaml pour le binding.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Evenement généré lors d'une modification de propriété dans un DataBase physique ou mémoire
        /// </summary>
        public event DataColumnChangeEventHandler DataColumnChange;

        public event EventHandler RowDeleted;
        public event EventHandler TagChanged;
        #endregion


        #region Private Variable

        private string _sValKey = string.Empty;

        private DataRow _DataRow; // dataRow principal
        private bool _CreationRow;
        private int _iPosDel;
        private SOLVEVAN_Table _Icollection; // table qui possède la ligne
        private DataRowState _RowState; // Etat interne de la ligne.
        private bool _IsHiddenRow = false; // FilteredRow
        private bool _SkipSaving = false; // permet d'utiliser un objet en ReadOnlyObject
        private System.Data.DataRowVersion _DataRowVersion = System.Data.DataRowVersion.Default;
        private volatile bool _RowUpdating = false;
        private object _tag;
        private bool _NotifyChangedWhenDetached = false;
        private HistoData _HistoData;

        // RowManager management object (Cam3d casting)
        private List<Tuple<SOLVEVAN_Cam3DTableManager, SOLVEVAN_Cam3DRowManager>> _RowManagers = new List<Tuple<SOLVEVAN_Cam3DTableManager, SOLVEVAN_Cam3DRowManager>>();
        private ILogicObject _LogicObject = null;

        #endregion
        #region Private methods

        /// <summary>
        /// Méthode permettant de retourner le <see cref="SOLVEVAN_Cam3DTableManager"/> et <see cref="SOLVEVAN_Cam3DRowManager"/> associé à celui-ci.
        /// </summary>
        /// <param name="tableManager">Gestionnaire de table qui possède la ligne.</param>
        /// <returns>retourne le <see cref="SOLVEVAN_Cam3DRowManager"/></returns>
        public SOLVEVAN_Cam3DRowManager GetRowManager(SOLVEVAN_Cam3DTableManager tableManager)
        {
            SOLVEVAN_Cam3DRowManager rowMgr = null;
            foreach (var item in _RowManagers)
            {
                // Managers are matched by reference, and SetRowManager keeps at most one entry per
                // table manager; no match gives null.
                if (item.Item1 == tableManager)
                {
                    rowMgr = item.Item2;
                    break;
                }
            }
            return rowMgr;
        }

        /// <summary>
        /// Méthode permettant d'associer au nouveau <see cref="SOLVEVAN_Cam3DRowManager"/> passée en paramètres.
        /// </summary>
        /// <param name="tableManager"><see cref="SOLVEVAN_Cam3DTableManager"/> de la table qui possède la ligne.</param>
        /// <param name="rowManager">nouveau <see cref="SOLVEVAN_Cam3DRowManager"/></param>
        public void SetRowManager(SOLVEVAN_Cam3DTableManager tableManager, SOLVEVAN_Cam3DRowManager rowManager)
        {
            Tuple<SOLVEVAN_Cam3DTableManager, SOLVEVAN_Cam3DRowManager> toRemove = null;
            foreach (var item in _RowManagers)
            {
                if (item.Item1 == tableManager)
                {  
                    toRemove = item;
                    break;
                }
            }

            if (toRemove != null)
                _RowManagers.Remove(toRemove);

            // Passing a null row manager only removes the existing pairing for that table manager.
            if (rowManager != null)
                _RowManagers.Add(new Tuple<SOLVEVAN_Cam3DTableManager, SOLVEVAN_Cam3DRowManager>(tableManager, rowManager));
        }

        /// <summary>
        /// Autorise les lignes détachées à notifier leurs changements.
        /// </summary>
        public bool NotifyChangedWhenDetached { get => _NotifyChangedWhenDetached; set => _NotifyChangedWhenDetached = value; }

        #endregion

        #region Public methods

        #region Tools Methods

        /// <summary>
        /// Donne et change la valeur de la ligne <see cref="NormeLin.Row"/>
        /// </summary>
        /// <param name="val">nom du chanp de la table correspondante</param>
        /// <returns>Donne la valeur de la cellule ou <see cref="System.DBNull"/> en cas d'erreur.</returns>
        public virtual object this[string val]
        {
            get
            {
                object oRet;

                try
                {
                    // An unknown column name or a row with no DataRow gives null, while a deleted
                    // row or any read error gives DBNull.Value; callers can tell a missing column
                    // from an empty one.
                    if (_DataRow != null && _DataRow.Table.Columns.Contains(val))
                    {
                        switch (_DataRow.RowState)
                        {
                            case DataRowState.Deleted:
                                oRet = DBNull.Value;
                                break;
                            default:
                                // Strings are returned trimmed because fixed-width columns come
                                // back padded with spaces.
                                if (_DataRow[val, _DataRowVersion] is string)
                                    oRet = _DataRow[val, _DataRowVersion].ToString().Trim();
                                else oRet = _DataRow[val, _DataRowVersion];
                                break;
                        }
                    }
                    else
                        oRet = null;
                }
                catch
                {
                    oRet = DBNull.Value;
                }
                return oRet;
            }
            set
            {
                // Writes go through only when the row shows the current version; while
                // DataRowVersion is set to Original or Proposed the assignment is silently
                // ignored, so a screen bound to an older version cannot alter the data.
                if (_DataRow != null && _DataRow.Table.Columns.Contains(val) && _DataRowVersion == DataRowVersion.Default)
                {
                    // While the row is being created, a value is written only into a column that
                    // is still DBNull, so keys or fields filled in before (ID, TAB) are never
                    // overwritten and no conversion, change test or filter is run.
                    if (_CreationRow)
                    {
                        // au cas ou la valeur de la collone est déjà stockés (exemple : ID, TAB, etc ...)
                        if (_DataRow[val] == DBNull.Value) _DataRow[val] = value;
                    }
                    else
                    {
                        object oOldVal = _DataRow[val];

                        // The incoming value is converted to the column type first, so "5" and 5
                        // compare equal below on an Int32 column; a value that cannot be converted
                        // throws here, unlike the getter, which swallows errors.
                        if (value != null && value != DBNull.Value)
                            value = Convert.ChangeType(value, _DataRow.Table.Columns[val].DataType);
                        else
                        {
                            // A null sent to a column that refuses DBNull becomes -1; on a
                            // non-numeric column the later assignment can then fail on the type.
                            if (_DataRow.Table.Columns[val].AllowDBNull)
                                value = DBNull.Value;
                            else value = -1;
                        }

                        // String cells are stored padded, so the old value is trimmed to match
                        // what the getter returns; without it "AB  " against "AB" would count as a
                        // change on every write.
                        if (_DataRow[val] is string)
                            oOldVal = oOldVal.ToString().Trim();

                        bool bNotAddedModified;
                        bool bNotSameValue = !object.Equals(oOldVal, value);

                        // Byte arrays are compared by content, because object.Equals on two arrays
                        // only compares references and would mark every blob write as a change.
                        if (_DataRow[val] is byte[])
                        {
                            if (oOldVal == DBNull.Value && value == DBNull.Value) //Compare only if not null
                                bNotSameValue = false;
                            else if (oOldVal == DBNull.Value || value == DBNull.Value)
                                bNotSameValue = true;
                            else
                                bNotSameValue = !CompareFunctions.CompareByte((byte[])oOldVal, (byte[])value);
                        }

                        // A read-only column or an unchanged value leaves the row untouched, so
                        // its state does not move to Modified and no filter pass runs.
                        bNotAddedModified = !_DataRow.Table.Columns[val].ReadOnly & bNotSameValue;


                        if (bNotAddedModified)
                        {
                            _DataRow[val] = value;

                            // A row still inside a table is expected to be notified through the
                            // table's own column events; only a detached row with the opt-in flag
                            // raises the notification from here.
                            if (_NotifyChangedWhenDetached && this.State == DataRowState.Detached)
                                NotifyDataColumnChanged(val, value);

                            // Filtre et Trie les lignes que si la colonne est une propriété de filtre
                            if (this.Table != null)
                            {
                                // Filtering and sorting the whole table is costly, so it runs only
                                // when the changed column takes part in the current filter.
                                if (this.Table.IsFilterProperty(val))
                                    this.Table.DoFilterAndSort();
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Properties
        /// <summary>Date de creation <see cref="System.Data.DataRow"/></summary>
        public object DATC { get { return this["DATC"]; } set { this["DATC"] = value; } }

        /// <summary>Date de modification <see cref="System.Data.DataRow"/></summary>
        public object DATM { get { return this["DATM"]; } set { this["DATM"] = value; } }

        /// <summary>Identifiant de l'utilisateur ayant crée la ligne.<see cref="System.Data.DataRow"/></summary>
        public object USR_IDC { get { return this["USR_IDC"]; } set { this["USR_IDC"] = value; } }

        /// <summary>Identifiant de l'utilisateur ayant mise a jour la ligne.<see cref="System.Data.DataRow"/></summary>
        public object USR_IDM { get { return this["USR_IDM"]; } set { this["USR_IDM"] = value; } }
 
        /// <summary>Donne la version de la ligne.</summary>
        public DataRowVersion DataRowVersion { get { return _DataRowVersion; } set { _DataRowVersion = value; } }
        /// <summary>Donne l'état de la ligne.</summary>
        public DataRowState State { get { return _DataRow.RowState; } }
        /// <summary>Donne L'état interne de la ligne.</summary>
        public DataRowState RowInternalState { get { return _RowState; } internal set { _RowState = value; } }
        /// <summary>Donne la référence a la ligne courant.</summary>
        public DataRow DataRow { get { return _DataRow; } set { _DataRow = value; } }
        /// <summary>Change l'état de la ligne à <see cref="DataRowState.Added"/></summary>
        public bool bCreationRow { set { _CreationRow = value; } }
        /// <summary>La position indexée temporaire dans la <see cref="SOLVEVAN_Table"/>.</summary>
        public int iPosInDataTable { get { return _iPosDel; } set { _iPosDel = value; } }
        #endregion

        /// <summary>REvoie la valeur de la clé unique</summary>
        public string sValKey { get => _sValKey; set => _sValKey = value; }
        /// <summary>Collection contenant la ligne.</summary>
        public SOLVEVAN_Table Table { get => _Icollection; set => _Icollection = value; }
        /// <summary> Ligne masquée</summary>
        public bool IsHiddenRow
        {
            get { return _IsHiddenRow; }
            internal set
            {
                if (_IsHiddenRow != value)
                    _IsHiddenRow = value;
            }
        }

        public bool IsDelete
        {
            get
            {
                return (State == DataRowState.Deleted || State == DataRowState.Detached);
            }
        }

        /// <summary>
        /// Indique à la collection si la ligne est à sauvegarder lors de la mise à jour.
        /// Si <see cref="SkipSaving"/> = true , lors de la sauvegarde de la collection la ligne n'est pas traité.
        /// </summary>
        public bool SkipSaving { get => _SkipSaving; set => _SkipSaving = value; }
        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;

                OnTagChanged();

                NotifyPropertyChanged(nameof(Tag));
            }
        }
        /// <summary>
        /// Représente un objet logique associé à la ligne.
        /// </summary>
        public ILogicObject LogicObject
        {
            get
            {
                return _LogicObject;
            }
            set
            {
                _LogicObject = value;
            }
        }

        public bool RowUpdating { get => _RowUpdating; }
        public HistoData HistoData { get => _HistoData; set => _HistoData = value; }
        #endregion

        /// <summary>
        /// Contructeur avec ligne de table.
        /// </summary>
        /// <param name="dtRow"><see cref="NormeLin.Row._DataRow"/></param>
        public Row(DataRow dtRow)
        {
            _DataRow = dtRow;
        }

        /// <summary>
        /// Construteur sans utilisation.
        /// </summary>
        public Row() { }

        /// <summary>
        /// Constructeur avec table.
        /// </summary>
        /// <param name="dt"><see cref="System.Data.DataTable"/> d'origine.</param>
        public Row(DataTable dt)
        {
            _DataRow = dt.NewRow();
        }

        /// <summary>
        /// Supprime la ligne de sa table virtuelle.
        /// </summary>
        internal void RemoveFromTable()
        {
            try
            {
                _RowUpdating = true;
                // The wrapper is removed from the virtual table before its DataRow leaves the
                // DataTable, so the two lists are never out of step while the second removal
                // raises its events.
                _Icollection.Remove(this);
                _Icollection.GetTable().Rows.Remove(DataRow);
            }
            finally
            {
                _RowUpdating = false;
            }
        }

        /// <summary>
        /// Confirme les changements sur la ligne.
        /// </summary>
        public virtual void AcceptChanges()
        {
            DataRow.AcceptChanges();
        }
        /// <summary>
        /// Rejette les changements sur la ligne.
        /// </summary>
        public virtual void RejectChanges()
        {
            DataRow.RejectChanges();
        }

        /// <summary>
        /// Evenement sur un changement de la valeur de <see cref="Tag"/>.
        /// </summary>
        protected virtual void OnTagChanged()
        {
            if (TagChanged != null)
            {
                TagChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Evenement sur un changement de propriété.
        /// </summary>
        /// <param name="sProp">Nom de la propriété.</param>
        protected virtual void NotifyPropertyChanged(string sProp)
        {
            if (PropertyChanged != null)
            {
                // The table getter's true result suppresses notification, so a table in a batch
                // update can silence every row; a row with no table notifies only when
                // NotifyChangedWhenDetached is set.
                if ((_Icollection != null && !_Icollection.GetRaisePropertyChanged()) || (_Icollection == null && _NotifyChangedWhenDetached))
                    OnPropertyChanged(sProp);
            }
        }
        /// <summary>
        /// Lancement de l'évenement sur un changement de propriété.
        /// </summary>
        /// <param name="propertyName">Property Name.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Met  a jour le référence colonne.
        /// </summary>
        /// <param name="ColumnName">Nom de la colonne.</param>
        /// <param name="newValue">Nouvelle valeur.</param>
        public void NotifyDataColumnChanged(string ColumnName, object newValue)
        {
            NotifyPropertyChanged(ColumnName);

            if (DataColumnChange != null)
            {
                if (_Icollection != null)
                {
                    // Properties loaded later from the database are left out, so loading them does
                    // not look like an edit of the row.
                    if (!_Icollection.GetRaiseDataColumnChanged() && !IsLateLoadingProperty(ColumnName))
                    {
                        DataColumn Col = null;
                        if (_Icollection.GetTable().Columns.Contains(ColumnName))
                            Col = _Icollection.GetTable().Columns[ColumnName];
                        else
                            Col = new DataColumn(ColumnName);

                        DataColumnChange(this, new DataColumnChangeEventArgs(_DataRow, Col, newValue));
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de signifier au via l'évenement <see cref="INotifyPropertyChanged.PropertyChanged"/> si la propriété spécifé 
        /// appartient à une propriété chargé en différé (nécessitant de nouvelle requêter en Base.
        /// </summary>
        /// <param name="propertyName">Nom de la propriété à tester.</param>
        /// <returns>Retourne <see langword="true"/> si la propriété spécifiée appartient à une propriété différé.</returns>
        /// <remarks>Par défaut cette méthode retourne toujours <see langword="false"/></remarks>
        public virtual bool IsLateLoadingProperty(string propertyName)
        {
            return false;
        }

        /// <summary>
        /// Ajoute une with command a executer apres le clone.
        /// </summary>
        /// <param name="command">Commande à ajouter.</param>
        public void AddDbRowCommandExecAfter(DbCommand command)
        {
            DbRowCommand drowCom = new DbRowCommand(command, this);
            this.Table.DbRowCommandExecAfterCollection.Add(drowCom);
        }

        /// <summary>
        /// Ajoute une with command a executer avant le clone.
        /// </summary>
        /// <param name="command">Commande à ajouter.</param>
        public void AddDbRowCommandExecBefore(DbCommand command)
        {
            DbRowCommand drowCom = new DbRowCommand(command, this);
            this.Table.DbRowCommandExecBeforeCollection.Add(drowCom);
        }

        /// <summary>
        /// Methode virtuelle permettant de définir les valeur par défaut avant l'insertion de la ligne via <see cref="TableDataAdapter"/>
        /// </summary>
        public virtual void SetDefaultValue()
        {
        }

        /// <summary>
        /// Supprime la ligne.
        /// </summary>
        public void bDelete()
        {
            if (_DataRow != null)
            {
                // The row-deleted event fires after DataRow.Delete; a freshly added row becomes
                // Detached instead of Deleted, and IsDelete counts both.
                _DataRow.Delete();
                OnRowDeleted();
            }
        }

        /// <summary>
        /// Clone la ligne.
        /// </summary>
        /// <param name="iPos">Position de la ligne dans la table</param>
        /// <returns></returns>
        public Row Clone(int iPos)
        {
            // MemberwiseClone is shallow: the clone shares the same DataRow, table, tag, logic
            // object and row-manager list, so writing through either changes both; only the
            // position differs.
            Row rowC = (Row)this.MemberwiseClone();
            rowC._iPosDel = iPos;
            return rowC;
        }
        /// <summary>
        /// Test l'existance d'une propriété dans la ligne.
        /// </summary>
        /// <param name="PropertyName">Nom de la propriété a tester.</param>
        /// <returns>Renvoie si oui ou Non la propriété existe</returns>
        public bool ContainProperty(string PropertyName)
        {
            return _DataRow.Table.Columns.Contains(PropertyName);
        }
        /// <summary>
        /// Donne un date a partir d'une base de donnée.
        /// </summary>
        /// <param name="DAT">Date a convertir.</param>
        /// <returns></returns>
        public static DateTime GetRowDate(object DAT)
        {
            try
            {
                // DBNull and any value that cannot be read as a date give DateTime.MinValue, so
                // callers test against MinValue rather than catching errors.
                if (DAT != DBNull.Value)
                {
                    if (DAT is DateTime)
                        return (DateTime)DAT;
                    else
                    {
                        // The text is wrapped in single quotes before parsing, as SQL date
                        // literals are written; with the invariant culture the day and month order
                        // does not depend on the user's settings.
                        string dummystr = string.Format(CultureInfo.InvariantCulture, @"'{0}'", DAT);
                        return System.DateTime.Parse(dummystr, CultureInfo.InvariantCulture);
                    }
                }
            }
            catch
            {
                return DateTime.MinValue;
            }

            return DateTime.MinValue;
        }

        /// <see cref="GetDateType"/>
        public DateTime GetDate(GetDateType Type)
        {
            if (GetDateType.Modification == Type)
                return GetRowDate(this["DATM"]);
            else if (GetDateType.Creation == Type)
                return GetRowDate(this["DATC"]);
            // Any other date type gives default(DateTime), which is the same value as MinValue.
            return new DateTime();
        }


        #region Fonction IsUpToDate

        /// <summary>
        /// Teste la version de la ligne de la table qui a ete mofidifié via un processus externe.
        /// </summary>
        ///<param name="sTableName">Nom de la table</param>
        ///<param name="sKeyName">Nom des clefs de la table</param>
        ///<returns>Retourne si la ligne est a jour ou non.</returns>
        /// <exception cref="System.Exception">Exception arrivant si un paramètre manque, si DATM est vide ou si la ligne n'existe plus en base.</exception>
        protected bool IsUpToDate(string sTableName, params string[] sKeyName)
        {
            if (string.IsNullOrEmpty(sTableName))
                throw new Exception("Table name missing in Call IsUptoDate method");
            if (sKeyName == null || sKeyName.Length == 0)
                throw new Exception("Column name missing in Call IsUptoDate method");
            // The check needs a local modification date to compare with; a row never saved has
            // none and throws.
            if (DATM == System.DBNull.Value || DATM == null)
                throw new Exception("DATM Column is Null");

            string STR = "";
            STR += "SELECT" + Environment.NewLine;
            STR += "    DATM" + Environment.NewLine;
            STR += "FROM" + Environment.NewLine;
            STR += "    " + sTableName + Environment.NewLine;
            STR += "WHERE" + Environment.NewLine;
            for (int idx = 0; idx < sKeyName.Length; idx++)
            {
                if (idx != 0)
                    STR += "AND" + Environment.NewLine;

                // Every key is read as an Int32 and written into the SQL text as a number, so only
                // integer keys work; a non-numeric key throws here before any query is sent.
                STR += "    " + sKeyName[idx] + " = " + Convert.ToInt32(this[sKeyName[idx]]).ToString() + Environment.NewLine;
            }

            DbCommand _Command = this.Table.ConnectionObject.GetCommand(STR);
            DbDataReader _reader = this.Table.ConnectionObject.GetReader(_Command);

            bool bIsUptoDate = false;

            try
            {
                if (_reader.Read())
                {
                    // Both dates are compared by their ToString text, so the two must format the
                    // same way, down to precision, for the row to count as up to date.
                    if (_reader["DATM"].ToString() == DATM.ToString())
                        bIsUptoDate = true;
                    else bIsUptoDate = false;
                }
                else
                    throw new Exception("Data Row out of Data Base -> Has been deleted");
            }
            finally
            {
                _reader.Close();
                _reader.Dispose();
            }
            return bIsUptoDate;
        }

        /// <summary>
        /// Met à jour les données d'une ligne avec une autre ligne de DataTable
        /// </summary>
        /// <param name="dataRow">Ligne qui servira à mettre à jour la courante</param>
        /// <param name="withKey">Indicates whether the primary key should be changed</param>
        /// <param name="exclusions">List of columns to exclude during the update</param>
        /// <remarks>Used during refreshing data of the current row with another row.</remarks>
        public void UpdateWithDataRow(DataRow dataRow, bool withKey = true, string[] exclusions = null)
        {
            List<string> primaryKeycolumns = null;
            // With withKey false, the table's key columns keep their current values, so a refresh
            // cannot move the row to another key.
            if (!withKey && Table != null)
            {
                primaryKeycolumns = Table.BradavanKeyColumns;
            }

            if (dataRow != null)
            {
                object[] updatedValues = new object[DataRow.ItemArray.Length];
                bool[] columnsRoState = new bool[updatedValues.Length];

                foreach (DataColumn column in DataRow.Table.Columns)
                {
                    // An excluded column keeps a null slot in updatedValues; assigning null
                    // through ItemArray leaves that cell unchanged in ADO.NET.
                    if(exclusions == null || !exclusions.Contains(column.ColumnName))
                    {
                        // Computed columns are skipped: their slot in updatedValues stays null and
                        // they cannot be assigned.
                        if (String.IsNullOrEmpty(column.Expression))
                        {
                            bool filterPrimaryColumns = !withKey && primaryKeycolumns != null ? !primaryKeycolumns.Contains(column.ColumnName) : true;

                            // Read-only flags are lifted while copying so key and audit columns
                            // can be refreshed; the original flags are saved per ordinal and put
                            // back afterwards.
                            columnsRoState[column.Ordinal] = column.ReadOnly;
                            column.ReadOnly = false;

                            if (dataRow.Table.Columns.Contains(column.ColumnName) && filterPrimaryColumns)
                            {
                                updatedValues[column.Ordinal] = dataRow.ItemArray[dataRow.Table.Columns[column.ColumnName].Ordinal];
                            }
                            else
                            {
                                // A column the source row lacks, or a kept key column, is copied
                                // from its own current value so that assigning the whole ItemArray
                                // leaves it unchanged.
                                updatedValues[column.Ordinal] = DataRow.ItemArray[column.Ordinal];
                            }
                        }
                    }
                }

                try
                {
                    _RowUpdating = true;
                    // ItemArray is set in one assignment, which raises a single set of column
                    // events, with RowUpdating raised so listeners can recognise a refresh.
                    DataRow.ItemArray = updatedValues;
                }
                finally
                {
                    _RowUpdating = false;

                    foreach (DataColumn column in DataRow.Table.Columns)
                    {
                        if (String.IsNullOrEmpty(column.Expression)
                            && (exclusions == null || !exclusions.Contains(column.ColumnName)))
                        {
                            // The loop uses the same conditions as the first pass, so only flags that
                            // were actually saved are restored.
                            column.ReadOnly = columnsRoState[column.Ordinal];
                        }
                    }
                }

                BeginEdit();
            }
        }

        /// <summary>
        /// Met à jour le valeur d'une des données de la ligne
        /// </summary>
        /// <param name="fieldName">Nom du champ</param>
        /// <param name="value">Valeur à affecter</param>
        /// <param name="allowAddedModified">Permet ou non l'ajout de la valeur à la ligne d'état <see cref="DataRowState.Added"/> ou <see cref="DataRowState.Modified"/></param>
        /// <remarks>Permet de mettre à jour une ligne non modifiable ou non créable en dehors d'un <see cref="DataTable"/> spécifique</remarks>
        public void UpdateField(string fieldName, object value, bool allowAddedModified = false)
        {
            if (string.IsNullOrWhiteSpace(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            //Maj valeur
            if (DataRow.RowState == DataRowState.Unchanged)
            {
                UpdateReadOnlyField(fieldName, value);
                DataRow.AcceptChanges();

                return;
            }

            // On an Added or Modified row, AcceptChanges would throw away the pending edits, so
            // the value is only written when the caller allows it and the row state is kept.
            if (DataRow.RowState == DataRowState.Modified || DataRow.RowState == DataRowState.Added)
            {
                if (allowAddedModified)
                {
                    UpdateReadOnlyField(fieldName, value);
                }
            }
        }

        /// <summary>
        /// Met à jour le valeur d'une des données de la ligne
        /// </summary>
        /// <param name="fieldName">Nom du champ</param>
        /// <param name="value">Valeur à affecter</param>
        public void UpdateReadOnlyField(string fieldName, object value)
        {
            if (string.IsNullOrWhiteSpace(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            // An unknown field name gives a null column and throws here; the ReadOnly flag is
            // restored even if the write throws.
            DataColumn column = DataRow.Table.Columns[fieldName];
            bool readOnly = column.ReadOnly;
            column.ReadOnly = false;
            try
            {
                DataRow[fieldName] = value;
            }
            finally
            {
                column.ReadOnly = readOnly;
            }
        }
        #endregion

        #region IEditableObject Members 
        public void BeginEdit()
        { }

        public void CancelEdit()
        { }

        public void EndEdit()
        { }
        #endregion IEditableObject Members 

        protected virtual void OnRowDeleted()
        {
            if(RowDeleted != null)
            {
                RowDeleted(this, new EventArgs());
            }
        }

        /// <summary>
        /// Détermine si la valeur d'un champ a été mis à jour par rapport à sa version d'origine
        /// </summary>
        /// <param name="columnName">Nom de la colonne</param>
        /// <returns></returns>
        public bool IsFieldUpdate(string columnName)
        {
            return this.Table.IsFieldUpdate(DataRow, columnName);
        }

        #region Child Row management
        /// <summary>
        /// Obtient les lignes enfants d'une déclaration de relation spécifiée
        /// </summary>
        /// <param name="relationName">Nom de la relation pour lequel on recherche les lignes filles</param>
        /// <returns>Retourne un tableau des lignes enfant d'une relation</returns>
        public Row[] GetChildRows(string relationName)
        {
            return DataRowExtensions.ToSpRow(DataRow.GetChildRows(relationName));
        }

        /// <summary>
        /// Obtient les lignes enfants d'une déclaration de relation spécifiée
        /// </summary>
        /// <param name="relationName">Nom de la relation pour lequel on recherche les lignes filles</param>
        /// <returns>Retourne un tableau des lignes enfant d'une relation</returns>
        public TchildRows[] GetChildRows<TchildRows>(string relationName) where TchildRows : Row
        {
            return DataRowExtensions.ToSpRow<TchildRows>(DataRow.GetChildRows(relationName));
        }

        /// <summary>
        /// Obtient la ligne parent d'une relation spécifiée
        /// </summary>
        /// <param name="relationName">Nom de la relation pour lequel on recherche la ligne parent</param>
        /// <returns>Retourne la ligne parent de la relation spécifiée</returns>
        public Row GetParentRow(string relationName)
        {
            return DataRowExtensions.ToSpRow(DataRow.GetParentRow(relationName));
        }

        /// <summary>
        /// Obtient la ligne parent d'une relation spécifiée
        /// </summary>
        /// <param name="relationName">Nom de la relation pour lequel on recherche la ligne parent</param>
        /// <returns>Retourne la ligne parent de la relation spécifiée</returns>
        public TparentRow GetParentRow<TparentRow>(string relationName) where TparentRow : Row
        {
            return DataRowExtensions.ToSpRow<TparentRow>(DataRow.GetParentRow(relationName));
        }

        /// <summary>
        /// Supprime toutes les lignes fille d'une relation au sein de tous les <see cref="DataTable"/> dont la <see cref="ConstraintCollection"/> possède la relation spécifiée e
        /// Si la relation possède la valeur de cascade à <see langword="false"/> et qu'une ligne filles ne peut être supprimée, 
        /// une exception sera levée, sinon aucune ligne ne sera supprimée.
        /// </summary>
        /// <param name="relationName">La relation permettant de trouver les lignes filles</param>
        public void RemoveChildRows(string relationName)
        {
            RemoveChildOfRow(this, relationName);
        }

        /// <summary>
        /// Supprime toutes les lignes fille d'un relation pour une ligne spécifiée
        /// </summary>
        /// <param name="row">Ligne de rérence qui doit avoir des lignes filles</param>
        /// <param name="relationName">Nom de la relation permettant de trouver les lingne filles</param>
        public static void RemoveChildOfRow(Row row, string relationName)
        {
            DataRow[] dtRows = row.DataRow.GetChildRows(relationName);
            Row spr = null;

            for (int i = 0; i < dtRows.Length; i++)
            {
                spr = dtRows[i].ToSpRow();
                // Each child is removed through its own virtual table, so the wrapper list and
                // events stay in step; DataRows with no wrapper are left alone.
                if (spr != null)
                    spr.Table.Remove(spr);
            }
        }
        #endregion

        #region IMetaDataRow implementation

        void IMetaDataRow.DisposeMetaData()
        {
            DisposeMetaData();
        }

        /// <summary>
        /// Méthode virtuelle qui permet de nettoyer les soucre
        /// </summary>
        protected virtual void DisposeMetaData()
        {
        }

        protected virtual void OnMetaDataLoaded(MetaDataRowStatus addType)
        {
            if(this.Table is IMetaDataTable metaDataTable)
            {
                if(metaDataTable.MetaDataManager != null)
                {
                    metaDataTable.MetaDataManager.AddRow(this, addType);
                }
            }
        }

        protected virtual void OnMetaDataUnloaded()
        {
            if (this.Table is IMetaDataTable metaDataTable)
            {
                if (metaDataTable.MetaDataManager != null)
                {
                    metaDataTable.MetaDataManager.RemoveRow(this);
                }
            }
        }
        #endregion

        /// <summary>
        /// Donne la table d'historique pour la ligne courante
        /// </summary>
        /// <returns>La table d'historique</returns>
        protected virtual SP_DataTable GetHistoDataTableForRow()
        {
            if (Table.BradavanHistoColumns.Count > 0)
            {
                if (Table.GetTable().Columns.Contains("ID"))
                {
                    // The history table is filtered on the ID of this row, so only tables with an
                    // ID column and tracked history columns can use it; otherwise the method
                    // throws.
                    return Table.HistoDataTable.GetSubDataTable(string.Format(@"{0} = {1}", "ID", this["ID"]));
                }
            }

            throw new InvalidOperationException("Impossible to get History table for this row.");
        }

        /// <summary>
        /// Méthode utilitaire qui permet de récupérer la valeur d'une propriété à partir de son nom.
        /// </summary>
        /// <param name="propertyName">Nom de la propriété cible. Peut être déterminé automatiquement avec le nom du membre appelant.</param>
        /// <returns>Retourne la valeur de la propriété spécifiée.</returns>
        /// <exception cref="ArgumentNullException">Exception levée lorsque le nom de la propriété spécifiée est à <see langword="null"/></exception>
        protected object GetPropertyValue([CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
                throw new ArgumentNullException(nameof(propertyName));

            return this[propertyName];
        }

        /// <summary>
        /// Méthode utilitaire qui permet d'affecter la valeur d'une propriété à partir de son nom.
        /// </summary>
        /// <param name="value">Valeur à affecter à la propriété cible.</param>
        /// <param name="propertyName">Nom de la propriété cible.  Peut être déterminé automatiquement avec le nom du membre appelant.</param>
        /// <exception cref="ArgumentNullException">Exception levée lorsque le nom de la propriété spécifiée est à <see langword="null"/></exception>
        protected void SetPropertyValue(object value, [CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
                throw new ArgumentNullException(nameof(propertyName));

            this[propertyName] = value;
        }

        /// <summary>
        /// Détails sur la ligne courante pour les logs.
        /// </summary>
        public string ContentDump
        {
            get
            {
                StringBuilder LogMessage = new StringBuilder();

                string sSeparator = "";
                foreach (DataColumn col in DataRow.Table.Columns)
                {
                    // Each value is trimmed so padded strings do not bloat the log, for example
                    // "ID=12,NAME=AB".
                    LogMessage.Append(string.Format("{0}{1}={2}", sSeparator, col.ColumnName, DataRow.ItemArray[col.Ordinal]).TrimEnd());
                    sSeparator = ",";
                }
                return LogMessage.ToString();
            }
        }
    }
}
