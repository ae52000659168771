using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Cymerel.PrjExport
{
    /// <summary>
    /// Form per l'impostazione delle opzioni di esportazione di una prima del lavoro.
    /// </summary>
    public partial class FormPrjExportOptions : FormBaseExportOptions
    {
        #region Construction

        /// <summary>
        /// Inizializza una nuova istanza di <see cref="FormPrjExportOptions"/>.
        /// </summary>
        public FormPrjExportOptions()
        {
            // Builds the five text boxes bound by property name (Materiale, Fori, Slot, Robot,
            // TaglioEWC), so those names must match PrjExportOptions.
            InitializeComponent();
        }

        #endregion
    }
}
