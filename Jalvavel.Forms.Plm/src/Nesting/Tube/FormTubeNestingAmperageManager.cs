/*
 * Drives a dialog in which the user picks an amperage for each material. The material-to-amperage
 * candidates and the material list given to the constructor are handed to the form's tree view
 * once the form is shown. The chosen amperage per material and the excluded materials are then
 * read back from that tree view through the two properties. The OK and Cancel buttons, and the
 * Return and Escape keys, set the dialog result. Event handlers are attached in HandleEvents and
 * detached in UnhandleEvents as a matching pair.
 */
using DevComponents.DotNetBar;
using DlhSoft.Windows.Data;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Hmi;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting.Tube
{
    public class FormTubeNestingAmperageManager : FormManager<FormTubeNestingAmperage>
    {
        /// <summary>
        /// Candidate amperages per material as (id, text) pairs, passed unchanged to the tree view
        /// when the form is shown.
        /// </summary>
        private Dictionary<MaterialData, List<Tuple<int, string>>> _materialDataAmperageCheck;
        private List<MaterialData> _materialDataList;

        /// <summary>
        /// Read from the tree view on each access rather than stored in this manager, so it
        /// reflects the user's current checks.
        /// </summary>
        public Dictionary<MaterialData, int> SelectedAmperageIds
        {
            get => Form.tvAmperages.SelectedAmperageIds;
        }

        public List<MaterialData> ExcludedMaterialGroups
        {
            get => Form.tvAmperages.ExcludedMaterialGroups;
        }

        public FormTubeNestingAmperageManager(Dictionary<MaterialData, List<Tuple<int, string>>> materialDataAmperageCheck, List<MaterialData> materialDataList)
        {
            _materialDataAmperageCheck = materialDataAmperageCheck;
            _materialDataList = materialDataList;
        }

        #region Events
        private void FormShown(object sender, EventArgs e)
        {
            // Loading waits until the form is first displayed, not construction time.
            Form.tvAmperages.LoadAmperages(_materialDataAmperageCheck, _materialDataList);
        }

        private void btCancelClick(object sender, EventArgs e)
        {
            // While the tree view is busy, Cancel only stops its work and leaves the dialog open;
            // a later Cancel, once it is idle, closes with DialogResult.Cancel.
            if (Form.tvAmperages.IsBusy)
            {
                Form.tvAmperages.Cancel();
                return;
            }
            Form.DialogResult = DialogResult.Cancel;
        }

        private void btOKClick(object o, EventArgs e)
        {
            Form.DialogResult = DialogResult.OK;
        }

        private void FormKeyPressed(object o, KeyEventArgs e)
        {
            // Each key acts only when its matching button is enabled, so the keyboard cannot get
            // past a disabled OK or Cancel.
            if (e.KeyData == Keys.Return)
            {
                if (Form.btnOk.Enabled)
                    btOKClick(Form.btnOk, new EventArgs());
            }
            else if (e.KeyData == Keys.Escape)
            {
                if (Form.btnCancel.Enabled)
                    btCancelClick(Form.btnCancel, new EventArgs());
            }
        }

        private void TreeViewCompleted(object sender, EventArgs e)
        {
            
        }

        private void TreeViewAfterCheck(object sender, DevComponents.AdvTree.AdvTreeCellEventArgs e)
        {
            
        }
        #endregion
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.KeyDown += FormKeyPressed;
            Form.Shown += FormShown;
            Form.btnCancel.Click += btCancelClick;
            Form.btnOk.Click += btOKClick;
            Form.tvAmperages.Completed += TreeViewCompleted;
            Form.tvAmperages.AfterCheck += TreeViewAfterCheck;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Removes every handler attached in HandleEvents, so the form stops calling into this
            // manager.
            Form.tvAmperages.AfterCheck -= TreeViewAfterCheck;
            this.Form.btnOk.Click -= btOKClick;
            this.Form.btnCancel.Click -= btCancelClick;
            Form.tvAmperages.Completed -= TreeViewCompleted;
            this.Form.Shown -= FormShown;
            this.Form.KeyDown -= FormKeyPressed;
        }

        public override void Load()
        {
            base.Load();
            
        }

        protected override void Trad()
        {
            base.Trad();

            // The current caption serves as the lookup key and is replaced by its translation.
            Form.Text = Traduction.TradWord(Form.Text);
        }

        public override void Dispose()
        {
            base.Dispose();

        }
    }
}
