using Jalvavel.Forms;


namespace Jalvavel.Interfaces.Bravedex.ExportDivalto
{
    /// <summary>
    /// Form FormExport
    /// </summary>
    public partial class FormExport : FormBaseDialog
    {
        #region Costruttore

        /// <summary>
        /// Metodo Costruttore
        /// </summary>
        public FormExport()
            : base()
        {			
			// This must run first, because it creates the date fields and buttons the dialog uses.
			InitializeComponent();
            
		}

        #endregion
    }
}
