using System;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.ChamferEditor
{
    /// <summary>
    /// Colonne de grille utilisant l'éditeur de chanfrein.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ChamferEditorColumn : DataGridViewColumn
    {
        /// <summary>
        /// Obtient ou définie le template de la cellule de l'editeur
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template is passed through; any other template must be a
                // ChamferEditorCell, otherwise an InvalidCastException with a resource key as its
                // message is thrown.
                if (value != null)
                {
                    if (!typeof(ChamferEditorCell).IsAssignableFrom(value.GetType()))
                    {
                        throw new InvalidCastException("Error_CellTemplate_MustBe_ChamferEditorCell");
                    }
                }
                base.CellTemplate = value;
            }
        }
        /// <summary>
        /// Constructeur.
        /// </summary>
        public ChamferEditorColumn()
            : base(new ChamferEditorCell())
        {
            // Automatic sorting compares the cell values, so the bound chamfer type decides the
            // order.
            SortMode = DataGridViewColumnSortMode.Automatic;
        }
    }
}
