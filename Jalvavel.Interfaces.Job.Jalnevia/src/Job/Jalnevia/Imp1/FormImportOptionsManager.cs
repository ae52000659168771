/*
 * Wraps FormImportOptions, binds it to the given ImportOptions and sets the unit picker and Backup
 * tab state before the form is shown.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Job.Jalnevia.Imp1
{
	public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
	{
		#region Attribut
		private ImportOptions importOptions;
		#endregion

		public FormImportOptionsManager( ImportOptions options, bool isReadOnly )
			: base( isReadOnly )
		{
            this.importOptions = options;
            // Replacing the design-time type with this instance makes the checkbox and unit picker
            // read and write this object directly.
            this.Form.bsOptions.DataSource = this.importOptions;
            // IU
            this.Form.upImportUnit.Enabled = !ValvoNia.Base.Param.UniteDefaut;
            this.Form.upImportUnit.Visible = false;

            //IU 
            this.Form.tiBackup.Visible = false;

            this.Form.tsPrincipal.SelectedTab = this.Form.tiGeneral; 

		}
	}
}
