using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ElnoRa
{
    /// <summary>
    /// Représente un fournisseur de « SuperTooltip » pour une cellule d'une « DataGridView ».
    /// </summary>
    [Description("Permet de placer correctement un « SuperToolTip » sur une cellule d'une DataGridView.")]
    public class CellSuperTooltipProvider : Component, ISuperTooltipInfoProvider
    {
        /// <summary>
        /// Set by the constructor to a non-null ICellSupperToolTip cell, but the public setter
        /// accepts any cell or null without checking.
        /// </summary>
        private DataGridViewCell dataGridViewCell;
        #region ISuperTooltipInfoProvider Membres

        /// <summary>
        /// Se produit lorsque le SuperTooltip souhaite apparaître.
        /// </summary>
        public event EventHandler DisplayTooltip;

        /// <summary>
        /// Se produit lorsque le SuperTooltip souhaite disparaître.
        /// </summary>
        public event EventHandler HideTooltip;

        /// <summary>
        /// Obtient ou définit la cellule d'une « DataGridView » à laquelle le SuperTooltip est associé.
        /// </summary>
        public DataGridViewCell DataGridViewCell
        {
            get { return dataGridViewCell; }
            set { dataGridViewCell = value; }
        }

        /// <summary>
        /// True by default; this class only stores the value and never reads it itself.
        /// </summary>
        private bool showMode = true;

        /// <summary>
        /// Obtient ou définit la position du SuperTooltip à l'affichage.
        /// </summary>
        public bool ShowMode
        {
            get { return showMode; }
            set { showMode = value; }
        }
        #endregion

        #region CellSuperTooltipProvider Construction
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="dataGridViewCell">Cellule d'une « DataGridView » associée au SuperTooltip</param>
        /// <exception cref="ArgumentNullException">La cellule d'une « DataGridView » ne peut pas être null.</exception>
        /// <exception cref="ArgumentException"> La cellule d'une « DataGridView » doit implémenter l'interface « ICellSupperToolTip ».</exception>
        public CellSuperTooltipProvider(DataGridViewCell dataGridViewCell)
        {
            // Both checks run before assignment, so a provider built through the constructor never
            // holds a null cell or one lacking the interface.
            if (dataGridViewCell == null)
                throw new ArgumentNullException();
            if (!(dataGridViewCell is ICellSupperToolTip))
                throw new ArgumentException(spResourceHelper.GetString("CellSuperTooltipProvider_CellImplementErreur")); 

            this.dataGridViewCell = dataGridViewCell;
        }
        #endregion

        #region ISuperTooltipInfoProvider Membres
        /// <summary>
        /// Affiche le SuperTooltip.
        /// </summary>
        public void Show()
        {
            OnDisplayTooltip();
        }

        /// <summary>
        /// Masque le SuperTooltip.
        /// </summary>
        public void Hide()
        {
            OnHideTooltip();
        }
        #endregion

        #region CellSuperTooltipProvider Propriétés
        /// <summary>
        /// Retourne le rectangle de contenu de la cellule.
        /// </summary>
        public Rectangle ComponentRectangle
        {
            get
            {
                // ContentBounds is relative to the cell, not the grid, so it is first offset by the
                // cell's display position in the grid before the grid's PointToScreen is applied.
                Rectangle r = dataGridViewCell.ContentBounds;
                // A cell not yet added to a grid has no DataGridView; the rectangle is then
                // returned unconverted rather than throwing.
                if (dataGridViewCell.DataGridView != null)
                {
                    Rectangle cellRect = dataGridViewCell.DataGridView.GetCellDisplayRectangle(dataGridViewCell.ColumnIndex, dataGridViewCell.RowIndex, false);
                    r.Offset(cellRect.Location);
                    r.Location = dataGridViewCell.DataGridView.PointToScreen(r.Location);
                }
                return r;
            }
        }
        #endregion

        #region CellSuperTooltipProvider Méthodes protégées
        /// <summary>
        /// Lance l'événement « DisplayTooltip ».
        /// </summary>
        protected virtual void OnDisplayTooltip()
        {
            // Testing for null avoids a NullReferenceException when no handler is attached; Show
            // then does nothing.
            if (DisplayTooltip != null)
                DisplayTooltip(this, new EventArgs());
        }

        /// <summary>
        /// Lance l'événement « HideTooltip ».
        /// </summary>
        protected virtual void OnHideTooltip()
        {
            // Same rule as for display: with no subscriber, Hide has no effect.
            if (HideTooltip != null)
                HideTooltip(this, new EventArgs());
        }
        #endregion
    }
}
