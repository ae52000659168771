/*
 * Edits one company's automatic marking options. Open loads the company by key, binds its first
 * row to the form and registers the table with SpDatabase. BeforeSave writes the control's
 * options, serialized, into both that row and CurrentCompany. Cancel copies the row's stored value
 * back into CurrentCompany. Open must run before Cancel or BeforeSave, because both use
 * companyRow.
 */
using Jalvavel.Forms.Data;
using NormeLin.Base.Company;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;
using Jalvavel.Processes.Plm.PartAction.Actions;
using NormeLin.Base.Group_ForUsers;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.ProjectManager
{
	public sealed class FormAutoMarkCompanyOptionsManager : FormStandardManager<FormAutoMarkCompanyOptions>
	{
		public FormAutoMarkCompanyOptionsManager()
		{
			LockStandard = new LockStandard(Name, aps.aicm(299166));
		}

		private Company_Table companyTable;
		private Company_Row companyRow;

		protected override void FormVisible()
		{
			base.FormVisible();
			// Under a write-blocked lock the options control becomes read-only, so the options can
			// be viewed but not edited.
			if (Verrou == Verrou.BloqueEnEcriture)
			{
				Form.autoMarkOptionsControl.SetReadOnly();
			}
		}

		protected override void Cancel()
		{
			base.Cancel();
			// This runs after base.Cancel, so CurrentCompany gets the row's value as it stands
			// after the base cancel.
			CurrentCompany.AutoMarkingOptions = companyRow.CPY_AUTO_MARK_OPT.ToString();
		}

		protected override void BeforeSave(CancelEventArgs e)
		{
			base.BeforeSave(e);
			int hasOptions;
			if (Form.autoMarkOptionsControl.AutoMarkOptions != null)
			{
				hasOptions = 1;
			}
			else
			{
				hasOptions = 0;
			}
			// If the control holds no options (null), the save is cancelled and neither the row
			// nor CurrentCompany is changed.
			if (hasOptions == 0)
			{
				e.Cancel = true;
				return;
			}
			// The same serialized string goes to both targets, so the row and CurrentCompany stay
			// equal after a save.
			companyRow.CPY_AUTO_MARK_OPT = AutoMarkOptions.Serialize(Form.autoMarkOptionsControl.AutoMarkOptions);
			CurrentCompany.AutoMarkingOptions = AutoMarkOptions.Serialize(Form.autoMarkOptionsControl.AutoMarkOptions);
		}

		protected override void Open(string Key)
		{
			base.Open(Key);
			companyTable = Company_Factory.GetById(Key.ToInt32(0), null);
			companyRow = companyTable.GetFirst();
			Form.bsCompanyRow.DataSource = companyRow;
			SpDatabase.Add(companyTable);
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
			Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
			base.DisableBtnDelete = true;
		}
	}
}
