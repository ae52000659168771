namespace Jalvavel.Forms.Plm.ProjectManager
{
	using System.Windows.Forms;
	using DevComponents.DotNetBar;
	using Jalvavel.Forms.Data;

	[System.ComponentModel.DesignTimeVisible(false)]
	public partial class FormErectionMarksCompanyOptions : FormStandard
	{
		/// <summary>
		/// Hosts the erection mark options control, bound to the company row's CPY_POSMARK_OPT
		/// column.
		/// </summary>
		public FormErectionMarksCompanyOptions()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released here; the base class handles the rest.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

	}
}
