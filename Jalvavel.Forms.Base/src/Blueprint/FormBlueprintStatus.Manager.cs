/*
 * Edits one blueprint status record for the current company in a standard form. New builds a fresh
 * row and Open loads one by numeric key; AfterOpenAndNew then binds that row to the form and adds
 * its table to SpDatabase. The lock key is set on open, or after the first save of a new record.
 * HandleEvents wires the key field's query and a duplicate-name check, and UnhandleEvents removes
 * them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base.BlueprintStatus;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base.Blueprint
{
    public class FormBlueprintStatusManager : FormStandardManager<FormBlueprintStatus>
    {
        #region constructeurs ...

        public FormBlueprintStatusManager() : base()
        {
            ChampObligatoire(Form.tbStatusName);
            // The lock key is left unset here; Open or AfterSave fills it from the row's BST_ID.
            LockStandard = new LockStandard(this.Name, " BFI_BlueprintStatus ");
        }

        #endregion


        #region variables de fiche ...

        private BlueprintStatus_Table statusTable;
        private BlueprintStatus_Row statusRow;//= la fiche en cours

        #endregion
        #region Gestion des opérations ...

        protected override void New(string name)
        {
            statusTable = BlueprintStatus_Factory.GetById(-1);

            statusRow = new BlueprintStatus_Row(statusTable.GetTable());

            // Names are cut to 64 characters, matching the text box MaxLength set in
            // AfterOpenAndNew; for example, a 70-character name keeps its first 64. A null name
            // passes through unchanged.
            if (name != null && name.Length > 64)
                name = name.Substring(0, 64);

            statusRow.BST_NAM = name;

            statusRow.CPY_ID    = CurrentCompany.ID;
            statusRow.BST_SYS = 0;

            this.statusTable.NewRow(this.statusRow);
        }

        protected override void Open(string key)
        {
            // The key must be an integer string; Convert.ToInt32 throws on anything else.
            statusTable = BlueprintStatus_Factory.GetById(Convert.ToInt32(key));
            statusRow = statusTable.GetFirst();
            LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(statusRow.BST_ID + "");
        }

        protected override void AfterOpenAndNew()
        {
            Form.blueprintStatusBS.DataSource = statusRow;

            this.Form.tbStatusName.MaxLength = 64;

            this.SpDatabase.Add(statusTable);
        }

        protected override void Delete(CancelEventArgs e)
        {
            statusTable.DeleteRowCourant();
        }

        protected override void FormVisible()
        {
            Form.tbStatusName.Focus();
        }

        protected override void AfterSave()
        {
            // New sets no lock key, so a newly created record gets it here from its BST_ID once
            // saved.
            if (bEnCreation)
            {
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(statusRow.BST_ID + "");
            }
        }

        protected override void BeforeClose()
        {
            if (statusRow != null)
            {
                // Only rows that are neither Added nor Detached produce a return value, so an
                // unsaved new record returns nothing.
                if (statusRow.State != System.Data.DataRowState.Added && statusRow.State != System.Data.DataRowState.Detached)
                {
                    Retour = new FormRetour(statusRow.BST_ID + "", statusRow.BST_NAM + "");
                }
            }
            base.BeforeClose();
        }

        protected override void Cancel()
        {
            //si source est detatched alors il faut charger la grille
            if (statusRow.State == System.Data.DataRowState.Detached)
            {
                statusRow = this.statusTable.GetFirst();
                Form.blueprintStatusBS.DataSource = statusRow;
            }
        }
        #endregion
        
        #region gestion des évènements

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.ecCle0.Enter += ecCle0_Enter;
            this.Form.ecCle0.CreateNewData += ecCle0_CreateNewData;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Handlers are removed in the reverse order of HandleEvents.
            this.Form.ecCle0.CreateNewData -= ecCle0_CreateNewData;
            this.Form.ecCle0.Enter -= ecCle0_Enter;
        }

        private void ecCle0_Enter(object sender, System.EventArgs e)
        {
            this.Form.ecCle0.ModeRequete = true;
            this.Form.ecCle0.Requete = BlueprintStatus_Factory.BluePrintStatus4CpyQry;
        }

        private void ecCle0_CreateNewData(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string error = null;
            // The typed name is trimmed before the check, so " Draft " is compared as "Draft". A
            // true result cancels creation and shows the translated error.
            e.Cancel = BlueprintStatus_Factory.ExisteStatusForCompany(ValvoNia.Base.CurrentCompany.ID, Form.ecCle0.Text.Trim(), out error);
            if(e.Cancel)
                ElnoRa.MessageBox.Show(Traduction.TradWord(error), "", SP_Message_Image.Warning, MessageBoxButtons.OK);
        }


        #endregion

    }
}
