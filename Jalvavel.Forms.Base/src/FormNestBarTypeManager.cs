/*
 * Edits a single nest bar type record, keeping its table and current row in Ta and Ro. New builds
 * a fresh row and Open loads one by id. AfterOpenAndNew then binds Ro to the form and adds Ta to
 * SpDatabase, so it needs one of them to have run first. The lock key comes from the row id, set
 * on open or after a new row's first save. The two key controls get their queries when entered,
 * the second filtered by the company chosen in the first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using NormeLin;
using Jalvavel.Forms.Data;
using ElnoRa.Data;
using NormeLin.Base.Lock;
using NormeLin.Base.Nestbar_Type;
using NormeLin.Base.Group_ForUsers;

namespace Jalvavel.Forms.Base
{
	public class FormNestBarTypeManager : FormStandardManager<FormNestbarType>
	{
		#region Private fields

		private Nestbar_Type_Table Ta ;
		private Nestbar_Type_Row Ro ;

		#endregion Private fields
	
		#region Méthodes privées et internes
	
		public FormNestBarTypeManager()
		{
			ChampObligatoire(new Control[] { form.tbTypeBar });
			LockStandard = new LockStandard(Name, bl.bfi(28402));
		}
	
		protected override void New(string key1, string nom)
		{
			Ta = Nestbar_Type_Factory.GetById(-1);
			Ro = new Nestbar_Type_Row(Ta.GetTable());
			// Long names are cut to 31 characters, matching the text box MaxLength; a 40-character
			// name keeps its first 31.
			if (nom != null && nom.Length > 31)
				nom = nom.Substring(0, 31);
			Ro.BAR_TYP_NAM = nom;
			
			// Convert.ToInt32 throws FormatException if key1 is not numeric.
			Ro.CPY_ID = Convert.ToInt32(key1) ;
			Ta.NewRow(Ro);
		}
	
		protected override void Open(string key1, string key2)
		{
			// Only key2, the record id, is used here.
			Ta = Nestbar_Type_Factory.GetById(Convert.ToInt32(key2));
			Ro = Ta.GetFirst();
			LockStandard.Key = LockKey.Key(Ro.BAR_TYP_ID.ToString());
		}
	
		protected override void AfterOpenAndNew()
		{
			this.form.nestbarTypeRowBindingSource.DataSource = Ro ;
			
			SpDatabase.Add(Ta);

			this.form.tbTypeBar.MaxLength = 31;
			this.form.tbDescription.MaxLength = 31;
		}
	
		protected override void Delete(CancelEventArgs e)
		{
			Ta.DeleteRowCourant();
		}
	
		protected override void FormVisible()
		{
			this.form.tbTypeBar.Focus();
		}

		protected override void AfterSave()
		{
			// A new row has no id until saved, so the lock key can only be set now.
			if ( bEnCreation )
				LockStandard.Key = LockKey.Key(Ro.BAR_TYP_ID.ToString()) ;
		}

		protected override void BeforeClose()
		{
			if (Ro != null)
			{
				// Added or detached rows have no stored id, so Retour is left unchanged.
				if (Ro.State != DataRowState.Added && Ro.State != DataRowState.Detached)
					Retour = new FormRetour(Ro.BAR_TYP_ID.ToString(), Ro.BAR_TYP_NAM.ToString());
			}
			base.BeforeClose();
		}
	
		protected override void Cancel()
		{
			if (Ro.State == DataRowState.Detached)
			{
				// Rebinds the form to the table's first row, so the binding source no longer holds
				// the detached row.
				Ro = Ta.GetFirst();
				form.nestbarTypeRowBindingSource.DataSource = Ro;
			}
		}
		
		protected override void HandleEvents()
		{
			base.HandleEvents();
			
			this.form.ecCle0.Enter += ecCleEnter ;
			this.form.ecCle1.Enter += ecCle1Enter ;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			this.form.ecCle0.Enter -= ecCleEnter ;
			this.form.ecCle1.Enter -= ecCle1Enter ;
			
		}
		
		private void ecCleEnter(object sender, EventArgs e)
		{
			this.form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
		}

		private void ecCle1Enter(object sender, EventArgs e)
		{
			// Reads ecCle0's current key on each entry, so the list follows the chosen company.
			this.form.ecCle1.Requete = Nestbar_Type_Factory.sRequeteIdNamProjectTypeForCompany(Convert.ToInt32(this.form.ecCle0.ValeurCle));
		}
		#endregion
	}
}
