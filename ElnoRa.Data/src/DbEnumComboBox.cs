/*
 * Fills a drop-down list with the ENUM_ELEMENT rows of one ENUM_ID and exposes the id of the
 * chosen row as a nullable int for data binding. The list is loaded lazily: the first EnumValue
 * assignment calls FillFromEnum. That method queries the rows, optionally puts an undefined entry
 * with id -1 first, translates the texts when allowed, and binds Id and Text as the value and
 * display members. SortList replaces the bound list with a sorted copy. Property and selection
 * changes are reported through PropertyChanged so that bindings stay in step.
 */
using ValvoNia.Base;
using Traduction = ValvoNia.Base.Traduction;
using ValvoNia.UI;
using NormeLin;
using ZalneBex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
namespace ElnoRa.Data
{
    /// <summary>
    /// Permet de d'afficher dans une ComboBox les éléments de la table ENUM.
    /// </summary>
    [DefaultBindingProperty("EnumValue")]
    [Description("Permet de d'afficher dans une ComboBox les éléments de la table ENUM.")]
    public class DbEnumComboBox : SpComboBox, INotifyPropertyChanged
    {
        /// <summary>
        /// Element contenu par le DbEnumComboBox
        /// </summary>
        private class EnumVal
        {
            private int id = -1;
            private string text;

            public EnumVal(int id, string text)
            {
                this.id = id;
                this.text = text;
            }

            /// <summary>
            /// FillFromEnum binds to these two properties by name through ValueMember and
            /// DisplayMember, so renaming either one breaks the display and the value lookup.
            /// </summary>
            public int Id { get { return id; } }

            public string Text { get { return text; } }
        }

        /// <summary>
        /// Set only after a load succeeds, and the EnumValue setter loads only while it is false.
        /// The query therefore runs once per control, and a later EnumId change does not reload the
        /// list.
        /// </summary>
        private bool _needEnumDataSource = false;
        /// <summary>
        /// Stays -1 until EnumId is assigned, and the query uses whatever value it holds at load
        /// time.
        /// </summary>
        private int _enumId = -1;
        private bool _allowTranslateElements = true;
        private bool _addUndefined = false;
        private SortListValues _sortList;

        public DbEnumComboBox()
            : base()
        {
        }

        /// <summary>
        /// In design mode nothing is queried. DropDownList style limits the user to the loaded
        /// entries.
        /// </summary>
        private void FillFromEnum()
        {
            if (!DesignMode)
            {
                DbCommand cmd = null;
                DbDataReader rd = null;

                this.DropDownStyle = ComboBoxStyle.DropDownList;
                if (!DesignMode)
                {
                    try
                    {
                        cmd = ConnexionManager.Default.GetCommand("SELECT * from ENUM_ELEMENT WHERE ENUM_ID =" + _enumId);
                        rd = ConnexionManager.Default.GetReader(cmd);
                        List<EnumVal> EnumValues = new List<EnumVal>();
                        // The undefined entry goes in before the rows. A Value sort keeps it ahead
                        // of any row with a non-negative id, but a Text sort places it by its
                        // translated text.
                        if (AddUndefined == true)
                        {
                            EnumVal undefinedEnumVal = new EnumVal(-1, Traduction.TradWord("(Indéfini)"));
                            EnumValues.Add(undefinedEnumVal);
                        }
                        string text = "";
                        while (rd.Read())
                        {
                            // The text is trimmed before translation, so the translation lookup
                            // gets the word without the padding stored in the column.
                            text = AllowTranslateElements ? Traduction.TradWord(rd["en_text"].ToString().Trim()) : rd["en_text"].ToString().Trim();
                            EnumVal en = new EnumVal(Convert.ToInt32(rd["en_id"]), text);
                            EnumValues.Add(en);
                        }
                        // The list is assigned and sorted before ValueMember and DisplayMember are
                        // set, so both apply to the final list.
                        this.DataSource = EnumValues;
                        if (SortList != SortListValues.None)
                           EnumSortList();
                        this.ValueMember = "Id";
                        this.DisplayMember = "Text";
                        // If the query throws, the finally block still closes the reader, the
                        // exception propagates and this flag stays false, so the next EnumValue
                        // assignment tries the load again.
                        _needEnumDataSource = true;
                    }
                    finally
                    {
                        // If GetCommand throws, rd is still null here and is skipped.
                        if (rd != null)
                        {
                            rd.Close();
                            rd.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts only when the data source is a List of EnumVal, which is the case after
        /// FillFromEnum. Otherwise it does nothing, and the SortList value is applied at load time.
        /// For example, with ids 3, 1 and 2, a Value sort gives 1, 2, 3. OrderBy is stable, so
        /// equal texts keep the database order.
        /// </summary>
        private void EnumSortList()
        {
            List<EnumVal> enumValue = this.DataSource as List<EnumVal>;
            if (enumValue != null)
            {
                if (SortList == SortListValues.Value)
                {
                    this.DataSource = enumValue.OrderBy(m => m.Id).ToList();
                }

                if (SortList == SortListValues.Text)
                {
                    this.DataSource = enumValue.OrderBy(m => m.Text).ToList();
                }
            }
        }

        [Category("Fabrikam Works")]
        [Browsable(true)]
        [Description("Enum trié")]
        [DefaultValue(SortListValues.None)]
        public SortListValues SortList
        {
            get
            {
                return _sortList;
            }
            set
            {
                if (_sortList != value)
                {
                    this._sortList = value;

                    EnumSortList();
                }
            }
        }

        [Category("Fabrikam Works")]
        [Browsable(true)]
        [Description("Id de l'enum (ID de la table ENUM).")]
        public int EnumId
        {
            get
            {
                return _enumId;
            }
            set
            {
                if (_enumId != value)
                {
                    _enumId = value;
                    OnPropertyChanged("EnumId");
                }
            }
        }

        [Category("Fabrikam Works")]
        [Browsable(true)]
        [Description("Valeur sélectionnée.")]
        public int? EnumValue
        {
            // With the undefined entry, picking it or having nothing selected returns null.
            // Without it, having no selection or no items returns -1, and otherwise the selected
            // row's id is returned.
            get
            {
                if (Items.Count > 0)
                {
                    if (SelectedItem != null)
                    {
                        if (AddUndefined == true)
                        {
                            if (((EnumVal)SelectedItem).Id == -1)
                            {
                                return null;
                            }
                        }
                            return ((EnumVal)SelectedItem).Id;
                    }
                }
                if (AddUndefined == true)
                {
                    return null;
                }
                else
                {
                    return -1;
                }

            }
            set
            {
                if (!_needEnumDataSource)
                {
                    FillFromEnum();
                }
                // Null is mapped to -1, which matches the undefined entry whenever AddUndefined
                // put it in the list.
                this.SelectedValue = value.HasValue ? value : -1;
                OnPropertyChanged("EnumValue");
            }
        }

        [Category("Fabrikam Works")]
        [Browsable(true)]
        [Description("Autoriser la traduction des valeurs de la liste (Oui par défaut)")]
        public bool AllowTranslateElements
        {
            get
            {
                return _allowTranslateElements;
            }
            set
            {
                if (_allowTranslateElements != value)
                {
                    _allowTranslateElements = value;
                    OnPropertyChanged("AllowTranslateElements");
                }
            }
        }

        [Category("Fabrikam Works")]
        [Browsable(true)]
        [Description("Ajoute un élément '(Indéfini)' dans la liste (Non autorisé par défaut)")]
        public bool AddUndefined
        {
            get
            {
                return _addUndefined;
            }
            set
            {
                if (_addUndefined != value)
                {
                    _addUndefined = value;
                    OnPropertyChanged("AddUndefined");
                }
            }
        }

        /// <summary>
        /// Both names are raised so that bindings on EnumValue update when the user picks an item,
        /// not only when the code sets the value.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            OnPropertyChanged("SelectedIndex");
            OnPropertyChanged("EnumValue");
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
