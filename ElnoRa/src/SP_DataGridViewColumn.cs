/*
 * Builds preconfigured WinForms DataGridView columns and returns them to the caller, who adds them
 * to a grid. Most factories create a column and then call SetColumn, which binds it to a data
 * property and sets its header: translated from the Traduction description of the table/column
 * pair, or from the column name alone when no table is given. Overloads chain into one another,
 * each adding a single setting such as width, read-only state, visibility or units on top of the
 * simpler overload. Image and node columns go through SetColumnNotTableDatabase instead, which
 * leaves them read-only with an empty header. Combo box factories bind the column to a data
 * source, a list built from an enum, or an object prepared by reflection.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa.NormeLinGridView.Filters.TextBoxFilter;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.Editors;
// The name another version gives DotNetBar's date-time column.
using DateTimeInputColumn = DevComponents.DotNetBar.Controls.DataGridViewDateTimeInputColumn;

namespace ElnoRa
{
    public static partial class SP_DataGridViewColumn
    {
        /// <summary>
        /// Récupère dans la table Traduction la description d'une colonne selon son nom
        /// </summary>
        /// <param name="Column"></param>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        public static void SetColumn(DataGridViewColumn Column, String sNomColonne, String sNomTable, Int32 context = 0)
        {
            if (sNomColonne.Contains(".")) Column.DataPropertyName = ResourceDataGridView._2601;
            // A null or empty table name sends the column to the two-argument overload, so the
            // header is the translation of the column name itself rather than of a description
            // stored for the table and column.
            if (sNomTable != string.Empty && sNomTable != null)
            {
                Column.DataPropertyName = sNomColonne;
                // The context argument is forwarded only to the description lookup. The lookup
                // result is passed through TradWord, so the header shown is the translated form of
                // that description.
                Column.HeaderText = Traduction.TradWord(SP_Traduction.GetDescriptionForTableColonne(sNomTable, sNomColonne, context));
                Column.Name = sNomColonne;
            }
            else
            {
                SP_DataGridViewColumn.SetColumn(Column, sNomColonne);
            }
        }

        /// <summary>
        /// Récupère dans la table Traduction la description d'une colonne selon son nom
        /// </summary>
        /// <param name="Column"></param>
        /// <param name="sNomColonne"></param>
        public static void SetColumn(DataGridViewColumn Column, String sNomColonne)
        {
            // DataPropertyName and Name both take the raw column name, so the column can be found
            // in the grid's Columns collection by the same string it binds to.
            Column.DataPropertyName = sNomColonne;
            Column.HeaderText = Traduction.TradWord(sNomColonne);
            Column.Name = sNomColonne;
        }

        /// <summary>
        /// Application du paramètre DataPropertyName plutôt que le bindé SetColumnNotTableDatabase
        /// </summary>
        /// <param name="column"></param>
        /// <param name="sNomColonne"></param>
        public static void SetColumnNotTableDatabase(DataGridViewColumn column, string sNomColonne)
        {
            // Used for columns not backed by a database field. The header is emptied and editing
            // is disabled whatever the column type.
            column.DataPropertyName = sNomColonne;
            column.ReadOnly = true;
            column.HeaderText = string.Empty;
            column.Name = sNomColonne;

            // Only column types implementing IFixedWidthColumn get a forced width. Every other
            // type keeps its own width and stays resizable.
            if (column is IFixedWidthColumn)
            {
                // The width the column declares is passed through GetX on the default DpiManager,
                // and the result becomes the grid width. Resizing is then locked so the user
                // cannot change it.
                column.Width = DpiManager.GetDefault().GetX(((IFixedWidthColumn)column).Width);
                column.Resizable = DataGridViewTriState.False;
            }
        }
        /// <summary>
        /// Ajoute une Colonne de Type IntegerInputColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <returns></returns>
        public static IntegerInputColumn AddIntegerInputColumn(String sNomColonne, String sNomTable, bool frozen = false)
        {
            // MinValue 0 keeps the editor from accepting negative numbers, and ShowUpDown adds
            // spin buttons. Header and binding come from SetColumn afterwards, so they are not set
            // in the initializer.
            IntegerInputColumn col = new IntegerInputColumn { MinValue = 0, ShowUpDown = true, Frozen = frozen };
            SetColumn(col, sNomColonne, sNomTable);

            return col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type NullableIntegerInputColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <returns></returns>
        public static NullableIntegerInputColumn AddNullableIntegerInputColumn(String sNomColonne, String sNomTable, bool frozen = false)
        {
            // Same settings as the integer column above, on the nullable type, so a cell may also
            // hold no value.
            var col = new NullableIntegerInputColumn { MinValue = 0, ShowUpDown = true, Frozen = frozen };
            SetColumn(col, sNomColonne, sNomTable);

            return col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type DataGridViewTextBoxColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <returns></returns>
        public static DataGridViewTextBoxColumn AddTextBoxColumn(String sNomColonne, String sNomTable)
        {
            DataGridViewTextBoxColumn Col = new DataGridViewTextBoxColumn();
            SetColumn(Col, sNomColonne, sNomTable);
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type DataGridViewTextBoxColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <param name="iWidth"></param>
        /// <returns></returns>
        public static DataGridViewTextBoxColumn AddTextBoxColumn(String sNomColonne, String sNomTable, Int32 iWidth)
        {
            // Width is assigned after SetColumn as a raw value. Unlike SetColumnNotTableDatabase,
            // it is not passed through DpiManager.
            DataGridViewTextBoxColumn Col = AddTextBoxColumn(sNomColonne, sNomTable);
            Col.Width = iWidth;
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type DataGridViewTextBoxColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <param name="bReadOnly"></param>
        /// <returns></returns>
        public static DataGridViewTextBoxColumn AddTextBoxColumn(String sNomColonne, String sNomTable, Boolean bReadOnly)
        {
            DataGridViewTextBoxColumn Col = AddTextBoxColumn(sNomColonne, sNomTable);
            Col.ReadOnly = bReadOnly;
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type DataGridViewTextBoxColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <param name="bReadOnly"></param>
        /// <param name="sLibHeader"></param>
        /// <returns></returns>
        public static DataGridViewTextBoxColumn AddTextBoxColumn(String sNomColonne, String sNomTable, Boolean bReadOnly, String sLibHeader)
        {
            // The given header replaces the translated one that SetColumn produced, so sLibHeader
            // is shown exactly as passed.
            DataGridViewTextBoxColumn Col = AddTextBoxColumn(sNomColonne, sNomTable, bReadOnly);
            Col.HeaderText = sLibHeader;
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type DataGridViewTextBoxColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <param name="bReadOnly"></param>
        /// <param name="sLibHeader"></param>
        /// <param name="iWidth"></param>
        /// <returns></returns>
        public static DataGridViewTextBoxColumn AddTextBoxColumn(String sNomColonne, String sNomTable, Boolean bReadOnly, String sLibHeader, Int32 iWidth)
        {
            // Chains through the header overload, so the column gets SetColumn, then read-only,
            // then the literal header, then the width, in that order.
            DataGridViewTextBoxColumn Col = AddTextBoxColumn(sNomColonne, sNomTable, bReadOnly, sLibHeader);
            Col.Width = iWidth;
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type DataGridViewTextBoxColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <param name="iWidth"></param>
        /// <param name="bReadOnly"></param>
        /// <returns></returns>
        public static DataGridViewTextBoxColumn AddTextBoxColumn(String sNomColonne, String sNomTable, Boolean bReadOnly, Int32 iWidth)
        {
            DataGridViewTextBoxColumn Col = AddTextBoxColumn(sNomColonne, sNomTable, bReadOnly);
            Col.Width = iWidth;
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type DataGridViewTextBoxColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <param name="bReadOnly"></param>
        /// <param name="bVisible"></param>
        /// <returns></returns>
        public static DataGridViewTextBoxColumn AddTextBoxColumn(String sNomColonne, String sNomTable, Boolean bReadOnly, Boolean bVisible, bool frozen = false)
        {
            // frozen defaults to false. Setting it to true also freezes every column displayed to
            // its left, as DataGridView does for frozen columns.
            DataGridViewTextBoxColumn Col = AddTextBoxColumn(sNomColonne, sNomTable, bReadOnly);
            Col.Visible = bVisible;
            Col.Frozen = frozen;
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type DataGridViewTextBoxColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <param name="bReadOnly"></param>
        /// <param name="bVisible"></param>
        /// <param name="iMaxInput"></param>
        /// <returns></returns>
        public static DataGridViewTextBoxColumn AddTextBoxColumn(String sNomColonne, String sNomTable, Boolean bReadOnly, Boolean bVisible, Int32 iMaxInput)
        {
            DataGridViewTextBoxColumn Col = AddTextBoxColumn(sNomColonne, sNomTable, bReadOnly);
            Col.Visible = bVisible;
            // MaxInputLength limits how many characters the user can type in a cell. It does not
            // cut longer values already in the bound data.
            Col.MaxInputLength = iMaxInput;
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type SP_TextBoxDataGridViewColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <returns></returns>
        public static SP_TextBoxDataGridViewColumn AddSPTextBoxColumn(String sNomColonne, String sNomTable)
        {
            SP_TextBoxDataGridViewColumn Col = new SP_TextBoxDataGridViewColumn();
            SetColumn(Col, sNomColonne, sNomTable);
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type SP_TextBoxDataGridViewColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <param name="bReadOnly"></param>
        /// <returns></returns>
        public static SP_TextBoxDataGridViewColumn AddSPTextBoxColumn(String sNomColonne, String sNomTable, Boolean bReadOnly)
        {
            // Each SP text box overload builds on the previous one: SetColumn first, then
            // read-only, then the header in the next overload.
            SP_TextBoxDataGridViewColumn Col = AddSPTextBoxColumn(sNomColonne, sNomTable);
            Col.ReadOnly = bReadOnly;
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type SP_TextBoxDataGridViewColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <param name="bReadOnly"></param>
        /// <returns></returns>
        public static SP_TextBoxDataGridViewColumn AddSPTextBoxColumn(String sNomColonne, String sNomTable, Boolean bReadOnly, String sLibHeader)
        {
            SP_TextBoxDataGridViewColumn Col = AddSPTextBoxColumn(sNomColonne, sNomTable, bReadOnly);
            Col.HeaderText = sLibHeader;
            return Col;
        }

        public static SPTextBoxMesureColumn AddTextBoxMesureColumn(String sNomColonne, String sNomTable)
        {
            SPTextBoxMesureColumn Col = new SPTextBoxMesureColumn();
            SetColumn(Col, sNomColonne, sNomTable);
            return Col;
        }

        public static SPTextBoxMesureColumn AddTextBoxMesureColumn(String sNomColonne, String sNomTable, String sPropertyUnit)
        {
            // DataPropertyUniteName is given the name of a second property, while the value itself
            // still binds through DataPropertyName.
            SPTextBoxMesureColumn Col = AddTextBoxMesureColumn(sNomColonne, sNomTable);
            Col.DataPropertyUniteName = sPropertyUnit;
            return Col;
        }


        public static SPTextBoxMesureColumn AddTextBoxMesureColumn(String sNomColonne, String sNomTable, String sPropertyUnit, Boolean bVideSiZero)
        {
            SPTextBoxMesureColumn Col = AddTextBoxMesureColumn(sNomColonne, sNomTable, sPropertyUnit);
            // The bVideSiZero flag is copied to VideSiZero after the unit property name has been
            // set by the overload above.
            Col.VideSiZero = bVideSiZero;
            return Col;
        }

        public static SPTextBoxMesureColumn AddTextBoxMesureColumn(String sNomColonne, String sNomTable, String sPropertyUnit, MeasurementType TypeMesure, Boolean bAffichageUnite)
        {
            SPTextBoxMesureColumn Col = AddTextBoxMesureColumn(sNomColonne, sNomTable, sPropertyUnit);
            Col.Type = TypeMesure;
            Col.AffichageUnite = bAffichageUnite;
            return Col;
        }

        /// <summary>
        /// There is no table argument, so the header is the translation of the column name alone,
        /// through the two-argument SetColumn.
        /// </summary>
        public static SPTextBoxMesureColumn AddTextBoxMesureColumn(String sNomColonne, String sPropertyUnit, MeasurementType TypeMesure, Boolean bAffichageUnite)
        {
            SPTextBoxMesureColumn Col = new SPTextBoxMesureColumn();
            SetColumn(Col, sNomColonne);
            Col.Type = TypeMesure;
            Col.AffichageUnite = bAffichageUnite;
            return Col;
        }

        /// <summary>
        /// Takes a fixed Unite value instead of a unit property name. The header again comes from
        /// translating the column name.
        /// </summary>
        public static SPTextBoxMesureColumn AddTextBoxMesureColumn(string sNomColonne, Unite unite, MeasurementType TypeMesure, bool bAffichageUnite)
        {
            SPTextBoxMesureColumn Col = new SPTextBoxMesureColumn();
            SetColumn(Col, sNomColonne);
            Col.Unite = unite;
            Col.Type = TypeMesure;
            Col.AffichageUnite = bAffichageUnite;
            return Col;
        }

        public static SPTextBoxMesureColumn AddTextBoxMesureColumn(string sNomColonne, string headerText, Unite unite, ValvoNia.Base.Enums.MeasurementType TypeMesure, bool bAffichageUnite)
        {
            // SetColumn is not called, so the header text is used untranslated and no Traduction
            // lookup happens.
            return new SPTextBoxMesureColumn
            {
                DataPropertyName = sNomColonne,
                HeaderText = headerText,
                Name = sNomColonne,
                Unite = unite,
                Type = TypeMesure,
                AffichageUnite = bAffichageUnite
            };
        }

        public static SPTextBoxMesureColumn AddTextBoxMesureColumn(String sNomColonne, String sNomTable, string headerText, Unite unite, ValvoNia.Base.Enums.MeasurementType TypeMesure, bool bAffichageUnite)
        {
            // SetColumn sets the header from the table description first, and the headerText
            // argument then replaces it.
            SPTextBoxMesureColumn Col = AddTextBoxMesureColumn(sNomColonne, sNomTable);
            Col.HeaderText = headerText;
            Col.Name = sNomColonne;
            Col.Unite = unite;
            Col.Type = TypeMesure;
            Col.AffichageUnite = bAffichageUnite;
            return Col;
        }

        public static SpMeasureInputColumn AddSpMeasureInputColumn(string columnName, string headerText, Unite unit, MeasurementType measureType, bool displayUnit)
        {
            // This is the only factory here that builds an SpMeasureInputColumn. Width 70 is just
            // a starting value: with AllCells the grid resizes the column to fit its header and
            // every cell.
            return new SpMeasureInputColumn
            {
                DataPropertyName = columnName,
                HeaderText = headerText,
                Name = columnName,
                Unit = unit,
                MeasureType = measureType,
                DisplayUnit = displayUnit,
                Width = 70,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells
            };
        }

        /// <summary>
        /// Unlike the other factories, frozen defaults to true here. A caller that does not pass
        /// false freezes this column and every column displayed before it.
        /// </summary>
        public static SPTextBoxMesureColumn AddTextBoxMesureColumn(string nomColonne, string nomTable, Unite unite, MeasurementType typeMesure, bool affichageUnite, bool emptyIfZero, bool readOnly = false, bool frozen = true)
        {
            SPTextBoxMesureColumn Col = AddTextBoxMesureColumn(nomColonne, nomTable);
            Col.Unite = unite;
            Col.Type = typeMesure;
            Col.AffichageUnite = affichageUnite;
            Col.VideSiZero = emptyIfZero;
            Col.Frozen = frozen;
            Col.ReadOnly = readOnly;
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type SPTextBoxMesureColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <param name="bReadOnly"></param>
        /// <returns></returns>
        public static SPTextBoxMesureColumn AddTextBoxMesureColumn(String sNomColonne, String sNomTable, Boolean bReadOnly)
        {
            // Builds its own column instead of chaining. Only SetColumn and ReadOnly are applied,
            // with no unit or measurement type.
            SPTextBoxMesureColumn Col = new SPTextBoxMesureColumn();
            SetColumn(Col, sNomColonne, sNomTable);
            Col.ReadOnly = bReadOnly;
            return Col;
        }

        /// <summary>
        /// Ajoute une colonne SPProfileCategoryColumn à partir du nom de colonne utilisée
        /// dans la base de données et du nom de la table pour récupérer le header
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <returns></returns>
        public static SPProfileCategoryColumn AddProfileCategoryColumn(String sNomColonne, String sNomTable)
        {
            // The profile category column gets only the standard binding and translated header
            // from SetColumn.
            SPProfileCategoryColumn Col = new SPProfileCategoryColumn();
            SetColumn(Col, sNomColonne, sNomTable);
            return Col;
        }

        /// <summary>
        /// Add NodeColumn
        /// </summary>
        /// <returns></returns>
        public static NodeColumn AddNodeColumn()
        {
            NodeColumn col = new NodeColumn();
            // The node column binds to a fixed resource name, so callers pass no column name. It
            // is read-only with an empty header through SetColumnNotTableDatabase.
            SetColumnNotTableDatabase(col, ResourceDataGridView._1105);
            return col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type SP_ImageColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public static SP_ImageColumn AddImageColumn(String sNomColonne, SP_ImageColumnType Type, bool Visible, String tooltipText)
        {
            // A null tooltip leaves the column's default tooltip. Any other value, including an
            // empty string, replaces it.
            SP_ImageColumn col = AddImageColumn(sNomColonne, Type, Visible, false, false);
            if (col != null && tooltipText != null) col.ToolTipText = tooltipText;
            return col;
        }

        public static SP_ImageColumn AddImageColumn(String sNomColonne, SP_ImageColumnType Type, bool Visible)
        {
            return AddImageColumn(sNomColonne, Type, Visible, false, false);
        }

        public static SP_ImageColumn AddImageColumn(String sNomColonne, SP_ImageColumnType Type, String headerToTrad, bool Visible, int defaultWidth = 100)
        {
            SP_ImageColumn col = AddImageColumn(sNomColonne, Type, Visible, false, false);
            // The header is translated from headerToTrad, even though SetColumnNotTableDatabase
            // emptied it in the call above.
            col.HeaderText = Traduction.TradWord(headerToTrad);
            // The width is applied only when the translated header is not blank, so an image
            // column with no visible header keeps its default width. For example, defaultWidth 100
            // gives GetX(100) only when the header has text.
            if (!String.IsNullOrWhiteSpace(col.HeaderText))
            {
                // SP_ImageColumn hides Width as read-only; the column's own width is set.
                ((DataGridViewColumn)col).Width = DpiManager.GetDefault().GetX(defaultWidth);
            }

            return col;
        }

        public static SP_ImageColumn AddImageColumn(String sNomColonne, SP_ImageColumnType Type, bool Visible, bool sortable, bool in32x32 = false)
        {
            // in32x32 goes to the constructor and is fixed when the column is created. It cannot
            // be changed by the later settings in this method.
            SP_ImageColumn col = new SP_ImageColumn(in32x32);
            SetColumnNotTableDatabase(col, sNomColonne);
            col.Visible = Visible;
            col.TypeColumn = Type;
            // Without sortable, SortMode keeps whatever value the SP_ImageColumn constructor gives
            // it. The method never turns sorting off explicitly.
            if (sortable)
                col.SortMode = DataGridViewColumnSortMode.Automatic;
            return col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type DoubleInputColumn
        /// </summary>
        /// <param name="sDataProperty"></param>
        /// <param name="sColumnHeader"></param>
        /// <param name="SortMode"></param>
        /// <returns></returns>
        public static DoubleInputColumn AddDoubleColumn(String sDataProperty, String sColumnHeader, DataGridViewColumnSortMode SortMode)
        {
            // Header text is used as passed, with no translation. The column allows two decimals
            // of input and shows no spin buttons.
            DoubleInputColumn Col = new DoubleInputColumn
            {
                DataPropertyName = sDataProperty,
                HeaderText = sColumnHeader,
                Name = sDataProperty,
                SortMode = SortMode,
                ShowUpDown = false,
                NbDecimalSaisie = 2
            };

            return Col;
        }
        /// <summary>
        /// Ajoute une Colonne de Type CollectionLookupColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <returns></returns>
        public static CollectionLookupColumn AddCollectionLookupColumn(String sNomColonne, String sNomTable, Object ds, String valPropName, String dispPropName)
        {
            CollectionLookupColumn Col = new CollectionLookupColumn();
            SetColumn(Col, sNomColonne, sNomTable);

            // These are assigned again after SetColumn, so DataPropertyName and Name hold
            // sNomColonne whichever branch SetColumn took.
            Col.DataPropertyName = sNomColonne;
            Col.Name = sNomColonne;
            Col.DataSource = ds;
            // LookupPropertyName names the data source property that matches the bound cell value.
            // DisplayPropertyName names the property shown to the user.
            Col.LookupPropertyName = valPropName;
            Col.DisplayPropertyName = dispPropName;
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type DataGridViewComboBoxColumn à partir des valeurs d'une énumération
        /// </summary>
        public static DataGridViewComboBoxColumn AddEnumComboBoxColumn<T>(string header, string propertyName, List<T> exclusion = null) where T : Enum
        {
            int enumValue;
            string trad;

            // The generic constraint still lets T be System.Enum itself. For that type IsEnum is
            // false, so this check throws rather than listing values.
            if (!typeof(T).IsEnum)
                throw new ArgumentException(ResourceDataGridView._2931);

            // Despite its name, this list collects the enum values that are kept, each as a pair
            // of numeric value and translated text.
            var exclusionList = new List<Tuple<int, string>>();
            foreach (var value in Enum.GetValues(typeof(T)).Cast<T>().ToList())
            {
                // Values found in the exclusion list are skipped. A null list keeps every value of
                // the enum.
                if (exclusion != null && exclusion.Contains(value)) continue;
                // The value goes through its name and back to get the underlying number.
                // Convert.ToInt32 throws OverflowException for an enum whose value does not fit in
                // an int, such as a large uint or long value.
                enumValue = Convert.ToInt32(Enum.Parse(typeof(T), value.ToString()) as System.Enum);
                // The key is looked up first and then translated, so each item shows the TradWord
                // result for that key.
                trad = Traduction.GetTradEnumKeyWord(value);
                exclusionList.Add(new Tuple<int, string>(enumValue, Traduction.TradWord(trad)));
            }

            // Item1 and Item2 are the Tuple property names, so the cell stores the int and shows
            // the text. For example, an enum with A = 0 and B = 5 and exclusion [A] yields one
            // item with value 5 and the translated text for B.
            return AddComboBoxColumn(header, exclusionList, "Item1", "Item2", propertyName);
        }
        /// <summary>
        /// Ajoute une Colonne de Type DataGridViewComboBoxColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <returns></returns>
        public static DataGridViewComboBoxColumn AddComboBoxColumn(String sNomColonne, String sNomTable, Object ds, String valPropName, String dispPropName, DataGridViewComboBoxDisplayStyle displayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton)
        {

            DataGridViewComboBoxColumn Col = new DataGridViewComboBoxColumn();
            SetColumn(Col, sNomColonne, sNomTable);

            // These are assigned again after SetColumn so that binding and Name stay the raw
            // column name. The header keeps the translated text.
            Col.DataPropertyName = sNomColonne;
            Col.Name = sNomColonne;
            Col.DataSource = ds;
            Col.ValueMember = valPropName;
            Col.DisplayMember = dispPropName;
            Col.DisplayStyle = displayStyle;
            return Col;
        }

        public static DataGridViewComboBoxColumn AddComboBoxColumn(string header, Object ds, String valPropName, String dispPropName, string propertyName)
        {
            // No Name is assigned, so the column keeps the default Name and can't be looked up by
            // name in the grid. The header is used untranslated.
            return new DataGridViewComboBoxColumn
            {
                HeaderText = header,
                DataPropertyName = propertyName,
                DataSource = ds,
                ValueMember = valPropName,
                DisplayMember = dispPropName

            };
        }

        /// <summary>
        /// Ajoute une Colonne de Type DataGridViewComboBoxColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <returns></returns>
        public static DataGridViewComboBoxColumn AddTradComboBoxColumn(String sNomColonne, String sNomTable, Object ds, DataGridViewComboBoxDisplayStyle comboBoxDisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton)
        {

            // Reflection looks up a public method by the resource name on the data source's
            // runtime type and calls it with no arguments if it exists. A null ds throws at
            // GetType. A method with that name that takes parameters makes Invoke throw.
            var method = ds.GetType().GetMethod(ResourceDataGridView._1022); 
            if (method != null) method.Invoke(ds, null);
            // Value and display member names also come from resource strings, so they must match
            // properties on the items of ds.
            return AddComboBoxColumn(sNomColonne, sNomTable, ds, ResourceDataGridView._1045, ResourceDataGridView._1057, comboBoxDisplayStyle);
        }

        /// <summary>
        /// Ajoute une Colonne de Type DataGridViewComboBoxColumn
        /// </summary>
        public static DataGridViewComboBoxColumn AddTradComboBoxColumn(string headertext, Object ds, string propertyName)
        {

            // Same preparation as the overload above, but with a different resource method name,
            // followed by literal Value and Description member names.
            var method = ds.GetType().GetMethod(ResourceDataGridView._2920);
            if (method != null) method.Invoke(ds, null);
            // This goes to the header-based combo overload, so there is no table lookup, no
            // translation of headertext and no Name.
            return AddComboBoxColumn(headertext, ds, "Value", "Description", propertyName);
        }

        /// <summary>
        /// Ajoute une Colonne de Type DateTimeColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <returns></returns>
        public static DateTimeColumn AddDateTimeColumn(String sNomColonne, String sNomTable)
        {
            DateTimeColumn Col = new DateTimeColumn();
            SetColumn(Col, sNomColonne, sNomTable);
            // Automatic sorting lets a header click sort by date. The fixed width of 120 is raw
            // and not scaled through DpiManager.
            Col.SortMode = DataGridViewColumnSortMode.Automatic;
            Col.Width = 120;
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type DateTimeColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <param name="readOnly"></param>
        /// <returns></returns>
        public static DateTimeColumn AddDateTimeColumn(String sNomColonne, String sNomTable, Boolean readOnly)
        {
            DateTimeColumn Col = AddDateTimeColumn(sNomColonne, sNomTable);
            Col.ReadOnly = readOnly;
            Col.Width = 120;
            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type DateTimeInputColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <returns></returns>
        public static DateTimeInputColumn AddDateTimeInputColumn(String sNomColonne, String sNomTable, Boolean withTime,
            bool clearButtonVisible = false, bool todayButtonVaisible = false, eDateTimeSelectorVisibility dateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector)
        {
            DateTimeInputColumn Col = new DateTimeInputColumn();
            // SetColumn runs before the editor settings, so binding and header are in place
            // whatever follows.
            SetColumn(Col, sNomColonne, sNomTable);
            Col.SortMode = DataGridViewColumnSortMode.Automatic;

            Col.DateTimeInput.DateTimeSelectorVisibility = dateTimeSelectorVisibility;

            Col.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            Col.MonthCalendar.DisplayMonth = new DateTime(2013, 01, 01);
            // AllowEmptyState lets a cell show and keep no date, so a null value in the bound data
            // does not have to be replaced.
            Col.AllowEmptyState = true;
            // Empty arrays leave no dates marked in the drop-down calendar. The same is done for
            // weekly, plain and annual marks below.
            Col.MonthCalendar.MonthlyMarkedDates = new DateTime[] { };
            // Weeks in the calendar start on Monday whatever Variables.Culture says.
            Col.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            Col.MonthCalendar.TodayButtonVisible = todayButtonVaisible;
            Col.MonthCalendar.ClearButtonVisible = clearButtonVisible;
            if (withTime)
            {
                // The format is built from Variables.Culture, not from the thread culture. For
                // fr-FR it would be dd/MM/yyyy HH:mm with time, and dd/MM/yyyy without.
                Col.CustomFormat = Variables.Culture.DateTimeFormat.ShortDatePattern + " " + Variables.Culture.DateTimeFormat.ShortTimePattern;
            }
            else
            {
                Col.CustomFormat = Variables.Culture.DateTimeFormat.ShortDatePattern;
            }
            Col.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            Col.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            // CustomFormat built above is used because Format is Custom.
            Col.Format = eDateTimePickerFormat.Custom;
            Col.InputHorizontalAlignment = eHorizontalAlignment.Left;
            Col.MonthCalendar.WeeklyMarkedDays = new DayOfWeek[] { };
            Col.ButtonDropDown.Visible = true;
            // A 1 by 1 dimension shows one month at a time in the drop-down.
            Col.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            Col.MonthCalendar.MarkedDates = new DateTime[] { };
            Col.MonthCalendar.AnnuallyMarkedDates = new DateTime[] { };

            return Col;
        }

        /// <summary>
        /// Ajoute une Colonne de Type DateTimeInputColumn
        /// </summary>
        /// <param name="sNomColonne"></param>
        /// <param name="sNomTable"></param>
        /// <param name="readOnly"></param>
        /// <returns></returns>
        public static DateTimeInputColumn AddDateTimeInputColumn(String sNomColonne, String sNomTable, Boolean withTime, Boolean readOnly)
        {
            // Uses the defaults of the full overload: no clear or today button, and only the date
            // selector visible.
            DateTimeInputColumn Col = AddDateTimeInputColumn(sNomColonne, sNomTable, withTime);
            Col.ReadOnly = readOnly;
            return Col;
        }

        public static DataGridViewCheckBoxColumn AddCheckBoxColumn(string columnName, string tableName, bool readOnly = false)
        {
            DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
            SetColumn(col, columnName, tableName);
            col.ReadOnly = readOnly;
            // Every check box column comes back frozen. In a DataGridView this also freezes all
            // columns displayed to its left, and no argument can turn it off.
            col.Frozen = true;
            return col;
        }
    }
}
