/*
 * Drives the feedback-error view of the mismatch manager. It toggles which row kinds the grid
 * shows, builds the grid columns once, tracks the selected master row and fills the detail panel
 * for it. A toggle click clears the selection, flips the paired check buttons so that at least one
 * stays on, and reloads the grid; GetBars then passes those check states to the details table. A
 * grid selection change resolves the master row into CurrentFFESelectedBar. UpdateFFEBarDetails
 * draws the panel from that row and ends with FillFFECorrect, and the status buttons write a flag
 * onto the row. ffeFlag2 blocks both the toggle and the status change, and isLoadingFFE blocks
 * selection tracking and the correction step.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Feedback.FeedbackError;
using NormeLin.Plm.Feedback.FeedBackFbkError;
using Jalvavel.Forms.Data;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFixMissmatchManager : FormStandardManager<FormFixMissmatch>
    {
        /// <summary>
        /// The two toggles are kept from both being off: turning one off forces the other on.
        /// Example: errors off and bundles on, then clicking bcbBundlesFFE sets errors on and
        /// bundles off. Turning a toggle on leaves the other as it was.
        /// </summary>
        private void bcbShowItems_ItemClick(object sender, EventArgs e)
        {
            // The selection is cleared and the panel emptied before the reload, so the panel never
            // shows a row the new filter may hide.
            CurrentFFESelectedBar = null;
            UpdateFFEBarDetails();
            var bcb = sender as ButtonItem;
            if (bcb != null && !ffeFlag2)
            {
                bool showErrors = Form.btnShowErrorsFFE.Checked;
                bool showBundles = Form.btnShowBundlesFFE.Checked;
                string name = bcb.Name;
                if (name == "bcbBundlesFFE")
                {
                    if (showBundles)
                        Form.btnShowErrorsFFE.Checked = true;
                    Form.btnShowBundlesFFE.Checked = !showBundles;
                }
                else if (name == "bcbShowErrorsFFE")
                {
                    if (showErrors)
                        Form.btnShowBundlesFFE.Checked = true;
                    Form.btnShowErrorsFFE.Checked = !showErrors;
                }
            }
            // This runs even when the sender is not a ButtonItem or ffeFlag2 is set, so every
            // click ends in a grid reload.
            UpdateOnlyFFE = true;
            Form.dgvRawFeedbackFFE.LoadDataAuto();
        }

        /// <summary>
        /// The columns are ensured first, because SetStylesFFBTable returns at once after its first
        /// run. The check states are pushed to the table on each call, but the binding source gets
        /// the table only while it has none, so later calls never rebind it. Any exception is shown
        /// in a message box, not thrown.
        /// </summary>
        private void GetBars()
        {
            SetStylesFFBTable();
            try
            {
                if (ffeDetailsTable is null) return;
                ffeDetailsTable.ShowBundles(Form.btnShowBundlesFFE.Checked);
                ffeDetailsTable.ShowErrors(Form.btnShowErrorsFFE.Checked);
                if (Form.bsFeedbackFbkError.DataSource is null)
                    Form.bsFeedbackFbkError.DataSource = ffeDetailsTable;
            }
            catch (Exception er)
            {
                MessageBox.Show(er);
            }
        }

        private void SetStylesFFBTable()
        {
            // Any existing column counts as done, so the column set is built at most once per
            // grid.
            if (Form.dgvRawFeedbackFFE.Columns.Count > 0)
            {
                return;
            }

            var imgColumn = SP_DataGridViewColumn.AddImageColumn("ImageType", SP_ImageColumnType.Plm_GlobalTypesFeedbacksRows, true);
            var fileColumn = SP_DataGridViewColumn.AddTextBoxColumn("FilNam", "FilterOff", true);
            fileColumn.ValueType = typeof(string);
            var nodePlnSaiColumn = SP_DataGridViewColumn.AddNodeColumn();
            // The node column indents the text of the column after it, which is operationColumn in
            // the AddRange order below.
            nodePlnSaiColumn.IndentNextColumnText = true;
            // This is a plain WinForms column, not a helper one, bound to WS_NAM under the column
            // name "Notes".
            var operationColumn = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "WS_NAM",
                HeaderText = Traduction.TradWord("Opérations"),
                Name = "Notes",
                Width = 280,
                ValueType = typeof(string)
            };
            var stampColumn = SP_DataGridViewColumn.AddIntegerInputColumn("Shape", "FilterOn", true);
            stampColumn.Width = 60;
            stampColumn.HeaderText = Traduction.TradWord("Opération");
            stampColumn.Frozen = false;
            var dayColumn = SP_DataGridViewColumn.AddDateTimeColumn("_Warn_STP_Day", "FilterOn", true);
            dayColumn.HeaderText = Traduction.TradWord("Date");
            dayColumn.Width = 120;
            var dayColumn2 = SP_DataGridViewColumn.AddDateTimeColumn("DataAdded", "FilterOn", true);
            dayColumn2.HeaderText = Traduction.TradWord("Modif En Producion");
            dayColumn2.Width = 120;

            var custColumn = SP_DataGridViewColumn.AddTextBoxColumn("CU_NAM", "FilterOn", true);
            custColumn.HeaderText = Traduction.TradWord("Client");
            custColumn.ValueType = typeof(string);
            var refColumn = SP_DataGridViewColumn.AddTextBoxColumn("ExtItemName", "FilterOn", true);
            refColumn.HeaderText = Traduction.TradWord("Référence");
            refColumn.ValueType = typeof(string);
            var userMProdColumn = SP_DataGridViewColumn.AddTextBoxColumn("DB_CreatUst_Mprod", "FilterOn", true);
            userMProdColumn.HeaderText = Traduction.TradWord("Utilisateur Mprod");
            userMProdColumn.ValueType = typeof(string);

            var meteColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("LenPln", "FilterOn", Param.Unite, MeasurementType.Length, true);
            meteColumn.HeaderText = Traduction.TradWord("Métrés Pl.");
            meteColumn.VideSiZero = true;
            var meteColumn2 = SP_DataGridViewColumn.AddTextBoxMesureColumn("LenSCd", "FilterOn", Param.Unite, MeasurementType.Length, true);
            meteColumn2.HeaderText = Traduction.TradWord("Métrés Cd.");
            meteColumn2.VideSiZero = true;

            var ctrlModeColumn = SP_DataGridViewColumn.AddTextBoxColumn("CtrlTyp", "FilterOn", true);
            ctrlModeColumn.HeaderText = Traduction.TradWord("Mode ctrl.");
            ctrlModeColumn.ValueType = typeof(string);
            // The array order sets the display order, and the node column relies on
            // operationColumn coming straight after it.
            Form.dgvRawFeedbackFFE.Columns.AddRange(new DataGridViewColumn[]{
                imgColumn,
                fileColumn,
                nodePlnSaiColumn,
                operationColumn,
                stampColumn,
                dayColumn,
                dayColumn2,
                custColumn,
                refColumn,
                userMProdColumn,
                meteColumn,
                meteColumn2,
                ctrlModeColumn
            });
        }

        private void RowHeaderTableOTPlanifierChangeSelection(object sender, EventArgs e)
        {
            // Selection changes raised while data loads are ignored, so the selected bar only
            // follows what the user picks.
            if (!isLoadingFFE) UpdateFFEBarData();
        }

        private void UpdateFFEBarData()
        {
            // Only the first selected row counts. A detail row stands for its Parent master row,
            // and a master row stands for itself.
            if (Form.dgvRawFeedbackFFE.SelectedRow.Count > 0)
            {
                var row = Form.dgvRawFeedbackFFE.SelectedRow[0].DataBoundItem as FeedbackErrorHBaseRow;
                if (row != null)
                {
                    FeedbackErrorHMasterRow bar = row is FeedbackErrorHDetailRow ? ((FeedbackErrorHDetailRow)row).Parent : (FeedbackErrorHMasterRow)row;
                    if (bar != null)
                    {
                        CurrentFFESelectedBar = bar;
                        // The early return keeps the current bar whenever a row resolves. If rows
                        // are selected but nothing resolves (not a FeedbackErrorHBaseRow, or a
                        // null parent), the previous bar stays. It is only cleared when no row is
                        // selected.
                        return;
                    }
                }
            }
            else
            {
                CurrentFFESelectedBar = null;
            }
        }

        private void UpdateFFEBarDetails()
        {
            // Layout and painting stay suspended for the whole update and resume in reverse order
            // before one refresh, so the many text changes repaint once.
            Form.pnlBarDetailsFFE.SuspendLayout();
            Form.pnlBarDetailsFFE.SuspendPaint = true;
            // The four reported-value boxes go back to the default background on every pass,
            // whatever the selection.
            Form.tbRemonteMatFFE.BackColor = System.Drawing.SystemColors.Control;
            Form.tbRemonteLenFFE.BackColor = System.Drawing.SystemColors.Control;
            Form.tbRemonteTrtFFE.BackColor = System.Drawing.SystemColors.Control;
            Form.tbRemontePrfFFE.BackColor = System.Drawing.SystemColors.Control;
            if (CurrentFFESelectedBar is null)
            {
                Form.tbRemonteWSFFE.Text = string.Empty;
                Form.tbRemonteSummaryFFE.Text = string.Empty;
                Form.tbExpectPrfFFE.Text = string.Empty;
                Form.tbRemontePrfFFE.Text = string.Empty;
                Form.tbExpectPrfFFE.Text = string.Empty;
                Form.tbRemonteMatFFE.Text = string.Empty;
                Form.tbExpectMatFFE.Text = string.Empty;
                Form.tbRemonteTrtFFE.Text = string.Empty;
                Form.tbExpectTrtFFE.Text = string.Empty;
                Form.tbRemonteLenFFE.Text = string.Empty;
                Form.wbDiaBoxFFE.Text = string.Empty;
                Form.wbDiaBoxFFE.Image = null;
                Form.wbDiaBoxFFE.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Default;
            }
            else
            {
                Form.tbRemonteWSFFE.Text = currentFFESelectedBar.WS_NAM.ToString();
                Form.tbRemonteSummaryFFE.Text = currentFFESelectedBar.ITM_SUM.ToString();
                Form.tbRemontePrfFFE.Text = currentFFESelectedBar.PRF_DIS.ToString();
                // Expected values come from the row's indexer with a null-conditional, so a
                // missing value leaves the box empty instead of throwing.
                Form.tbExpectPrfFFE.Text = currentFFESelectedBar["PlanningProbability"]?.ToString();
                Form.tbRemonteMatFFE.Text = currentFFESelectedBar.MAT_DIS.ToString();
                Form.tbExpectMatFFE.Text = currentFFESelectedBar["100_MAT"]?.ToString();
                Form.tbRemonteTrtFFE.Text = currentFFESelectedBar.TRT_DIS.ToString();
                Form.tbExpectTrtFFE.Text = currentFFESelectedBar["100_TRT"]?.ToString();
                string evalution = string.Empty;
                // The length is turned into a string and parsed back. If parsing fails the box
                // stays empty; otherwise the value is converted and followed by the unit label,
                // e.g. len 2.5 becomes "SetVal(2.5) sLibUnit()".
                if (double.TryParse(currentFFESelectedBar?.ITM_LEN.ToString(), out double len))
                {
                    evalution = string.Format("{0} {1}", unitConverter.SetVal(len), unitConverter.sLibUnit());
                }
                Form.tbRemonteLenFFE.Text = evalution;
                // Rows that already have a treatment flag get the status box, and Panel2 is
                // collapsed. Nothing here expands it again for untreated rows.
                if (currentFFESelectedBar.StateFlag != FeedbackErrorHBaseRow.FbkErrorRowTrtFlag.None)
                {
                    Form.collapsibleSplitContainer2.Panel2Collapsed = true;
                    // The icon follows the row type: DataWarning, then OperationError, then any
                    // other type falls to "YellowFdk".
                    if (currentFFESelectedBar.Type == FeedbackErrorHBaseRow.FbkErrorRowType.DataWarning)
                    {
                        Form.wbDiaBoxFFE.Image = Form.ilLargeIcons.Images["feedback"];
                    }
                    else if (currentFFESelectedBar.Type == FeedbackErrorHBaseRow.FbkErrorRowType.OperationError)
                    {
                        Form.wbDiaBoxFFE.Image = Form.ilLargeIcons.Images["feedbackErr"];
                    }
                    else
                    {
                        Form.wbDiaBoxFFE.Image = Form.ilLargeIcons.Images["YellowFdk"];
                    }

                    // Green marks an Integrated row; every other non-None flag, such as Waiting,
                    // shows yellow.
                    if (currentFFESelectedBar.StateFlag == FeedbackErrorHBaseRow.FbkErrorRowTrtFlag.Integrated)
                    {
                        Form.wbDiaBoxFFE.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Green;
                    }
                    else
                    {
                        Form.wbDiaBoxFFE.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Yellow;
                    }
                    // A Control source gets the tracking-error heading with the controller label;
                    // any other source gets the suggestion heading with the system label.
                    if (currentFFESelectedBar.Source == FeedbackErrorHBaseRow.FbkErrorRowSource.Control)
                    {
                        Form.wbDiaBoxFFE.Text = string.Format("{0}{1}", "<font size=\"+4\"><b>" + Traduction.TradWord("Erreur de suivi") + "</b></font>", "<br />" + string.Format("{0}", Traduction.TradWord("Contrôleur")));
                    }
                    else
                    {
                        Form.wbDiaBoxFFE.Text = string.Format("{0}{1}", "<font size=\"+4\"><b>" + Traduction.TradWord("Suggestion de suivi") + "</b></font>", "<br />" + string.Format("{0}", Traduction.TradWord("Système")));
                    }
                }
                else
                {
                    Form.wbDiaBoxFFE.Image = null;
                    Form.wbDiaBoxFFE.Text = string.Empty;
                    Form.wbDiaBoxFFE.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Default;
                }
            }
            // This runs in both branches, before painting resumes, so the correction display is
            // updated in the same suspended pass.
            FillFFECorrect();
            Form.pnlBarDetailsFFE.SuspendPaint = false;
            Form.pnlBarDetailsFFE.ResumeLayout();
            Form.pnlBarDetailsFFE.Refresh();
        }

        private void FillFFECorrect()
        {
            // The correction display is refreshed even during loading; only the unlock steps below
            // wait until loading has finished.
            DisplayFFECorrect();
            if (isLoadingFFE) return;
            var row = currentFFESelectedBar;
            // Only an untreated row (flag None) turns on the urgent state and allows the
            // correction to be locked.
            if (row != null && row.StateFlag == FeedbackErrorHBaseRow.FbkErrorRowTrtFlag.None)
            {
                ChangedUrgent(true);
                SetCorrectionCanBeLock(true);
            }
        }

        private void RefreshFFEBarSelection(object sender, EventArgs e)
        {
            var bt = sender as ButtonX;
            if (bt != null)
            {
                // Status changes are ignored while ffeFlag2 is set, the same guard the toggle
                // handler uses.
                if (!ffeFlag2)
                {
                    try
                    {
                        var bar = CurrentFFESelectedBar;
                        // Waiting is the default. Only btnSelectBestChoiceFFE marks the row
                        // Integrated.
                        var flag = FeedbackErrorHBaseRow.FbkErrorRowTrtFlag.Waiting;
                        if (bt.Name == "btnSelectBestChoiceFFE")
                            flag = FeedbackErrorHBaseRow.FbkErrorRowTrtFlag.Integrated;
                        // With no selected bar this call throws, and the catch below shows the
                        // error.
                        CurrentFFESelectedBar.SetStatus(flag);
                        // The bar is kept in a local first, so it can be set to null and back, and
                        // whatever the property does on each assignment runs against the new
                        // status.
                        CurrentFFESelectedBar = null;
                        CurrentFFESelectedBar = bar;
                        // A grid repaint is enough to show the new status, because the row object
                        // itself was changed.
                        Form.dgvRawFeedbackFFE.Refresh();
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err);
                    }

                }
            }
        }
        private void UDCTRLFFE()
        {
            // The work-station query is rebuilt from the current company ID, so it has to be
            // called again whenever the company changes.
            Form.dbstbWsWithQrtFFE.Requete = FeedBackFbkError_Factory.GetWSErrorQuery(CurrentCompany.ID);
        }
    }
}
