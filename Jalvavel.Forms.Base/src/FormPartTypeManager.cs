/*
 * Edits one part type record through hooks inherited from FormStandardManager. New builds a fresh
 * row named from the given text, while Open loads an existing row by numeric key. AfterOpenAndNew
 * then binds that row to the form and registers its table with SpDatabase. Every hook uses the
 * shared table and row fields, so New or Open must run first. The lock key comes from the row ID,
 * and closing after a save hands back the ID and name.
 */
using NormeLin.Base.Lock;
using NormeLin.Base.Part_Type;
using Jalvavel.Forms.Data;
using ElnoRa.Data;
using ValvoNia.Base;
using System;
using System.ComponentModel;


namespace Jalvavel.Forms.Base
{
    public class FormPartTypeManager : FormStandardManager<FormPartType>
    {
        /// <summary>
        /// Table from Part_Type_Factory that owns the edited row and carries out row creation and
        /// deletion.
        /// </summary>
        private Part_Type_Table partTypeTable;
        private Part_Type_Row partTypeRow;

        public Part_Type_Row PartTypeRow { get { return partTypeRow; } }

        public FormPartTypeManager()
        {
            // Marks the type text box as a required field.
            ChampObligatoire(form.tbType);
            LockStandard = new LockStandard(Name, global::bl.bfi(29431));
        }

        #region SponsorPopUp

        protected override void AfterCancelNew()
        {
            base.AfterCancelNew();
            // Clearing the row after a cancelled creation makes BeforeClose return no result.
            this.partTypeRow = null;
        }

        protected override void New(String Nom)
        {
            this.partTypeTable = Part_Type_Factory.GetById(-1);
            this.partTypeRow = new Part_Type_Row(this.partTypeTable.GetTable());
            // Nom is cut with SP_Substring from index 0 with length 31, the same limit given to
            // tbType.MaxLength in AfterOpenAndNew.
            this.partTypeRow.PCE_TYP_NAM = ValvoNia.Base.Tools.StringFunctions.SP_Substring(Nom, 0, 31);
            this.partTypeTable.NewRow(this.partTypeRow);
        }

        protected override void Open(String Key)
        {
            // Key must be a numeric string, because Convert.ToInt32 throws FormatException for
            // other text.
            this.partTypeTable = Part_Type_Factory.GetById(Convert.ToInt32(Key));
            this.partTypeRow = partTypeTable.GetFirst();
            LockStandard.Key = LockKey.Key(partTypeRow.PCE_TYP_ID.ToString());
        }

        protected override void AfterOpenAndNew()
        {
            form.partType_RowBindingSource.DataSource = this.partTypeRow;
            SpDatabase.Add(this.partTypeTable);

            form.tbType.MaxLength = 31;
            form.tsGeneral.SelectedTab = form.tiGeneral;
        }

        protected override void Cancel()
        {
            // A row still Detached is not part of the table, so the form falls back to the table's
            // first row and rebinds to it.
            if (partTypeRow.State == System.Data.DataRowState.Detached)
            {
                this.partTypeRow = partTypeTable.GetFirst();
                form.partType_RowBindingSource.DataSource = this.partTypeRow;
            }
        }

        protected override void Delete(CancelEventArgs e)
        {
            this.form.ecCle0.AutoCreation = false;
            this.partTypeTable.DeleteRowCourant();
        }

        protected override void AfterSave()
        {
            if (bEnCreation)
            {
                // Only after the first save does a created row have the ID used as the lock key.
                LockStandard.Key = LockKey.Key(partTypeRow.PCE_TYP_ID.ToString());
            }
        }

        protected override void BeforeClose()
        {
            if (partTypeRow != null)
            {
                // Rows that are Detached or Added have not been saved, so they produce no
                // FormRetour.
                if (!(this.partTypeRow.State == System.Data.DataRowState.Detached)
                    && !(this.partTypeRow.State == System.Data.DataRowState.Added))
                {
                    Retour = new FormRetour(this.partTypeRow.PCE_TYP_ID.ToString(), this.partTypeRow.PCE_TYP_NAM.ToString());
                }
            }
            base.BeforeClose();
        }

        #endregion

    }
}
