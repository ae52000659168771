/*
 * Manages an edit form for one blueprint tier record and the contacts attached to it. New builds a
 * fresh tier row plus a contact table, while Open loads the tier by its integer key, sets the lock
 * key from the row's id and loads that tier's contacts. AfterOpenAndNew then binds both tables to
 * the form, registers them with SpDatabase and links contacts to the tier through BPT_ID, so New
 * or Open must run before it. The contact event handlers attached there are detached again in
 * BeforeClose.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NormeLin;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using ElnoRa;
using ElnoRa.Data;
using NormeLin.Plm.BlueprintTier;
using NormeLin.Base.Contact;
using NormeLin.Base.Lock;
using ValvoNia.Base.Collections;

namespace Jalvavel.Forms.Plm.Blueprint
{
    public sealed class FormBlueprintTierManager : FormStandardManager<FormBlueprintTier>
    {
        BlueprintTier_Table bptTable;
        BlueprintTier_Row bptRow;

        Contact_Table cnctTable;

        public FormBlueprintTierManager()
        {
            ChampObligatoire(Form.tbBPT_NAM);
            LockStandard = new LockStandard(Name, "FormBlueprintTierManager");
        }

        protected override void New(string nom)
        {
            bptTable = BlueprintTier_Factory.GetById(-1, null);
            // The row is built against the returned table's underlying table and then added with
            // NewRow, so BPT_NAM is set on a row the table already holds.
            bptRow = new BlueprintTier_Row(bptTable.GetTable());
            bptTable.NewRow(bptRow);
            bptRow.BPT_NAM = nom;

            cnctTable = NormeLin.Base.Contact.Contact_Factory.GetByCliId(-1);
        }
        protected override void Open(string key)
        {
            bptTable = BlueprintTier_Factory.GetById(Convert.ToInt32(key), null);
            bptRow = bptTable.GetFirst();

            // The lock key needs the loaded row's id, so it is set only after GetFirst; for a new
            // tier it is set in AfterSave instead.
            LockStandard.Key = LockKey.Key(bptRow.BPT_ID.ToString());

            cnctTable = NormeLin.Base.Contact.Contact_Factory.GetByBlueprintTierId(Convert.ToInt32(key));
        }

        protected override void AfterOpenAndNew()
        {
            Form.bsBlueprintTierRow.DataSource = bptRow;
            SpDatabase.Add(bptTable);
            Form.tbBPT_NAM.MaxLength = 31;
            Form.tbBPT_DES.MaxLength = 31;


            // The editor is disabled only when a factory call returned no contact table; otherwise
            // the table is registered and wired up.
            if (cnctTable == null)
            {
                Form.contactEditor.Enabled = false;
            }
            else
            {
                SpDatabase.Add(cnctTable);
                cnctTable.AllowNew = true;
                // Contact rows are tied to the tier through matching BPT_ID columns on both
                // tables.
                SpDatabase.AddDependency(cnctTable, new string[] { "BPT_ID" }, bptTable, new string[] { "BPT_ID" });
                cnctTable.AddingNew += new AddingNewEventHandler(AddingNew_Contact);
                cnctTable.ListChanged += new ListChangedEventHandler(ListChanged_Contact);
                Form.contactEditor.DataSource = cnctTable;
            }
        }

        protected override void Delete(CancelEventArgs e)
        {
            bptTable.DeleteRowCourant();

            // The current tier row is deleted first, then the contacts if a contact table exists.
            if (cnctTable != null)
            { cnctTable.Delete(false); }
        }

        protected override void FormVisible()
        {
            Form.tsCustomer.SelectedTab = Form.tiInfo;

            Form.tbBPT_NAM.Focus();
        }

        protected override void AfterSave()
        {
            if (bEnCreation)
            {
                // A new tier only has a usable BPT_ID after its first save, so the lock key is
                // assigned at that point.
                LockStandard.Key = LockKey.Key(bptRow.BPT_ID.ToString());
            }
        }

        protected override void BeforeClose()
        {
            if (cnctTable != null)
            {
                // Removing with fresh delegate instances works because delegates with the same
                // target and method compare equal.
                cnctTable.AddingNew -= new AddingNewEventHandler(AddingNew_Contact);
                cnctTable.ListChanged -= new ListChangedEventHandler(ListChanged_Contact);
            }

            if (bptRow != null)
            {
                // Detached and added rows leave Retour unset, so the caller gets an id and name
                // only for a row that is neither.
                if (bptRow.State == DataRowState.Detached)
                { }
                else if (bptRow.State == DataRowState.Added)
                { }
                else
                {
                    Retour = new FormRetour((bptRow.BPT_ID).ToString(), (bptRow.BPT_NAM).ToString());
                }
            }

            base.BeforeClose();
        }

        protected override void Cancel()
        {
            // When the current row is detached, the form is rebound to the table's first row.
            if (bptRow.State == DataRowState.Detached)
            {
                bptRow = bptTable.GetFirst();
                Form.bsBlueprintTierRow.DataSource = bptRow;
            }
        }

        #region event
        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
        #endregion event

        #region private
        private void AddingNew_Contact(object sender, AddingNewEventArgs e)
        {
            Contact_Row cRow = new Contact_Row(cnctTable.GetTable());

            cnctTable.NewRow(cRow, false);
            // Each new contact takes the current tier's BPT_ID before it is handed to the binding
            // list.
            cRow.BPT_ID = bptRow.BPT_ID;
            e.NewObject = cRow;
        }
        private void ListChanged_Contact(object o, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // On ItemDeleted, the item recorded in RemovedItem, if any, is also removed from
                // the table.
                if (cnctTable.RemovedItem != null)
                    cnctTable.Remove(cnctTable.RemovedItem);
            }
        }
        #endregion private
    }
}
