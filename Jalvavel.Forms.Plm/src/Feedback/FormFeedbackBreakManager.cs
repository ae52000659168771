/*
 * Drives an edit form for one feedback break record. New builds an empty table with one detached
 * row holding the given name, Open loads the record by its integer key, and AfterOpenAndNew, run
 * after either path, registers the table with SpDatabase and binds the row to the form. The lock
 * key follows the row's FBR_ID. It is set on open and again after a new record is first saved.
 * Delete, Cancel and BeforeClose all work on the same shared table and row fields.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Feedback {
    public class FormFeedbackBreakManager : FormStandardManager<FormFeedbackBreak> {

        NormeLin.Plm.Feedback.FeedbackBreak_Table feedbackBreakTable;
        NormeLin.Plm.Feedback.FeedbackBreak_Row feedbackBreakRow;

        public FormFeedbackBreakManager() {
            ChampObligatoire(Form.tbName);

            LockStandard = new NormeLin.Base.Lock.LockStandard(Form.Name, global::aps.aicm(478563));
        }



        protected override void New(string name) {
            base.New(name);

            feedbackBreakTable = NormeLin.Plm.Feedback.FeedbackBreak_Factory.GetEmptyTable();
            feedbackBreakRow = new NormeLin.Plm.Feedback.FeedbackBreak_Row(feedbackBreakTable.GetTable());

            // Cuts the name to 31 characters, the same limit later set on tbName, so a
            // 40-character name keeps its first 31; a null name passes through unchanged.
            if (name != null && name.Length > 31) {
                name = name.Substring(0, 31);
            }

            feedbackBreakRow.FBR_NAME = name;
            feedbackBreakTable.NewRow(feedbackBreakRow);
        }

        protected override void Open(string Key) {
            base.Open(Key);

            feedbackBreakTable = NormeLin.Plm.Feedback.FeedbackBreak_Factory.GetById(Key.ToInt32(-1), null);
            // Needs the lookup to return a row, since FBR_ID is read from it on the next line for
            // the lock key.
            feedbackBreakRow = feedbackBreakTable.GetFirst();

            LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(feedbackBreakRow.FBR_ID.ToString());
        }

        protected override void AfterOpenAndNew() {
            base.AfterOpenAndNew();

            Form.tabStrip.SelectedTab = Form.tiGeneral;
            Form.tbName.MaxLength = 31;
            SpDatabase.Add(feedbackBreakTable);
            Form.bsFeedbackBreakRow.DataSource = feedbackBreakRow;
        }

        protected override void Delete(System.ComponentModel.CancelEventArgs e) {
            base.Delete(e);
            // Removes the row only when both the table and the row have been set by New or Open.
            if (feedbackBreakTable != null) {
                if (feedbackBreakRow != null) {
                    feedbackBreakTable.Remove(feedbackBreakRow);
                }
            }
        }

        protected override void Cancel() {
            // A row that is still detached was never added to the table, so the form is rebound to
            // the table's first row instead.
            if (feedbackBreakRow.State == System.Data.DataRowState.Detached) {
                feedbackBreakRow = feedbackBreakTable.GetFirst();
                Form.bsFeedbackBreakRow.DataSource = feedbackBreakRow;
            }
        }

        protected override void FormVisible() {
            base.FormVisible();
            // If tbName cannot take focus yet, making it the active control gives it focus once
            // the form can.
            if (!Form.tbName.Focus()) {
                Form.ActiveControl = Form.tbName;
            }
        }

        protected override void AfterSave() {
            base.AfterSave();
            // A new record's lock key is set here from FBR_ID after saving, since Open set it only
            // for existing records.
            if (bEnCreation) {
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(feedbackBreakRow.FBR_ID.ToString());
            }
        }

        protected override void BeforeClose() {
            if (feedbackBreakRow != null) {
                // Detached or added rows give no Retour, so only a row already present in the
                // table and not newly added returns its id and name.
                if (feedbackBreakRow.State != System.Data.DataRowState.Detached) {
                    if (feedbackBreakRow.State != System.Data.DataRowState.Added) {
                        Retour = new ElnoRa.Data.FormRetour(feedbackBreakRow.FBR_ID.ToString(), feedbackBreakRow.FBR_NAME.ToString());
                    }
                }
            }
            base.BeforeClose();
        }
        protected override void HandleEvents() {
            base.HandleEvents();
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();
        }

        protected override void Trad() {
            base.Trad();
        }
    }

}
