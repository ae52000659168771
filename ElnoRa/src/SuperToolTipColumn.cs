using System;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ElnoRa
{
    /// <summary>
    /// Représente une colonne pouvant afficher des objets de type « SuperTooltip » à l'intérieur de ses cellules.
    /// </summary>
    public abstract class SuperToolTipColumn : DataGridViewColumn
    {
        #region SuperToolTipColumn Champs privés
        private SuperTooltip superTooltip;
        #endregion

        #region SuperToolTipColumn Propriétés
        internal SuperTooltip SuperTooltip
        {
            get { return superTooltip; }
        }

        /// <summary>
        /// Obtient ou définit la cellule utilisée pour la création des cellules dans la colonne.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Null is rejected along with non-implementing cells, so every cell cloned from
                // the template can host a tooltip.
                if (value == null || !(value is ICellSupperToolTip))
                    throw new InvalidCastException(spResourceHelper.GetString("SuperToolTipColumn_SettingErrorCellTemplate"));

                base.CellTemplate = value;
            }
        }
        #endregion

        #region SuperToolTipColumn Construction
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="cellTemplate">Cellule assciociée à la colonne.</param>
        /// <exception cref="InvalidCastException">La cellule doit être une « DataGridViewCell ».</exception>
        public SuperToolTipColumn(ICellSupperToolTip cellTemplate)
            : base()
        {
            // The parameter is typed by the interface, so this check also guarantees a
            // DataGridViewCell; a null argument fails here too.
            if (!(cellTemplate is DataGridViewCell))
                throw new InvalidCastException();

            // Goes through the overridden setter, so the interface check runs again before the
            // base stores the template.
            CellTemplate = (DataGridViewCell)cellTemplate;
            // One SuperTooltip per column, shared by all its cells and exposed only inside the
            // assembly.
            superTooltip = new SuperTooltip();
        }
        #endregion
    }
}
