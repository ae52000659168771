/*
 * Runs an edit form for one transmittal action template record. New or Open loads a table and its
 * current row. AfterOpenAndNew then binds that row to the form's binding source and registers the
 * table with SpDatabase. Save, Cancel, Delete and Close all work on that same _table/_row pair.
 * The row's TAT_ID becomes the lock key on open, or after the first save of a new record.
 */
namespace Jalvavel.Forms.Plm.Blueprint
{
	using Jalvavel;
	using ElnoRa.Data;
	using ValvoNia.Base;
	using NormeLin;
	using NormeLin.Base.Lock;
	using NormeLin.Plm.TransmittalActionTemplate;
	using Jalvavel.Forms;
	using Jalvavel.Forms.Data;
	using Jalvavel.Forms.Plm.Blueprint;
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;

	public class FormTransmittalActionTemplateManager : FormStandardManager<FormTransmittalActionTemplate>
	{
		private TransmittalActionTemplate_Table _table;

		private TransmittalActionTemplate_Row _row;

		public FormTransmittalActionTemplateManager()
		{
			base.ChampObligatoire(new Control[] { base.Form.tbTatName });
			this.LockStandard = new NormeLin.Base.Lock.LockStandard(base.Name, global::aps.aicm(147328));
		}

		protected override void AfterOpenAndNew()
		{
			base.Form.transmittalActionTemplateBS.DataSource = this._row;
			SpDatabase.Add(this._table);
			base.Form.tbTatName.MaxLength = 0x1f;
		}

		protected override void AfterSave()
		{
			// Only a new record is keyed here, since its TAT_ID is read after saving; opened
			// records were keyed in Open.
			if (base.bEnCreation)
			{
				this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this._row.TAT_ID.ToString());
			}
		}

		protected override void BeforeClose()
		{
			if (this._row != null)
			{
				// Retour is set only for a row that is neither added nor detached, so closing an
				// unsaved new record returns nothing.
				if (this._row.State != System.Data.DataRowState.Added && this._row.State != DataRowState.Detached)
				{
					this.Retour = new FormRetour(this._row.TAT_ID.ToString(), this._row.TAT_NAM.ToString());
				}
			}
			base.BeforeClose();
		}

		protected override void Cancel()
		{
			// Cancelling a detached new row swaps in the table's first row and rebinds the form to
			// it; other row states are left unchanged here.
			if (this._row.State == DataRowState.Detached)
			{
				this._row = this._table.GetFirst();
				base.Form.transmittalActionTemplateBS.DataSource = this._row;
			}
		}

		protected override void Delete(CancelEventArgs e)
		{
			this._table.DeleteRowCourant();
		}

		protected override void FormVisible()
		{
			base.Form.tbTatName.Focus();
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();
			base.Form.dbstbStaFrom.Load += new EventHandler(RaisedDefaultLoad);
			base.Form.dbstbStaToOk.Load += new EventHandler(RaisedDefaultLoad);
			base.Form.dbstbStaToKo.Load += new EventHandler(RaisedDefaultLoad);
		}

		private void RaisedDefaultLoad(object sender, EventArgs e)
		{
            // Senders that are not DBSearchTextBox controls are ignored.
            if (!(sender is DBSearchTextBox item))
            {
                return;
            }
            item.UserControlCreationType = typeof(Jalvavel.Forms.Base.Blueprint.FormBlueprintStatusManager);
		}

		protected override void New(string name)
		{
			this._table = TransmittalActionTemplate_Factory.GetById(-1);
			this._row = new TransmittalActionTemplate_Row(this._table.GetTable());
			// A name longer than 64 characters keeps only its first 64; a null name passes through
			// unchanged.
			if ((name != null) && (name.Length > 0x40))
			{
				name = name.Substring(0, 0x40);
			}
			this._row.TAT_NAM = name;
			TransmittalActionTemplate_Row row = this._row;
			TransmittalActionTemplate_Table table = this._table;
			table.NewRow(row);
			this._row.CPY_ID = CurrentCompany.ID;
		}

		protected override void Open(string key)
		{
			this._table = TransmittalActionTemplate_Factory.GetById(Convert.ToInt32(key));
			this._row = this._table.GetFirst();
			this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this._row.TAT_ID.ToString());
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			// This removes the same handler that HandleEvents added to the same three controls.
			base.Form.dbstbStaFrom.Load -= new EventHandler(RaisedDefaultLoad);
			base.Form.dbstbStaToOk.Load -= new EventHandler(RaisedDefaultLoad);
			base.Form.dbstbStaToKo.Load -= new EventHandler(RaisedDefaultLoad);
		}
	}
}
