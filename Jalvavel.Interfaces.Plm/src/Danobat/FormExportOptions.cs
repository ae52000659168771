/*
 * Options dialog that binds its controls to an export options source; on load it reopens on the
 * general tab, and changing the machine choice shows or hides the cutting tab.
 */
using System;
using System.Windows.Forms;

using ElnoRa;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Export;
using ValvoNia.UI.Cad.Controls;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Interfaces.Plm.Danobat
{
	[Serializable]
	public partial class FormExportOptions : FormBaseExportOptions
	{
		#region Constructor

		public FormExportOptions()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Initialisation et chargement du formulaire.
		/// </summary>
		private void FormExportOptions_Load(object sender, EventArgs e)
		{
            this.tsOptions.SelectedTab = this.tiGeneral;
		}

		#endregion

        #region Event
        
		private void cbMachine_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The null check runs first, so the cast is skipped when nothing is selected; the
			// default machine value also hides the tab.
			this.tiCutting.Visible = (this.cbMachine.SelectedItem != null &&
				(Mach)this.cbMachine.SelectedItem != default(Mach));
        }
		
		#endregion
	}
}
