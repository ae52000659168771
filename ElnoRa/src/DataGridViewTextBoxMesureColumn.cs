/*
 * Defines a grid column whose cell template is a DataGridViewTextBoxMesureCell and which keeps
 * four display settings: decimal count, decimal separator, unit and measurement type. Each setting
 * is stored in a field and copied onto the template whenever it is set, so cells cloned from the
 * template afterwards carry it. The CellTemplate override rejects any other cell type, which is
 * what lets every setter cast the template without a type check.
 */
using System;
using ValvoNia.Base.Enums;
using System.Windows.Forms;

namespace ElnoRa
{
    public class DataGridViewTextBoxMesureColumn : DataGridViewColumn
    {
        private int _Nb_Decimale = 2;
        public int SP_Nb_Decimale
        {
            get { return _Nb_Decimale; }
            set
            {
                // Values above 10 are dropped without error and the previous count stays; for
                // example, setting 12 on a new column keeps 2. Zero and negative values pass this
                // check.
                if (value <= 10) {
                    _Nb_Decimale = value;
                    // A null template is allowed, and then only the field keeps the value.
                    if (this.CellTemplate != null) {
                        ((DataGridViewTextBoxMesureCell)this.CellTemplate).SP_Nb_Decimale = _Nb_Decimale;
                    }
                }
            }
        }


        private DecimalSeparator _separation_decimale;
        public DecimalSeparator SP_separation_decimale
        {
            get { return _separation_decimale; }
            set
            {
                _separation_decimale = value;
                if (this.CellTemplate != null) {
                    ((DataGridViewTextBoxMesureCell)this.CellTemplate).SP_separation_decimale = _separation_decimale;
                }
            }
        }


        private Unite _Unite;
        public Unite SP_Unite
        {
            get { return _Unite; }
            set
            {
                _Unite = value;
                if (this.CellTemplate != null) {
                    ((DataGridViewTextBoxMesureCell)this.CellTemplate).SP_Unite = _Unite;
                }
            }
        }


        private MeasurementType _Type;

        public MeasurementType SP_Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                if (this.CellTemplate != null) {
                    ((DataGridViewTextBoxMesureCell)this.CellTemplate).SP_Type = _Type;
                }
            }
        }

        public DataGridViewTextBoxMesureColumn()
        {
            // The template is seeded from the column's field defaults, which are 2 decimals and
            // the default value of each enum.
            DataGridViewTextBoxMesureCell dgvcfTexBox = new DataGridViewTextBoxMesureCell();
            dgvcfTexBox.SP_separation_decimale = SP_separation_decimale;
            this.CellTemplate = dgvcfTexBox;
            dgvcfTexBox.SP_Nb_Decimale = SP_Nb_Decimale;
            dgvcfTexBox.SP_Type = SP_Type;
            // Sorting is switched to automatic when the column is built.
            this.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvcfTexBox.SP_Unite = SP_Unite;

        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // On s'assure de ne pas affecter autre chose que Cellule texte
                // On peut affecter null à la cellule template.
                if (value != null && !typeof(DataGridViewTextBoxMesureCell).IsAssignableFrom(value.GetType())) {
                    throw new InvalidCastException("Must be a DataGridViewTextBoxMaskedCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
