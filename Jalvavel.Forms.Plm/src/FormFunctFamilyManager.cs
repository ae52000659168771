/*
 * Drives the editor for a tree of function families. Open parses the key and loads the sorted
 * family table, and AfterOpenAndNew registers that table with SpDatabase, links it to itself on
 * the group-for-user field and binds it to the tree view before loading the tree. Tree selection
 * and drop events switch Remove and Add on or off depending on whether any selected node is a
 * system node. Before a save or a cancel, any label still being edited in the tree is ended.
 * Initialize resets the button states after saving, cancelling and adding, and a cancel also
 * reloads the tree.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Data.StockProducts;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Funct_Fam;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm
{
    public class FormFunctFamilyManager : FormStandardManager<FormFunctFamily>
    {
        private Funct_Fam_Table _funct_FamTable;
        /// <summary>
        /// Starts at -1 and is set in Open from the key, with -1 passed to the conversion as the
        /// fallback.
        /// </summary>
        private int _key = -1;

        public FormFunctFamilyManager()
        {
            // The lock is built from the form name and a fixed code string.
            LockStandard = new NormeLin.Base.Lock.LockStandard(Name, "CET0309275723");

            // Delete stays off for the whole session, and Remove, Up and Down stay off until a
            // selection turns Remove on.
            DisableBtnDelete = true;
            Form.btnRemove.Enabled = false;
            Form.btnUp.Enabled = false;
            Form.btnDown.Enabled = false;
        }

        #region Overrides

        protected override void AfterSave()
        {
            base.AfterSave();
            Initialize();
        }

        protected override void Initialize()
        {
            base.Initialize();
            Form.btnAdd.Enabled = true;
            // The company query for the current user is set here and again each time the field
            // gets focus.
            Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
            Form.errorProviderForm.Clear();
            Form.btnUp.Enabled = false;
            Form.btnDown.Enabled = false;
            Form.btnRemove.Enabled = false;
        }

        protected override void Open(string key)
        {
            _key = key.ToInt32(-1);
            _funct_FamTable = Funct_Fam_Factory.GetAllSorted();
        }

        /// <summary>
        /// -----En mode new et open, la methode est appele a la fin de new et open -----
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            SpDatabase.Add(_funct_FamTable);
            // The table depends on itself through the same group-for-user field, under the given
            // link name.
            SpDatabase.AddDependency(_funct_FamTable, new[] { Funct_Fam_Factory.FIELD_GROUP_FOR_USER_ID }, _funct_FamTable, new[] { Funct_Fam_Factory.FIELD_GROUP_FOR_USER_ID }, "Q2134linkGff_FunctFam");
            Form.tvFunctFamily.FunctFamTable = _funct_FamTable;
            Form.tvFunctFamily.LoadTree();
        }

        #endregion

        #region BeforeCancel/BeforeSave/Cancel/FormVisible/HandleEvents/UnhandleEvents

        protected override void BeforeCancel()
        {
            if (Form.tvFunctFamily.SelectedNode != null)
            {
                if (Form.tvFunctFamily.SelectedNode.IsEditing)
                {
                    // Ends the label edit before the base cancel runs, so the tree is no longer in
                    // edit mode while the data is restored.
                    Form.tvFunctFamily.SelectedNode.EndEdit(false);
                }
            }
            base.BeforeCancel();
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            if (Form.tvFunctFamily.SelectedNode != null)
            {
                if (Form.tvFunctFamily.SelectedNode.IsEditing)
                {
                    // Ends the label edit before base.BeforeSave, which receives e and can cancel
                    // the save.
                    Form.tvFunctFamily.SelectedNode.EndEdit(false);
                }
            }
            base.BeforeSave(e);
        }

        protected override void Cancel()
        {
            base.Cancel();
            Initialize();
            // Initialize does not rebuild the tree, so it is reloaded here after the base cancel
            // has restored the data.
            Form.tvFunctFamily.LoadTree();
        }

        protected override void FormVisible()
        {
            Form.ActiveControl = Form.tvFunctFamily;
            Form.tvFunctFamily.Focus();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.tvFunctFamily.SelectionChanged += tvFunctFamilySelectionChanged;
            Form.tvFunctFamily.AfterNodeDrop += tvFunctFamilyAfterNodeDrop;
            Form.ecCle0.Enter += ecCle0Enter;
            Form.btnRemove.Click += btnRemoveClick;
            Form.btnUp.Click += btnUpClick;
            Form.btnAdd.Click += btnAddClick;
            Form.btnDown.Click += btnDownClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Detaches every handler attached in HandleEvents, so a later HandleEvents call does
            // not subscribe any of them twice.
            Form.tvFunctFamily.AfterNodeDrop -= tvFunctFamilyAfterNodeDrop;
            Form.btnDown.Click -= btnDownClick;
            Form.btnAdd.Click -= btnAddClick;
            Form.ecCle0.Enter -= ecCle0Enter;
            Form.btnUp.Click -= btnUpClick;
            Form.btnRemove.Click -= btnRemoveClick;
            Form.tvFunctFamily.SelectionChanged -= tvFunctFamilySelectionChanged;
        }

        #endregion

        #region Private

        private bool CanExitAddKo()
        {
            Form.errorProviderForm.ClearError();
            return true;
        }
        private void RefreshRemoveAndAddButtons()
        {
            // Cast throws if a selected node is not a FunctFamNode.
            bool hasSystemNode = Form.tvFunctFamily.SelectedNodes.Cast<FunctFamNode>().Any(ffn => ffn.IsSystem());
            // For example, one normal node plus one system node selected turns off both Remove and
            // Add, and an empty selection turns off only Remove.
            Form.btnRemove.Enabled = Form.tvFunctFamily.SelectedNodes.Count > 0 && !hasSystemNode;
            Form.btnAdd.Enabled = !hasSystemNode;
        }

        private void ecCle0Enter(object sender, EventArgs e)
        {
            Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }
        private void btnRemoveClick(object sender, EventArgs e)
        {
            Form.tvFunctFamily.RemoveSelectedNodes();
        }
        private void btnAddClick(object sender, EventArgs e)
        {
            // CanExitAddKo only clears errors and returns true, so the add always goes ahead.
            if (!CanExitAddKo()) return;
            Form.tvFunctFamily.AddFamilyNode();
            // Add is switched back on and Remove off, whatever is selected, until the next
            // selection change or drop.
            Initialize();
        }
        private void btnUpClick(object sender, EventArgs e)
        {
        }
        private void btnDownClick(object sender, EventArgs e)
        {
        }
        private void tvFunctFamilySelectionChanged(object sender, EventArgs e)
        {
            RefreshRemoveAndAddButtons();
        }
        private void tvFunctFamilyAfterNodeDrop(object sender, DevComponents.AdvTree.TreeDragDropEventArgs e)
        {
            RefreshRemoveAndAddButtons();
        }
        #endregion
    }
}
