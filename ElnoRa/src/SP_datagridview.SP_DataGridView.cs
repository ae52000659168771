/*
 * Declares public cell events on the control, each typed with a standard DataGridView delegate;
 * Browsable(true) and the Category attributes list them in the designer's event grid under the
 * named groups.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.UI;

namespace ElnoRa
{

    /// <summary>
    /// The SP_DataGridView WINDOWS CONTROL
    /// </summary>
	public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
	{
        #region Event

        /// <summary>
        /// Shares the SP_Focus group with CellMouseLeave, so the enter/leave pair appears together
        /// in the designer.
        /// </summary>
        [Category("SP_Focus")]
        [Browsable(true)]
        [Description("Se produit lorsque la souris entre dans une cellule")]
        public event DataGridViewCellEventHandler CellMouseEnter;

        [Category("SP_Focus")]
        [Browsable(true)]
        [Description("Se produit lorsque la souris quitte une cellule")]
        public event DataGridViewCellEventHandler CellMouseLeave;

        /// <summary>
        /// Its handler receives the mouse button and location along with the cell indexes.
        /// </summary>
        [Category("SP_Souris")]
        [Browsable(true)]
        [Description("Se produit lorsque l'utilisateur appuie sur un bouton de la souris tandis que le pointeur de la souris se trouve dans les limites d'une cellule.")]
        public event DataGridViewCellMouseEventHandler CellMouseDown;

        /// <summary>
        /// Its arguments let a handler supply the parsed value and set ParsingApplied.
        /// </summary>
        [Category("SP_Afficher")]
        [Browsable(true)]
        [Description("Se produit lorsqu'une cellule quitte le mode édition si la valeur de la cellule a été modifiée")]
        public event DataGridViewCellParsingEventHandler CellParsing;

        /// <summary>
        /// Plain EventHandler, so subscribers receive no cell indexes in the arguments.
        /// </summary>
        [Category("SP_Comportement")]
        [Browsable(true)]
        [Description("Se produit lorsque l'état d'une cellule change par rapport à une modification de son contenu")]
        public event EventHandler CurrentCellDirtyStateChanged;

        #endregion
            }
}
