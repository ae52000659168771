/*
 * Edits the erection mark options of one company under the same lock as the Project Manager form.
 * Open loads the company by its numeric key, binds the first row to bsCompanyRow and registers the
 * table with SpDatabase. BeforeSave serializes the control's options into CurrentCompany, or
 * cancels the save when the control gives none. Cancel resets CurrentCompany from the row's
 * CPY_POSMARK_OPT. Delete is disabled on load.
 */
namespace Jalvavel.Forms.Plm.ProjectManager
{
	using DevComponents.DotNetBar;
	using ElnoRa;
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using ValvoNia.Base.Extensions;
	using ValvoNia.Base.Tools;
	using ValvoNia.Cn;
	using ValvoNia.UI;
	using NormeLin;
	using NormeLin.Base;
	using NormeLin.Base.Company;
	using NormeLin.Base.Group_ForUsers;
	using NormeLin.Base.Lock;
	using Jalvavel.Forms.Base;
	using Jalvavel.Forms.Data;
	using Jalvavel.Processes.Plm.AssemblyAction.Actions;
	using Jalvavel.Pni.Base;

	public sealed class FormErectionMarksCompanyOptionsManager : FormStandardManager<FormErectionMarksCompanyOptions>
	{
        private Company_Table m_Table;
		private Company_Row m_Row;


		public FormErectionMarksCompanyOptionsManager()
		{
			this.LockStandard = new LockStandard(this.Name, LockMutex.LockPrefixConceptionProject); // The same lock as form Project Manager;
		}


		protected override void FormVisible()
		{
			base.FormVisible();

			// When the company is only viewed (another user holds it) the options are read only, so the editing control is disabled.
			if (Verrou == Verrou.BloqueEnEcriture)
			{
				this.Form.erectionMarksOptionControl.Enabled = false;
			}
		}

		protected override void Cancel()
		{
			base.Cancel();
            CurrentCompany.ErectionMarkOptions = m_Row.CPY_POSMARK_OPT.ToString();
		}

		protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
		{
			base.BeforeSave(e);

			if (Form.erectionMarksOptionControl.ErectionMarksOptions == null)
			{
				// With no options from the control there is nothing to serialize, so the save is
				// stopped before CurrentCompany is touched.
				e.Cancel = true;
				return;
			}

			CurrentCompany.ErectionMarkOptions = ErectionMarksComputationOptions.Serialize(Form.erectionMarksOptionControl.ErectionMarksOptions);
		}

		protected override void Open(string Key)
		{
			base.Open(Key);

			// Key must parse as an integer company id.
			this.m_Table = Company_Factory.GetById(Key.ToInt32());

			// Premier row
			this.m_Row = m_Table.GetFirst();
			this.Form.bsCompanyRow.DataSource = this.m_Row;
			SpDatabase.Add(this.m_Table);
		}


		protected override void HandleEvents()
		{
			base.HandleEvents();			
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
		}

		public override void Load()
		{
			base.Load();

			this.Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
			DisableBtnDelete = true;
		}
	}
}
