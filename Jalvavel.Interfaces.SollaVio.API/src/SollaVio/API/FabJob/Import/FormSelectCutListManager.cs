/*
 * Lets the user pick a cut list from a project status response and edit the import options for it.
 * The constructor fills a checkable list sorted by numeric ID, then adds its columns. The check
 * handler keeps at most one row checked and enables Options only while one is checked. Options
 * opens the import options dialog on the same ImportOptions object, so edits there reach whoever
 * holds it. Ok and Cancel set DialogResult before closing, and the caller reads SelectedCutList
 * afterwards.
 */
using Jalvavel.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa;

namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
    public sealed class FormSelectCutListManager : FormBaseDialogManager<FormSelectCutList>
    {
        /// <summary>
        /// Rebuilt on every read from the Text (the cut-list ID) of each checked row, so it is
        /// empty when nothing is checked.
        /// </summary>
        public List<string> SelectedCutList
        {
            get
            {
                List<string> cutLists = new List<string>();
                foreach (System.Windows.Forms.ListViewItem item in this.Form.lvCutList.ListView.CheckedItems)
                    cutLists.Add(item.Text);

                return cutLists;
            }
        }
        private ImportOptions Options;

        public FormSelectCutListManager(List<Resp.fsresGetProjectStatus_CutList> bradavanCutLists, ImportOptions options) {
            this.Options = options;
            try
            {
                this.SetTradControlRecursifException(Form.Text);
                Form.Text = "Cut Lists";
                this.Form.lvCutList.BeginUpdate();
                this.Form.lvCutList.ListView.Items.Clear();

                // Sorting on the integer value puts "9" before "10", where string order would
                // reverse them; int.MaxValue is the fallback passed to ToInt32, so an ID that gets
                // it sorts last.
                foreach (Resp.fsresGetProjectStatus_CutList cutList in bradavanCutLists.OrderBy(k => k.CutListID.ToInt32(int.MaxValue)))
                {
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
                    item.Text = cutList.CutListID;
                    item.Name = cutList.CutListID;
                    item.SubItems.Add(new System.Windows.Forms.ListViewItem.ListViewSubItem(item, cutList.CutListName));
                    item.SubItems.Add(new System.Windows.Forms.ListViewItem.ListViewSubItem(item, cutList.DateCreated.ToShortDateString()));
                    // Rows start unchecked, so Options stays disabled, as set in the designer,
                    // until the user checks one.
                    item.Checked = false;
                    this.Form.lvCutList.ListView.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                // A failure while filling empties the list rather than leaving it half built, and
                // the error is shown; the dialog still opens.
                this.Form.lvCutList.ListView.Items.Clear();
                MessageBox.Show(ex);
            }
            finally
            {
                // EndUpdate sits in finally so it always pairs with BeginUpdate, even after an
                // exception.
                this.Form.lvCutList.EndUpdate();
            }
            // The columns match the subitems added above: ID, then name, then date, with widths in
            // pixels.
            this.form.lvCutList.ListView.Columns.Add("CutList", 100);
            this.form.lvCutList.ListView.Columns.Add("CutListName", 250);
            this.form.lvCutList.ListView.Columns.Add("DateCreated", 100);
            this.controlExceptionList = new List<Object>() { this.form.lvCutList.ListView.Columns[0] };
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.btnOptions.Click += btnOption_Click;
            this.form.btnOk.Click += btnOk_Click;
            this.form.btnCancel.Click += btnCancel_Click;
            this.form.lvCutList.ListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(lvCutList_ItemChecked);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing a new delegate works because delegates compare equal by target and method.
            this.form.lvCutList.ListView.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(lvCutList_ItemChecked);
            this.form.btnCancel.Click -= btnCancel_Click;
            this.form.btnOk.Click -= btnOk_Click;
            this.form.btnOptions.Click -= btnOption_Click;
        }

        private void lvCutList_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            // Example: A is checked and the user checks B, so the count is 2. Every row is
            // unchecked, and each uncheck re-enters this handler with a count of 1 or less. Then,
            // if exactly one row is selected, that row is checked again, leaving that row alone or
            // nothing.
            if (this.form.lvCutList.ListView.CheckedItems.Count > 1)
            {
                foreach (System.Windows.Forms.ListViewItem item in this.form.lvCutList.ListView.Items)
                    item.Checked = false;

                if (this.form.lvCutList.ListView.SelectedItems != null && this.form.lvCutList.ListView.SelectedItems.Count == 1)
                {
                    foreach (System.Windows.Forms.ListViewItem item in this.form.lvCutList.ListView.SelectedItems)
                        item.Checked = true;
                }
            }
            this.Form.btnOptions.Enabled = (this.form.lvCutList.ListView.CheckedItems.Count > 0);
        }

        /// <summary>
        /// Setting DialogResult before Close lets the caller tell OK from Cancel.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void btnOption_Click(object sender, EventArgs e)
        {
            // The same Options instance is passed, so changes made there persist after it closes;
            // false opens it editable.
            FormImportOptionsManager frmOptions = new FormImportOptionsManager(this.Options, false);
            try
            {
                frmOptions.Load();
                frmOptions.HideConnectionTab(false);
                frmOptions.ShowDialog();
            }
            finally
            {
                // Disposing in finally frees the options dialog even if ShowDialog throws.
                frmOptions?.Dispose();
            }
        }
    }
}
