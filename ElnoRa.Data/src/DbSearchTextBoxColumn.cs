using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Collections;
using ElnoRa.NormeLinGridView.Filters;
using ElnoRa.Data;
using ElnoRa.Data.NormeLinGridView.Filters;
using DbSearchTextBoxFilter = ElnoRa.Data.NormeLinGridView.Filters.DbSearchTextBoxFilter;
using NormeLin;
using ValvoNia.Base.Tools;

namespace ElnoRa.Data
{
    /// <summary>
    /// Représente une colonne de recherche dans un DataGridView.
    /// Hérite à la base de la classe System.Windows.Forms.DataGridViewColumn
    /// </summary>
    [ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class DbSearchTextBoxColumn : DataGridViewColumn, IFormattedValueSortingColumn, SolveVanDataGridViewDataColumn
    {
        /// <summary>
        /// Indique le modèle de cellule de la colonne.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // The check tests whether DbSearchTextBoxCell is assignable from the given cell's
                // type. That accepts DbSearchTextBoxCell or one of its subclasses,
                // not its base types. Null is let through to the base setter.
                if (value != null && !typeof(DbSearchTextBoxCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Must be a DBSearchTextBox_DataGridViewCells");
                }
                base.CellTemplate = value;
            }
        }

        #region member
        /// <summary>
        /// nom de la table à interroger
        /// </summary>
        private string _Table;
        /// <summary>
        /// Nom du champ clé
        /// </summary>
        private string _ChampCle;
        /// <summary>
        /// Nom du champ à afficher
        /// </summary>
        private string _ChampAffiche;
        /// <summary>
        /// Requete en mode requete ?
        /// </summary>
        private bool _ModeRequete = false;
        /// <summary>
        /// Requete faisant office de resumé des données
        /// </summary>
        private bool _GetValRequete = false;
        /// <summary>
        /// requete à executer
        /// </summary>
        private string _Requete = string.Empty;
        /// <summary>
        /// Création auto mode legacy
        /// </summary>
        private bool _bAutoCreation = false;
        /// <summary>
        /// Command à vérifier et à executer pour obtenir le résumé des données.
        /// </summary>
        private DbCommand _Command;
        /// <summary>
        /// Longueur maximal accepté pour une recherche
        /// </summary>
        private int _iMaxLength = 0;
        /// <summary>
        /// Table personalisé
        /// </summary>
        private SOLVEVAN_Table _SPTable = null;
        /// <summary>
        /// Caractères interdits
        /// </summary>
        private char[] _cForbiddenChar;
        /// <summary>
        /// Champ clé à vérifier de la spTable
        /// </summary>
        private string _ChampCleSPTable = string.Empty;
        /// <summary>
        /// Préciser qu'il faut forcer le search bouton pour laisse l'utilisateur choisir ses criteres
        /// </summary>
        private bool _ForceSearchButton = false;
        /// <summary>
        /// Préciser si une ligne vide est disponible
        /// </summary>
        private bool _HasEmptyRow = false;
        /// <summary>
        /// Préciser le titre de la frm
        /// </summary>
        private string _FormTitle = string.Empty;
        #endregion

        #region properties

        /// <summary>
        /// Nom de la table dans laquelle il faut chercher les enregisterment
        /// </summary>
        public string Table
        {
            get
            {
                return _Table;
            }
            set
            {
                _Table = value;
            }
        }

        /// <summary>
        /// Champ clé
        /// </summary>
        public string ChampCle
        {
            get
            {
                return _ChampCle;
            }
            set
            {
                _ChampCle = value;
            }
        }

        /// <summary>
        /// Nom du champ à afficher
        /// </summary>
        public string ChampAffiche
        {
            get
            {
                return _ChampAffiche;
            }
            set
            {
                _ChampAffiche = value;
            }
        }

        /// <summary>
        /// Requête en mode requête?
        /// </summary>
        public bool ModeRequete
        {
            get
            {
                return _ModeRequete;
            }
            set
            {
                _ModeRequete = value;
            }
        }

        /// <summary>
        /// Requete faisant office de résumé des données
        /// </summary>
        public bool GetValRequete
        {
            get
            {
                return _GetValRequete;
            }
            set
            {
                _GetValRequete = value;
            }
        }

        /// <summary>
        /// Requête à exécuter
        /// </summary>
        public string Requete
        {
            get
            {
                return _Requete;
            }
            set
            {
                _Requete = value;
            }
        }

        /// <summary>
        /// Crée automatiquement sans passer par le bouton Add mode Legacy
        /// </summary>
        public bool AutoCreation
        {
            get
            {
                return _bAutoCreation;
            }
            set
            {
                _bAutoCreation = value;
            }
        }

        /// <summary>
        /// Command à vérifier et à executer pour obtenir le résumé des données.
        /// </summary>
        public DbCommand Command
        {
            get
            {
                return _Command;
            }
            set
            {
                _Command = value;
            }
        }
        /// <summary>
        /// Taille max pour lancer la recherche
        /// </summary>
        public int iMaxLength
        {
            get
            {
                return _iMaxLength;
            }
            set
            {
                _iMaxLength = value;
            }
        }

        /// <summary>
        /// Table personalisé
        /// </summary>
        public SOLVEVAN_Table SPTable
        {
            get { return _SPTable; }
            set
            {
                // The grid is refreshed only when the reference actually changes, because the
                // displayed and sorted text depends on SPTable. Assigning the same table again
                // costs nothing.
                if (_SPTable != value)
                {
                    _SPTable = value;
                    // The column may not belong to a grid yet, for example during designer setup,
                    // so the refresh is skipped until it is attached.
                    if (DataGridView != null)
                    {
                        DataGridView.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Caractères interdits dans la recherche.
        /// </summary>
        public char[] ForbiddenChar
        {
            get { return _cForbiddenChar; }
            set { _cForbiddenChar = value; }
        }

        /// <summary>
        /// Champ clé de la table SP
        /// </summary>
        public string ChampCleSPTable
        {
            get { return _ChampCleSPTable; }
            set { _ChampCleSPTable = value; }
        }

        /// <summary>
        /// Force le button search
        /// </summary>
        public bool ForceSearchButton
        {
            get { return _ForceSearchButton; }
            set { _ForceSearchButton = value; }
        }

        /// <summary>
        /// Defaults to true, matching the automatic SortMode set in the constructor. Changing this
        /// flag does not change SortMode by itself.
        /// </summary>
        private bool bSortEnabled = true;

        public bool AutomaticSort
        {
            get { return bSortEnabled; }
            set { bSortEnabled = value; }
        }
        /// <summary>
        /// Indique si l'on peu voir une ligne vide (ideal pour les multi tables)
        /// </summary>
        public bool HasEmptyRow
        {
            get { return _HasEmptyRow; }
            set { _HasEmptyRow = value; }
        }
        /// <summary>
        /// Titre de la frm
        /// </summary>
        public string FormTitle
        {
            get { return _FormTitle; }
            set { _FormTitle = value; }
        }
        #endregion
        #region events

        /// <summary>
        /// Send when the value of the celle change
        /// </summary>
        public event EventHandler ValueChanged;
        /// <summary>
        /// Send when the cell is entered
        /// </summary>
        public event EventHandler Enter;
        /// <summary>
        /// Send when the control need to create a datarow
        /// </summary>
        public event CancelEventHandler CreateNewData;
        /// <summary>
        /// Send when the control need to create a datarow AUTO
        /// </summary>
        public event EventHandler ProfileAutoCreate;
        /// <summary>
        /// Send when the form needs to open and not openned
        /// </summary>
        public event DBSearchTextBox.FrmProductSelectEventHandler FrmProductSelectBeforeOpen;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur
        /// </summary>
        public DbSearchTextBoxColumn() : base()
        {
            // The template must be set before the grid creates cells, or new rows would get cells
            // of the wrong type. Setting it goes through the type check above.
            CellTemplate = new DbSearchTextBoxCell();
            // Automatic sort is on by default. Sorting goes through the formatted-value rules
            // below when an SPTable is set.
            SortMode = DataGridViewColumnSortMode.Automatic;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="tableName">Nom de la table</param>
        /// <param name="champCle">nom du champ clé</param>
        /// <param name="champAffiche">nom du champ à afficher</param>
        public DbSearchTextBoxColumn(string tableName, string champCle, string champAffiche) : this()
        {
            _Table = tableName;
            _ChampCle = champCle;
            _ChampAffiche = champAffiche;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="tableName">nom de la table</param>
        /// <param name="champCle">nom du champ clé</param>
        /// <param name="champAffiche">nom du champ à afficher</param>
        /// <param name="queryMode">Indique si on execute une requête ou si on lit une table</param>
        /// <param name="query">Requete à executer sous forme de chaîne</param>
        public DbSearchTextBoxColumn(string tableName, string champCle, string champAffiche, bool queryMode, string query) : this(tableName, champCle, champAffiche)
        {
            // The query text is stored as given and is not checked here. It only takes effect
            // together with queryMode.
            _ModeRequete = queryMode;
            _Requete = query;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="tableName">nom de la table</param>
        /// <param name="champCle">nom du champ clé</param>
        /// <param name="champAffiche">nom du champ à afficher</param>
        /// <param name="queryMode">Indique si on execute une requête ou si on lit une table</param>
        /// <param name="dc">Requete à executer sous forme d'objet DbCommand</param>
        public DbSearchTextBoxColumn(string tableName, string champCle, string champAffiche, bool queryMode, DbCommand dc) : this(tableName, champCle, champAffiche)
        {
            // This overload leaves Requete empty, so the DbCommand becomes the only source for the
            // query.
            _ModeRequete = queryMode;
            _Command = dc;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="tableName">nom de la table</param>
        /// <param name="champCle">nom du champ clé</param>
        /// <param name="champAffiche">nom du champ à afficher</param>
        /// <param name="queryMode">Indique si on execute une requête ou si on lit une table</param>
        /// <param name="query">Requete à executer</param>
        /// <param name="autoCreation">Insérer automatiquement un enregistrement mode Legacy</param>
        public DbSearchTextBoxColumn(string tableName, string champCle, string champAffiche, bool queryMode, string query, bool autoCreation) : this(tableName, champCle, champAffiche, queryMode, query)
        {
            // Chains through the string-query overload, so this sets the table, fields, mode and
            // query first, then the legacy auto-creation flag.
            _bAutoCreation = autoCreation;
        }

        #endregion

        #region events

        /// <summary>
        /// Send when the value in the grid changed
        /// </summary>
        /// <param name="e"></param>
        internal void OnValueChanged(EventArgs e)
        {
            // Each raise method reads the event once, checks it for null, then invokes it, so a
            // column with no subscribers raises nothing. Enter and ValueChanged report the column
            // as sender.
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }

        internal void OnEnter(EventArgs e)
        {
            if (Enter != null)
            {
                Enter(this, e);
            }
        }

        /// <summary>
        /// The caller's sender is passed through rather than the column, so handlers see the
        /// control that asked. Setting Cancel on e reaches back to that caller.
        /// </summary>
        internal void OnCreateNewData(object sender, CancelEventArgs e)
        {
            if (CreateNewData != null)
            {
                CreateNewData(sender, e);
            }
        }

        /// <summary>
        /// Raised for legacy auto-creation. It carries no cancel flag, unlike CreateNewData.
        /// </summary>
        internal void OnProfileAutoCreate(object sender, EventArgs e)
        {
            if (ProfileAutoCreate != null)
            {
                ProfileAutoCreate(sender, e);
            }
        }

        /// <summary>
        /// Handlers receive the caller's event args before the selection form opens, so they can
        /// act on it first.
        /// </summary>
        internal void OnFrmProductSelectBeforeOpen(object sender, FrmProductSelectBeforeOpenEventArgs e)
        {
            if (FrmProductSelectBeforeOpen != null)
            {
                FrmProductSelectBeforeOpen(sender, e);
            }
        }
        #endregion

        /// <summary>
        /// Sorting uses the displayed text only while an SPTable is set; without one the grid sorts
        /// on the raw stored key.
        /// </summary>
        bool IFormattedValueSortingColumn.UseFormattedValue
        {
            get { return SPTable != null; }
        }

        /// <summary>
        /// Turns a stored key into the text the user sees, for sorting. Null or DBNull gives an
        /// empty string. With an SPTable, a key that parses as an int and is found in the table
        /// gives the trimmed ChampAffiche value. Any other key gives its own ToString, so an
        /// unknown key still sorts by its raw text.
        /// </summary>
        string IFormattedValueSortingColumn.GetFormattedValue(object value)
        {
            string s = string.Empty;
            // Null and DBNull are filtered here, so the two inner null checks below never change
            // the result.
            if (!CompareFunctions.NullOrDbNull(value))
            {
                if (SPTable != null)
                {
                    if (value is DBNull)
                    {
                        s = string.Empty;
                    }
                    else if (value == null)
                    {
                        s = string.Empty;
                    }
                    else
                    {
                        int id;
                        // The parsed int is only a gate. Non-numeric keys skip the lookup and fall
                        // back to their raw text, but the Find below receives the original value,
                        // not id.
                        if (int.TryParse(value.ToString().Trim(), out id))
                        {
                            // Rows.Find needs a primary key on the table returned by GetTable, and
                            // the value must match that key column's type. For example, the string
                            // "12" only finds a row if the key column accepts it.
                            DataRow dr = SPTable.GetTable().Rows.Find(value);
                            if (dr != null)
                            {
                                // TrimEnd removes trailing padding, as from fixed-width char
                                // columns, so padded names sort and compare by their visible text.
                                s = dr[ChampAffiche].ToString().TrimEnd();
                            }
                            else
                            {
                                s = value.ToString();
                            }
                        }
                        else
                        {
                            s = value.ToString();
                        }
                    }
                }
                else
                {
                    s = value.ToString();
                }
            }
            return s;
        }

        /// <summary>
        /// Filters are offered only when both the key field and the display field are named, since
        /// the filters below work on these two fields. The "this != null" test is always true
        /// inside an instance method.
        /// </summary>
        bool SolveVanDataGridViewDataColumn.CanAddFilters()
        {
            return this != null && (!String.IsNullOrEmpty(ChampCle) && !String.IsNullOrEmpty(ChampAffiche));
        }

        /// <summary>
        /// A new array of fresh filter instances is built on each call, each bound to this column.
        /// Callers therefore never share filter state between calls.
        /// </summary>
        IFilter[] SolveVanDataGridViewDataColumn.GetFilters()
        {
            return new List<IFilter>()
            {
                new DbSearchTextBoxFilter.DataEqualFilter(this),
                new DbSearchTextBoxFilter.DataNotEqualFilter(this),
                new DbSearchTextBoxFilter.DataContientFilter(this),
                new DbSearchTextBoxFilter.DataEndByFilter(this),
                new DbSearchTextBoxFilter.DataNotStartByFilter(this),
                new DbSearchTextBoxFilter.DataStartByFilter(this),
                new DbSearchTextBoxFilter.DataNotEndByFilter(this),
            }.ToArray();
        }

    }
}
