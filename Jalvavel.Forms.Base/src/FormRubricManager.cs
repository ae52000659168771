/*
 * Drives a form that creates, opens, edits and deletes one section row, which the form shows as a
 * rubric. New and Open each load a section table and pick the row to edit. AfterOpenAndNew then
 * binds that row to the form and registers the table with SpDatabase, so it must run after either
 * of them. The lock key follows the row's SEC_ID: it is set on Open, or after the first save of a
 * new row.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Section;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Data;
using ValvoNia.UI;
using DevComponents.DotNetBar;
using SP = Jalvavel;

namespace Jalvavel.Forms.Base
{
	public sealed class FormRubricManager : FormStandardManager<FormRubric>
	{
		#region Variables

		private Section_Table sectionTable;
		private Section_Row sectionRow; 

		#endregion

		#region Constructeur

		public FormRubricManager()
		{
			// Marks the rubric name box as required, and keys the lock by the form's name with its
			// lock message.
			this.ChampObligatoire(this.Form.tbRubricName);

			this.LockStandard = new LockStandard(this.Form.Name, SP.Forms.Base.Messages.MsgLockOutlook);
		} 

		#endregion

		#region BoutonsHandler
		
		protected override void New(string name)
		{
			base.New(name);

			this.sectionTable = Section_Factory.GetById(-1);
			this.sectionRow = new Section_Row(this.sectionTable.GetTable());

			// A name longer than 31 characters is cut to its first 31, the same limit
			// AfterOpenAndNew puts on the name box; e.g. a 40-character name keeps characters 0 to
			// 30. A null name passes through unchanged.
			if (name != null)
			{
				if (name.Length > 31)
				{
					name = name.Substring(0, 31);
				}
			}

			this.sectionRow.SEC_NAM = name;

			// The lock key is not set here: a new row gets it in AfterSave, once the creation is
			// saved.
			this.sectionTable.NewRow(this.sectionRow);
		}

		protected override void Open(string Key)
		{
			base.Open(Key);

			// Key must parse as an integer section id. The table's first row becomes the edited
			// row, and its SEC_ID keys the lock.
			this.sectionTable = Section_Factory.GetById(Key.ToInt32());

			this.sectionRow = this.sectionTable.GetFirst();

			this.LockStandard.Key = LockKey.Key(this.sectionRow.SEC_ID.ToString());
		}

		protected override void AfterOpenAndNew()
		{
			base.AfterOpenAndNew();

			this.Form.tabStrip.SelectedTab = this.Form.tiGeneral;

			this.Form.bsSectionRow.DataSource = this.sectionRow;

			this.Form.tbRubricName.MaxLength = 31;

			this.Form.tbRubricDes.MaxLength = 128;

			SpDatabase.Add(this.sectionTable);
		}

		protected override void Delete(System.ComponentModel.CancelEventArgs e)
		{
			base.Delete(e);

			// The row is removed only when both the table and the row exist, so deleting before
			// New or Open does nothing here.
			if (this.sectionTable != null)
			{
				if (this.sectionRow != null)
				{
					this.sectionTable.Remove(this.sectionRow);
				}
			}
		}

		protected override void Cancel()
		{
			// A Detached row is not in the table's rows. Cancelling then swaps in the table's
			// first row and rebinds the form to it; any other row is left as it is.
			if (this.sectionRow.State == System.Data.DataRowState.Detached)
			{
				this.sectionRow = this.sectionTable.GetFirst();

				this.Form.bsSectionRow.DataSource = this.sectionRow;
			}
		}

		protected override void FormVisible()
		{
			base.FormVisible();

			// If the name box cannot take focus yet, it is made the active control so it gets
			// focus once the form can give it.
			if (this.Form.tbRubricName.Focus() == false)
			{
				this.Form.ActiveControl = this.Form.tbRubricName;
			}
		}

		protected override void AfterSave()
		{
			base.AfterSave();

			// For a new record the SEC_ID is only read after saving, so the lock key is set from
			// it now.
			if (this.bEnCreation)
			{
				this.LockStandard.Key = LockKey.Key(this.sectionRow.SEC_ID.ToString());
			}
		}

		protected override void BeforeClose()
		{
			if (this.sectionRow != null)
			{
				// Only a row that is neither Detached nor Added, that is not a new unsaved row, is
				// handed back to the caller with its id and name.
				if (this.sectionRow.State != System.Data.DataRowState.Detached
					&& this.sectionRow.State != System.Data.DataRowState.Added)
				{
					this.Retour = new FormRetour(this.sectionRow.SEC_ID.ToString(), this.sectionRow.SEC_NAM.ToString());
				}
			}

			base.BeforeClose();
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
		}
		#endregion

		protected override void Trad()
		{
			base.Trad();
		}

	}
}
