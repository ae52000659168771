/*
 * Creates or opens one revision record of a nesting and binds it to the form. New builds a row for
 * the nesting and revision number keys, stamped with the current time, while Open loads the
 * existing row and turns off deletion. AfterOpenAndNew binds that row and registers its table with
 * SpDatabase. On creation, BeforeSave also increments the parent nesting's revision count and
 * registers that table too. The two key fields get their lookup queries on entry, the second
 * filtered by the first.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
	using NormeLin;
	using NormeLin.Plm.Nesting;
	using NormeLin.Plm.Plan;
	using NormeLin.Plm.Nesting_Revision;
	using Jalvavel.Forms.Data;
	using ValvoNia.Base;
	using System;
	
	public class FormNestingRevisionManager : FormStandardManager<FormNestingRevision>
	{
		private Nesting_Revision_Table mRevisionTable;
		private Nesting_Revision_Row mRevisionRow;
		
		private Nesting_Table mNestingTable;
		private Nesting_Row mNestingRow;
		/// <summary>
		/// Set by New and Open so that BeforeSave can find the parent nesting.
		/// </summary>
		private int mIdNesting;
		
		public FormNestingRevisionManager()
		{
		}
		
		public FormNestingRevisionManager(Nesting_Table nestingTable)
		{
			this.mNestingTable = nestingTable;
		}
		
		protected override void New(string Key1,string Nom)
		{
			mRevisionTable = Nesting_Revision_Factory.GetForNestingAndNumeroRevision(Convert.ToInt32(Key1),Convert.ToInt32(Nom));
			mRevisionRow = new Nesting_Revision_Row(mRevisionTable.GetTable());
			mRevisionRow.NES_ID = Convert.ToInt32(Key1);
			mRevisionRow.NRV_NUM = Convert.ToInt32(Nom);
			mRevisionRow.NRV_DAT = DateTime.Now;
			mIdNesting = Convert.ToInt32(Key1);
			mRevisionTable.NewRow(mRevisionRow);
		}
		
		protected override void Open(string Key1,string Key2)
		{
			mRevisionTable = Nesting_Revision_Factory.GetForNestingAndNumeroRevision(Convert.ToInt32(Key1),Convert.ToInt32(Key2));
			base.DisableBtnDelete = true;
			mRevisionRow = (Nesting_Revision_Row)mRevisionTable.GetFirst();
			mIdNesting = Convert.ToInt32(Key1);
		}
		
		protected override void AfterOpenAndNew()
		{
			form.bsRevisionRow.DataSource = mRevisionRow;
			form.tbREV_DES.MaxLength = 31;
			SpDatabase.Add(mRevisionTable);
		}
		
		protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
		{
			if(bEnCreation)
			{
				// The type check is false when no table was passed to the constructor, so the
				// nesting is then loaded by its id.
				if(!(mNestingTable is Nesting_Table))
				{
					mNestingTable = Nesting_Factory.GetById(mIdNesting);
				}
				mNestingRow = (Nesting_Row)mNestingTable.FindPrimaryKey(mIdNesting);
				// Example: a revision count of 2 becomes 3.
				mNestingRow.NES_NB_REV = Convert.ToInt32(mNestingRow.NES_NB_REV) + 1; 
				SpDatabase.Add(mNestingTable);
			}
		}
		
		protected override void HandleEvents() 
		{
			base.HandleEvents();
			form.ecCle0.Enter += new System.EventHandler(the_ecCle0_Enter);
			form.ecCle1.Enter += new System.EventHandler(the_ecCle1_Enter);
		}
		
		protected override void UnhandleEvents() 
		{
			base.UnhandleEvents();
			form.ecCle0.Enter -= new System.EventHandler(the_ecCle0_Enter);
			form.ecCle1.Enter -= new System.EventHandler(the_ecCle1_Enter);
		}
		
		void the_ecCle0_Enter(object sender, System.EventArgs e)
		{
			form.ecCle0.Requete = Nesting_Factory.sRequeteNestingForCompany(CurrentCompany.ID, false);
		}
		
		void the_ecCle1_Enter(object sender, System.EventArgs e)
		{
			// The query uses the nesting key already chosen in ecCle0, so that field should be
			// filled first.
			form.ecCle1.Requete = Nesting_Revision_Factory.sRequeteNumeroRevisionForNesting(Convert.ToInt32(form.ecCle0.ValeurCle));
		}
	}
}
