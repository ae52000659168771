/*
 * Runs the feedback type filter dialog. It fills a checkbox list from a Feedback_Type_Table and
 * lets the user check none, all or the inverse. On Apply it rebuilds SelectedFeedbackType from the
 * checked rows. A caller sets SelectedFeedbackType before the form loads to pre-check rows, then
 * reads it back when the dialog result is OK. Event wiring is split into paired attach and detach
 * overrides that must stay in step.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.Feedback_Type;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public class FormConfigureFeedbackTypeFilterManager : FormManager<FormConfigureFeedbackTypeFilter>
    {
        Feedback_Type_Table feedbackTypeTable;

        /// <summary>
        /// Used both ways: read at load to pre-check rows, and replaced at Apply. It starts empty,
        /// so with no preset every row starts unchecked.
        /// </summary>
        public List<int> SelectedFeedbackType { get; set; } = new List<int>();

        public FormConfigureFeedbackTypeFilterManager(Feedback_Type_Table feedbackTypeTable)
            : base()
        {
            this.feedbackTypeTable = feedbackTypeTable;
            this.form.Text = ValvoNia.Base.Traduction.TradWord(form.Text);
        }


        protected override void HandleEvents()
        {
            this.form.Load += form_Load;

            this.form.btnNone.Click += this.btnNone_Click;
            this.form.btnAll.Click += this.btnAll_Click;
            this.form.btnInvers.Click += this.btnInvers_Click;
            this.form.btnApply.Click += this.btnApply_Click;
            this.form.btnQuit.Click += this.btnQuit_Click;
        }

        /// <summary>
        /// Mirrors HandleEvents one for one; a handler attached there but not removed here would
        /// keep firing into this manager.
        /// </summary>
        protected override void UnhandleEvents()
        {
            this.form.Load -= form_Load;

            this.form.btnNone.Click -= this.btnNone_Click;
            this.form.btnAll.Click -= this.btnAll_Click;
            this.form.btnInvers.Click -= this.btnInvers_Click;
            this.form.btnApply.Click -= this.btnApply_Click;
            this.form.btnQuit.Click -= this.btnQuit_Click;
        }

        private void form_Load(object sender, EventArgs e)
        {
            // Clearing first means a repeated Load rebuilds the list instead of appending
            // duplicate rows.
            this.form.lstvFeedbackType.Items.Clear();
            foreach (var displayedBudget in this.feedbackTypeTable)
            {
                // The second column holds the id as text in the zero-width colFeedbackTypeId
                // column; Apply parses it back from SubItems[1].
                var itemEtat = new ListViewItem(new[] {
                    displayedBudget.FDB_TYP_NAM.ToString(),
                    displayedBudget.FDB_TYP_ID.ToString()
                });
                // Example: with SelectedFeedbackType holding 3 and 7, a row whose id converts to 7
                // starts checked.
                if (this.SelectedFeedbackType.Contains(displayedBudget.FDB_TYP_ID.ToInt32()))
                {
                    itemEtat.Checked = true;
                }

                this.form.lstvFeedbackType.Items.Add(itemEtat);
            }
        }

        private void btnNone_Click(object sender, EventArgs e)
        {
            this.SetUpItems(this.form.lstvFeedbackType, false);
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            this.SetUpItems(this.form.lstvFeedbackType, true);
        }

        private void btnInvers_Click(object sender, EventArgs e)
        {
            this.InverItems(this.form.lstvFeedbackType);
        }

        private void SetUpItems(ListView listView, Boolean bCheck)
        {
            foreach (ListViewItem item in listView.Items)
            {
                item.Checked = bCheck;
            }
        }

        private void InverItems(ListView listView)
        {
            foreach (ListViewItem item in listView.Items)
            {
                item.Checked = !item.Checked;
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Cleared first so unchecked rows drop out; ids whose text fails to parse are skipped,
            // so the list may end up shorter than the count of checked rows.
            this.SelectedFeedbackType.Clear();
            foreach (ListViewItem item in this.form.lstvFeedbackType.CheckedItems)
            {
                if (Int32.TryParse(item.SubItems[1].Text, out int feedbackTypeId))
                {
                    this.SelectedFeedbackType.Add(feedbackTypeId);
                }
            }
            // When the form is shown with ShowDialog, setting DialogResult closes it and hands OK
            // back to the caller.
            this.form.DialogResult = DialogResult.OK;
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            // SelectedFeedbackType is left untouched here, so the caller keeps the selection it
            // had before the dialog opened.
            this.form.DialogResult = DialogResult.Abort;
        }
    }
}
