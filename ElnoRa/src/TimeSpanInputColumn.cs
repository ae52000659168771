/*
 * Defines a grid column whose cells are TimeSpanInputCell instances. It holds the options for
 * those cells: the ValueType of the bound value (Seconds by default), whether seconds are
 * editable, whether the sign is shown, and a hidden flag named Lt1sShowEmpty. The constructor
 * installs a TimeSpanInputCell template and turns on automatic sorting. The options are only
 * stored here.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElnoRa
{
    [ToolboxItem(false), ComVisible(false)]
    public class TimeSpanInputColumn : DataGridViewColumn
    {

        /// <summary>
        /// Refers to this project's ElnoRa.ValueType, not System.ValueType; the default unit is
        /// Seconds.
        /// </summary>
        private ValueType cellValueType = ElnoRa.ValueType.Seconds;
        private bool editSecond;
        private bool showSign;

        /// <summary>
        /// Marked not browsable and hidden from serialization, so it can be set only from code and
        /// not in the designer.
        /// </summary>
        private bool lt1sShowEmpty;


        /// <summary>
        /// Permet de modifier la propriété isEdit de la cellule.
        /// </summary>
        [Browsable(true), Description("Active l'édition des secondes."), Category("SelbeRel")]
        public bool EditSecond
        {
            get { return editSecond; }
            set
            {
                // The equality check makes assigning the same value a no-op.
                if (editSecond != value)
                {
                    editSecond = value;
                }
            }
        }

        /// <summary>
        /// Permet de determiner le type de retour
        /// </summary>
        [Browsable(true), Description("Type de la valeur Binder sur le paramètre Value."), Category("SelbeRel")]
        public ValueType CellValueType
        {
            get { return cellValueType; }
            set
            {
                if (cellValueType != value)
                {
                    cellValueType = value;
                }
            }
        }

        /// <summary>
        /// Permet d'afficher le signe du temps
        /// </summary>
        [Browsable(true), Description("Indique si le signe du temps est affiché. Par défaut, non."), Category("SelbeRel")]
        public bool ShowSign
        {
            get { return showSign; }
            set { showSign = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Lt1sShowEmpty
        {
            get { return lt1sShowEmpty; }
            set { lt1sShowEmpty = value; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public TimeSpanInputColumn()
        {
            // Assigning through the overridden CellTemplate setter runs its type check on this new
            // cell.
            TimeSpanInputCell cell = new TimeSpanInputCell();
            this.CellTemplate = cell;
            // Automatic sorting lets a header click sort the grid by this column's values.
            this.SortMode = DataGridViewColumnSortMode.Automatic;
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template passes; otherwise TimeSpanInputCell must be assignable to the
                // template's runtime type, or InvalidCastException is thrown and the template
                // stays unchanged.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(TimeSpanInputCell)))
                    throw new System.InvalidCastException(cp.eab(1976));

                base.CellTemplate = value;
            }
        }
    }
}
