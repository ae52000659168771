/*
 * Export options form whose designer-built controls bind to an ExportOptions through bsOptions.
 */
using ValvoNia.Base.Enums;
using ElnoRa;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Garvefen
{
	public partial class FormExportOptions:FormBaseExportOptions
	{

        #region Constructors
        public FormExportOptions()
        {
            InitializeComponent();
        }
        #endregion
    }
}
