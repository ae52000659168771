/*
 * Drives an edit form that walks through the items of a caller's BindingSource by pointing the
 * form's own bsFormEdit at the same data source and copying each position change back to the
 * caller's source. The previous, next, new and close buttons first call ValidateData, which
 * combines form validation, required-field checks and the overridable AdditionalValidate, and act
 * only if the error provider then shows no error. AddNew sets a flag that makes the next previous
 * or next click validate without moving. Button states are recalculated after each change from the
 * position, the current item's delete permission and the optional Function rights.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Data;

namespace Jalvavel.Forms.Data
{
    public class FormEditBindingSourceManager<T> : FormManager<T> where T : FormEditBindingSource
    {
        protected  BindingSource bsBase ;
        protected ChampObligatoire champobligatoire;
        /// <summary>
        /// Set by AddNew and cleared by a successful ValidateData or by a delete;
        /// MoveToPreviousItem and MoveToNextItem read it before they validate.
        /// </summary>
        private bool TryingToLeaveAnUnfinishedCreationObject;

        /// <summary>
        /// When null, new and delete are always enabled, apart from the current item's own delete
        /// check, and panel enabling is skipped.
        /// </summary>
        protected Function function = null;

        #region Constructors

        public FormEditBindingSourceManager()
        {
            champobligatoire = new ChampObligatoire();
            // Required-field errors go to the same errorProvider that ValidateData tests through
            // HasError.
            champobligatoire.ErrorProvider  = Form.errorProvider;
        }

        public FormEditBindingSourceManager(BindingSource bs)
            : this()
        {
            SetBindingSource(bs);
        }

        #endregion

        #region IOverridable derived

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnClose.Click += BtnCloseClick;
            Form.btnDelete.Click += new EventHandler(btnDelete_Click);
            Form.btnPrevious.Click += new EventHandler(btnPrevious_Click);
            Form.btnNext.Click += new EventHandler(btnNext_Click);
            Form.btnNew.Click += new EventHandler(btnNew_Click);
            Form.bsFormEdit.CurrentItemChanged += new EventHandler(bsFormEdit_CurrentItemChanged);
        }

      

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // A new delegate instance still unsubscribes the earlier handler, because delegate
            // equality compares the target and the method.
            Form.bsFormEdit.CurrentItemChanged -= new EventHandler(bsFormEdit_CurrentItemChanged);
            Form.btnClose.Click -= BtnCloseClick;
            Form.btnNew.Click -= new EventHandler(btnNew_Click);
            Form.btnNext.Click -= new EventHandler(btnNext_Click);
            Form.btnDelete.Click -= new EventHandler(btnDelete_Click);
            Form.btnPrevious.Click -= new EventHandler(btnPrevious_Click);
        }

        #endregion

        protected void BtnCloseClick(object sender, EventArgs e)
        {
            if (ValidateData())
                Close();
        }

        void bsFormEdit_CurrentItemChanged(object sender, EventArgs e)
        {
            // The comparison means only a real move is copied back to bsBase and triggers the
            // button refresh and the CurrentItemChanged hook.
            if (bsBase.Position != Form.bsFormEdit.Position)
            {
                bsBase.Position = Form.bsFormEdit.Position;
                ActionButtonEnabled(true);
                CurrentItemChanged();
            }
        }
        void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteCurrentItem();
        }

        void btnPrevious_Click(object sender, EventArgs e)
        {
                MoveToPreviousItem();
        }

        void btnNext_Click(object sender, EventArgs e)
        {
                MoveToNextItem();
        }

        void btnNew_Click(object sender, EventArgs e)
        {
            NewItem();

        }

        

        private bool ValidateData()
        {
            // Required fields and AdditionalValidate run only after the form's own validation
            // succeeds.
            bool valid = Form.Validate();
            if (valid)
            {
                champobligatoire.Verify(true);
                AdditionalValidate();
                valid = !Form.errorProvider.HasError;
            }
            if (valid)
                TryingToLeaveAnUnfinishedCreationObject = false;
            // Runs even when validation fails; false refreshes the buttons but leaves panel
            // enablement unchanged.
            ActionButtonEnabled(false);
            return valid;
        }

        private void ActionButtonEnabled(bool Reload)
        {
            // With Count 3, Position 2 disables Next and Position 0 disables Previous; an empty
            // list (Position -1) disables both.
            Form.btnNext.Enabled = Form.bsFormEdit.Position < Form.bsFormEdit.Count - 1;
            Form.btnPrevious.Enabled = Form.bsFormEdit.Position > 0;
            IReadOnlyPropertyObject current = null;

            if (Form.bsFormEdit.Position >= 0)
            {
                if (Form.bsFormEdit.Position < Form.bsFormEdit.Count)
                    current = Form.bsFormEdit.Current as IReadOnlyPropertyObject;
            }

            // With no current item, or one that is not IReadOnlyPropertyObject, deletion is not
            // restricted at object level.
            bool BLock = true;

            if (current != null)
                BLock = current.CanDeleteObject();

            if (function != null)
            {
                Form.btnNew.Enabled = function.bCreation;
                Form.btnDelete.Enabled = function.bDelete && BLock;

                if (Reload)
                    EnableGroupBox(Form.pnlPrincipal, function.bModification);
            }
            else
            {
                Form.btnNew.Enabled = true;
                Form.btnDelete.Enabled = BLock;
            }
        }

        /// <summary>
        /// Recurses only into children that are enabled and for which ControlReadOnlyRecursif
        /// returns true; disabled controls are never visited.
        /// </summary>
        private void EnableGroupBox(Control gpb, bool Enable)
        {
            foreach (Control a in gpb.Controls)
            {
                if (a.Enabled)
                {
                    if (SP_Fonction_Form.ControlReadOnlyRecursif(Enable, a))
                        EnableGroupBox(a, Enable);
                }

            }
        }

        #region ManagerSpecific

        #region public

        public void SetBindingSource(BindingSource bs)
        {
            bsBase = bs;
            // The caller's position is copied so the form opens on the item the caller had
            // selected.
            Int32 i=0;
            i = bsBase.Position;
            Form.bsFormEdit.DataSource = bsBase.DataSource;
            Form.bsFormEdit.Position = i;
            ActionButtonEnabled(true);

        }

        public BindingSource GetBindingSource()
        {
            return Form.bsFormEdit;
        }

        public void New()
        {
            AddNew();
        }
        /// <summary>
        ///Renseigne le droits de la fiche 
        /// </summary>
        /// <param name="function"></param>
        public void SetDroits(Function function)
        {
            this.function = function;
            ActionButtonEnabled(true);
        }

        public void ChampObligatoire(params Control[] BradavanControl)
        {
            champobligatoire.Add(BradavanControl);
        }
        #endregion


        protected virtual void AdditionalValidate()
        {
            
        }

        protected virtual void CurrentItemChanged()
        {
            
        }

        protected virtual Boolean MoveToPreviousItem()
        {
            // The flag is read before ValidateData clears it. After a new item, the first click
            // only validates and returns false, and a second click moves.
            bool unfinishedCreation = TryingToLeaveAnUnfinishedCreationObject;
            if (!(ValidateData() && unfinishedCreation == false))
                return false;
            Form.bsFormEdit.MovePrevious();
            return true;
        }

        protected virtual Boolean MoveToNextItem()
        {
            bool unfinishedCreation = TryingToLeaveAnUnfinishedCreationObject;
            if (!(ValidateData() && unfinishedCreation == false))
                return false;
            Form.bsFormEdit.MoveNext();
            return true;
        }

        protected virtual bool NewItem()
        {
            // The current item must pass validation before another item is added.
            if (!ValidateData())
                return false;
            AddNew();
            ActionButtonEnabled(true);
            return true;
        }
        protected virtual void DeleteCurrentItem()
        {
            // The flag is cleared because a removed new item no longer blocks navigation; the form
            // closes once no items remain.
            Form.bsFormEdit.Remove(Form.bsFormEdit.Current);
            TryingToLeaveAnUnfinishedCreationObject = false;
            ActionButtonEnabled(true);
            Form.errorProvider.ClearError();
            CurrentItemDeleted();
            if (Form.bsFormEdit.Count == 0)
                Close();

        }
        protected virtual void CurrentItemDeleted()
        {

        }

        protected virtual void AddNew()
        {
            // The flag is set before the item is added, so CurrentItemChanged handlers raised by
            // AddNew already see the creation state.
            TryingToLeaveAnUnfinishedCreationObject = true;
            Form.bsFormEdit.AddNew();
        }

        #endregion
    }
    
}
