/*
 * Drives an editing form for one operation-type record. The constructor marks the name field as
 * required, sets the rubric picker's form type and lock, and shows the scheduling controls only
 * when the scheduling module is present. New builds an empty table holding one row, and Open loads
 * the row matching a key. AfterOpenAndNew then registers that table with SpDatabase and binds the
 * row to the form. Delete, Cancel, AfterSave and BeforeClose all work on the same table and row
 * fields.
 */
using System.Windows.Forms;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.OperationType;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Feedback
{
	public class FormOperationTypeManager : FormStandardManager<FormOperationType>
	{
		public FormOperationTypeManager()
			: base()
		{
			ChampObligatoire(form.tbOperationTypeName);

			form.dbstbRubric.UserControlCreationType = typeof(Jalvavel.Forms.Base.FormRubricManager);

			LockStandard = new NormeLin.Base.Lock.LockStandard(form.Name, "Production"); // the lock key: the name of another version's module type Production (chosen)

			if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionScheduling))
			{
                form.lblProjectScheduling.Visible = true;
                form.chbProjectScheduling.Visible = true;
            }
        }

		/// <summary>
		/// Set together by New or Open and used by the later overrides; the Delete and BeforeClose
		/// overrides check them for null before use.
		/// </summary>
		OperationType_Table operationTypeTab;
		OperationType_Row operationTypeRow;
        protected override void New(string name)
		{
			base.New(name);

			operationTypeTab = OperationType_Factory.GetEmptyTable();
			operationTypeRow = new OperationType_Row((System.Data.DataTable)operationTypeTab.GetTable());
			if (name != null)
			{
				// Truncates to the same 31-character limit that AfterOpenAndNew puts on the name
				// box; a 40-character name keeps its first 31 characters, and a null name is
				// stored as null.
				if (name.Length > 31)
					name = name.Substring(0, 31);
            }
			operationTypeRow.OTY_NAM = name;
			operationTypeTab.NewRow(operationTypeRow);
		}

		protected override void Open(string Key)
		{
            base.Open(Key);

            operationTypeTab = OperationType_Factory.GetById(Key.ToInt32(), null);
            operationTypeRow = operationTypeTab.GetFirst();

            // The lock key is the loaded row's OTY_ID as a string; New sets no key.
            LockStandard.Key = NormeLin.Base.Lock.LockKey.Key("" + operationTypeRow.OTY_ID);
		}
		protected override void AfterOpenAndNew()
		{
			base.AfterOpenAndNew();

			form.tbOperationTypeName.MaxLength = 31;
            form.tbOperationTypeDes.MaxLength = 31;

			SpDatabase.Add(operationTypeTab);
			form.tabStrip.SelectedTab = form.tiGeneral;

			form.bsOperationTypeRow.DataSource = operationTypeRow;
		}

		protected override void Delete(CancelEventArgs e)
		{
			base.Delete(e);

			if (operationTypeTab != null)
				if (operationTypeRow != null)
					operationTypeTab.Remove(operationTypeRow);
        }
        protected override void Cancel()
		{
			// A detached row has not joined the table, so the form is rebound to the table's first
			// row instead.
			if (operationTypeRow.State == System.Data.DataRowState.Detached)
			{
				operationTypeRow = operationTypeTab.GetFirst();
				form.bsOperationTypeRow.DataSource = operationTypeRow;
            }
        }

        protected override void FormVisible()
		{
			base.FormVisible();
			// If Focus fails, setting ActiveControl still makes the name box the active control.
			if (!form.tbOperationTypeName.Focus())
				form.ActiveControl = form.tbOperationTypeName;
		}

		protected override void AfterSave()
		{
			base.AfterSave();

			// Only a record created through New gets its lock key here, built from OTY_ID after
			// the save.
			if (bEnCreation)
				LockStandard.Key = NormeLin.Base.Lock.LockKey.Key("" + operationTypeRow.OTY_ID);
		}

		protected override void BeforeClose()
		{
			// Retour is set only for a row that is in the table and not newly added, so unsaved
			// records return nothing.
			if (operationTypeRow != null)
				if (operationTypeRow.State != System.Data.DataRowState.Detached)
					if (operationTypeRow.State != System.Data.DataRowState.Added)
						Retour = new ElnoRa.Data.FormRetour("" + operationTypeRow.OTY_ID, "" + operationTypeRow.OTY_NAM);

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
		protected override void Trad()
		{
			base.Trad();
		}
	}
}
