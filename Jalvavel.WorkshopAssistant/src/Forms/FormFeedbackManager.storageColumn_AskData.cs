/*
 * Supplies the lookup data for the feedback manager's search columns and builds the bundle grid's
 * column set. When a storage column asks for data, the current bars row is resolved and stock
 * tracking is loaded either from the stock interface or from the backend stock API, which is
 * lazily created once and kept in _stockApiCaller. API results are turned into a dictionary keyed
 * by heat number, stored on the row, and handed with the list to the helper that builds the
 * column's command. The two other lookup handlers choose between a storage-specific query and a
 * company-wide query. InitializeDataGridViewBundles clears and re-adds every bundle column, and
 * the flags _isEditing, _cncManager, _isBusy, _isStockLoaded and _autoControlEnabled decide which
 * optional columns appear, so they must be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Location;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Forms.Metro;
using Jalvavel.Forms.Plm.Feedback;
using Jalvavel.Forms.Plm.Stock;
using ZalneBex.Enums.Feedback;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.WorkshopAssistant.Modules;
using Jalvavel.WorkshopAssistant.ScanMode;
using MessageBox = ElnoRa.MessageBox;
using Debugger = System.Diagnostics.Debugger;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, 
        IWorkstationSwitch
    {
        #region Form

        /// <summary>
        /// Runs when a DbSearchTextBoxColumn asks for its data. Only the sender's Command is
        /// filled, from the stock tracking of the row that is current in the bars binding source.
        /// Errors raised inside the API branch are shown to the user, and execution still goes on
        /// to build the command. Any other error is only logged, so the user sees no message for
        /// it.
        /// </summary>
        private void storageColumn_AskData(object sender, EventArgs e)
        {
            // If the sender is not a DbSearchTextBoxColumn, column is null and the next assignment
            // throws a NullReferenceException, which the outer catch logs.
            var column = sender as DbSearchTextBoxColumn;
            var viewFeedbackManRow = Form.viewFeedbackManBar_TableBindingSource.Current as View_Feedback_Man_Row;
            // The query text is emptied before the command is built, so an old query from a
            // previous row cannot remain on the column.
            column.Requete = string.Empty;
            try
            {
                // Both values start as null. On the stock-interface path dictionaryValue is never
                // assigned, and after a caught API failure either value can still be null when the
                // command is built.
                PcsStockInfoList pcsStockInfoList = null;
                Dictionary<string, StockInfo> dictionaryValue = null;
                if (!Context.CompanyStockManagement)
                {
                    // Without company stock management, the stock interface is queried with a
                    // one-element array holding only the current row.
                    pcsStockInfoList = StockInterfaceHelper.GetFromStockInterface(Context, new[]
                    {
                        viewFeedbackManRow
                    });
                }
                else
                {
                    try
                    {
                        // The caller is created on the first request and reused for every later
                        // request made through this manager.
                        if (_stockApiCaller == null)
                        {
                            _stockApiCaller = new BackendApiCallerStockMgr(Context, ContributorRole.None);
                        }

                        // A null result skips the dictionary building, so the row keeps its
                        // previous stock info and the command gets a null list and a null
                        // dictionary.
                        pcsStockInfoList = StockInterfaceHelper.GetAvailableTrackings(_stockApiCaller, Context, viewFeedbackManRow);
                        if (pcsStockInfoList != null)
                        {
                            // The dictionary is filled in the sorted order above, so the first
                            // entry for each heat number gets the plain key and later entries get
                            // numbered keys.
                            dictionaryValue = new Dictionary<string, StockInfo>();
                            // The second OrderByDescending becomes the primary key, so stock is
                            // ordered by location, highest first. LINQ ordering is stable, so rows
                            // with the same location keep the earlier quantity order, highest
                            // first, which acts as the tie-breaker. Distinct runs before sorting, so equal entries
                            // appearing under several matches for this row's PcsId are listed
                            // once.
                            foreach (StockInfo stockInfo in pcsStockInfoList
                                         .Where(psi => viewFeedbackManRow.PcsId == psi.PcsId).SelectMany(psi => psi.StockInfos)
                                         .Distinct().OrderByDescending(si => si.Quantity)
                                         .OrderByDescending(si => si.Location))
                            {
                                // Duplicate heat numbers get a numbered suffix. For three entries
                                // with heat number H1, the first finds no matching key and is
                                // stored as "H1". The second counts one match, finds "H1 (1)" free
                                // and uses it. The third also counts one match, because only "H1"
                                // equals the base key, so it steps past the taken "H1 (1)" to "H1
                                // (2)". A null heat number reaches Add as a null key and throws,
                                // and the generic catch below reports that error.
                                var key = stockInfo.HeatNumber;
                                // The count ignores case while the dictionary's own key comparison
                                // does not. After "H1" and "h1" have both been stored, a third
                                // "H1" counts two matches and starts its search at "H1 (2)".
                                var quantityConsumedCount =
                                    dictionaryValue.Count(di => string.Equals(di.Key, key, StringComparison.OrdinalIgnoreCase));
                                // With no match ignoring case there is no exact match either, so
                                // the plain key is always free and Add cannot collide.
                                if (quantityConsumedCount > 0)
                                {
                                    // The loop increases the number until the suffixed key is
                                    // unused. This also covers a real heat number that already
                                    // looks like "H1 (1)".
                                    while (dictionaryValue.ContainsKey($"{key} ({quantityConsumedCount})"))
                                    {
                                        quantityConsumedCount++;
                                    }
                                    key = $"{key} ({quantityConsumedCount})";
                                }
                                dictionaryValue.Add(key, stockInfo);
                            }
                            // The row receives the whole heat-number dictionary built above, not a
                            // single entry.
                            viewFeedbackManRow.SetStockInfoWithIds(dictionaryValue);
                        }
                    }
                    catch (ApiException apiException)
                    {
                        // A 404 from the API means there is no stock for this row. The row gets an
                        // empty dictionary and no message is shown, while the local list and
                        // dictionary stay null.
                        if (apiException.StatusCode == HttpStatusCode.NotFound)
                        {
                            viewFeedbackManRow.SetStockInfoWithIds(new Dictionary<string, StockInfo>());
                        }
                        else
                        {
                            // Every other API status is reported to the user. The row's stock info
                            // is left as it was.
                            MessageBox.Show(apiException);
                        }
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception);
                    }
                }

                // This is reached on both paths and after caught API errors. The helper receives
                // the list, the row's PcsId, the context unit and the dictionary, which is null on
                // the stock-interface path.
                column.Command = StockInterfaceHelper.GetDbstbTrackingIdCommand(
                    pcsStockInfoList,
                    viewFeedbackManRow.PcsId,
                    Context.Unit,
                    dictionaryValue);

            }
            catch (Exception ex)
            {
                // Failures that escape the inner handling are only written to the log. The
                // debugger break happens only when a debugger is attached, so the user sees
                // nothing.
                Log.WriteLog(ex, "", "");
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }

        /// <summary>
        /// Sets the query of the second search column. A stored INPUT_STR_ID_RMT above zero limits
        /// the lookup to that storage. A missing bound row or a converted id of zero or less falls
        /// back to the query for the context's company.
        /// </summary>
        private void inputNumColumn_AskData(object sender, EventArgs e)
        {
            var vfmr = Form.dgvBars.CurrentRow.DataBoundItem as View_Feedback_Man_Row;

            if (vfmr != null && vfmr.INPUT_STR_ID_RMT.ToInt32(0) > 0)
            {
                _secondSearchColumn.Requete = Location_Factory.GetRequestNameAndIdByStorage(
                    vfmr.INPUT_STR_ID_RMT.ToInt32(0).ToString());
            }
            else
            {
                _secondSearchColumn.Requete = Location_Factory.GetQueryForCompany(Context.CpyId);
            }
        }

        /// <summary>
        /// Uses the current row of dgvBars, not the bars binding source that storageColumn_AskData
        /// reads.
        /// </summary>
        private void storageColumn_AskData_1(object sender, EventArgs e)
        {
            var vfmr = Form.dgvBars.CurrentRow.DataBoundItem as View_Feedback_Man_Row;

            // This works like the input-number lookup but reads INPUT_STR_ID rather than
            // INPUT_STR_ID_RMT, and fills _firstSearchColumn instead of _secondSearchColumn.
            if (vfmr != null && vfmr.INPUT_STR_ID.ToInt32(0) > 0)
            {
                _firstSearchColumn.Requete = Location_Factory.GetRequestNameAndIdByStorage(
                    vfmr.INPUT_STR_ID.ToInt32(0).ToString());
            }
            else
            {
                _firstSearchColumn.Requete = Location_Factory.GetQueryForCompany(Context.CpyId);
            }
        }

        /// <summary>
        /// Rebuilds the bundle grid's columns from scratch. The column order is the order of the
        /// Add calls below, and optional columns depend on the manager's flags and on whether
        /// scheduling is available. Call it after those flags are set, because a later change to a
        /// flag has no effect until this method runs again.
        /// </summary>
        private void InitializeDataGridViewBundles()
        {
            // Automatic column generation is turned off before the data source is set, so only the
            // columns added below appear for the bundle rows.
            Form.dgvBundles.AutoGenerateColumns = false;
            Form.dgvBundles.AllowUserToAddRows = false;
            Form.dgvBundles.EnableButtonNewInBar = false;
            Form.dgvBundles.EnableButtonSupprInBar = false;
            Form.dgvBundles.EditGrid = _scanModeData == null;
            Form.dgvBundles.DataSource = Form.viewFeedbackManBundle_TableBindingSource;
            // The selection checkbox has no DataPropertyName, so it is not bound to any field of
            // the bundle row. It is always the first column.
            var selection = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn()
            {
                Name = "BUNDLE_SELECTION"
            };
            ConfigureSelectionCheckBox(selection);
            // Clearing first lets the method be called again without duplicating columns.
            Form.dgvBundles.Columns.Clear();
            Form.dgvBundles.Columns.Add(selection);
            Form.dgvBundles.RowTemplateHeight = 36;
            // This is the same condition as the inner check in the _isEditing block below. The
            // feedback-done column therefore appears exactly when the theoretical and real cycle
            // time columns do.
            if (_isEditing && (_cncManager == null || _isBusy))
            {
                var feedbackDone = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
                ConfigureSelectionCheckBox(feedbackDone);
                feedbackDone.DataPropertyName = "BUNDLE_FEEDBACK_DONE";
                feedbackDone.Name = "BUNDLE_FEEDBACK_DONE__column";
                Form.dgvBundles.Columns.Add(feedbackDone);
            }
            // These helpers run after the selection and feedback-done columns and before the
            // machine-name column. Anything they add to the grid is placed at that point.
            SetGridViewDetailsLogic(Form.dgvBundles);
            SetGridViewQuandieLogic(Form.dgvBundles);
            SetGridViewColorLogic(Form.dgvBundles);
            // The header is the translation of CURRENT_PROCESS_ID_RMT, but the column shows
            // MachineName.
            Form.dgvBundles.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    HeaderText = Traduction.TradWord(nameof(View_Feedback_Man_Bundle_Row.CURRENT_PROCESS_ID_RMT)),
                    DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.MachineName),
                    Name = nameof(View_Feedback_Man_Bundle_Row.MachineName),
                    ReadOnly = true,
                    Width = 120
                });
            Form.dgvBundles.Columns.Add(
                new DataGridViewTextBoxColumn
                {
                    HeaderText = Traduction.TradWord("RMT_FACTORY_NAME_RMT"),
                    DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.RmtFactoryName),
                    Name = nameof(View_Feedback_Man_Bundle_Row.RmtFactoryName),
                    ReadOnly = true,
                    Width = 120
                });
            Form.dgvBundles.Columns.Add(
                 new DataGridViewTextBoxColumn()
                 {
                     HeaderText = Traduction.TradWord(nameof(View_Feedback_Man_Bundle_Row.INPUT_STR_NAME)),
                     DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.INPUT_STR_NAME),
                     Name = nameof(View_Feedback_Man_Bundle_Row.INPUT_STR_NAME),
                     ReadOnly = true
                 });
            Form.dgvBundles.Columns.Add(
                 new DataGridViewTextBoxColumn()
                 {
                     HeaderText = Traduction.TradWord(nameof(View_Feedback_Man_Bundle_Row.OUTPUT_STR_NAME)),
                     DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.OUTPUT_STR_NAME),
                     Name = nameof(View_Feedback_Man_Bundle_Row.OUTPUT_STR_NAME),
                     ReadOnly = true
                 });
            // Most bound columns take the "__column" suffix in their Name. Code that looks a
            // column up by name has to use the Name given here, which can differ from its
            // DataPropertyName.
            Form.dgvBundles.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    HeaderText = Traduction.TradWord(nameof(View_Feedback_Man_Bundle_Row.INPUT_WEIGHT_NORMALISED)),
                    DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.INPUT_WEIGHT_NORMALISED),
                    Name = $"{nameof(View_Feedback_Man_Bundle_Row.INPUT_WEIGHT_NORMALISED)}__column",
                    ReadOnly = true
                });
            Form.dgvBundles.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    HeaderText = Traduction.TradWord("BUNDLE_INFO_1"),
                    DataPropertyName = "BUNDLE_INFO_1",
                    Name = "BUNDLE_INFO_1__column",
                    ReadOnly = true
                });
            Form.dgvBundles.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    HeaderText = Traduction.TradWord("BUNDLE_INFO_2"),
                    DataPropertyName = "BUNDLE_INFO_2",
                    Name = "BUNDLE_INFO_2__column",
                    ReadOnly = true
                });
            // The header is the piece-weight translation, while the value shown is INPUT_WEIGHT.
            Form.dgvBundles.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    HeaderText = Traduction.TradWord("BARTRANSFER_CH_PIECEWEIGHT"),
                    DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.INPUT_WEIGHT),
                    Name = $"{nameof(View_Feedback_Man_Bundle_Row.INPUT_WEIGHT)}__column",
                    ReadOnly = true
                });
            // The normalised weight is shown as a weight measurement in the unit from Param.Unite,
            // with the unit label displayed.
            var coldtpWeightNormalised = new SPTextBoxMesureColumn
            {
                HeaderText = Traduction.TradWord(nameof(View_Feedback_Man_Bundle_Row.WEIGHT_NORMALISED)),
                DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.WEIGHT_NORMALISED),
                Name = $"{nameof(View_Feedback_Man_Bundle_Row.WEIGHT_NORMALISED)}__column",
                ReadOnly = true,
                Unite = Param.Unite,
                AffichageUnite = true,
                Type = MeasurementType.Poids
            };
            Form.dgvBundles.Columns.Add(coldtpWeightNormalised);
            Form.dgvBundles.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    HeaderText = Traduction.TradWord("BUNDLE_INFO_3"),
                    DataPropertyName = "BUNDLE_INFO_3",
                    Name = "BUNDLE_INFO_3__column",
                    ReadOnly = true
                });
            // The scheduling column sits between BUNDLE_INFO_3 and BUNDLE_INFO_4 only when
            // scheduling is available. Otherwise the later columns move up one place.
            if (Helper.IsSchedulingAvailable())
            {
                Form.dgvBundles.Columns.Add(
                    new DataGridViewTextBoxColumn()
                    {
                        HeaderText = Traduction.TradWord("LINE_ALSO_CNC_FACTORIE_NAME"),
                        DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.LineAlsoCncFactorieName),
                        Name = nameof(View_Feedback_Man_Bundle_Row.LineAlsoCncFactorieName),
                        MinimumWidth = 120,
                        ReadOnly = true
                    });
            }
            // The header switches to the CNC wording when _cncManager is set, while the bound field stays
            // BUNDLE_INFO_4.
            Form.dgvBundles.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    HeaderText = _cncManager != null
                        ? Traduction.TradWord("BUNDLE_INFO_4_CNC")
                        : Traduction.TradWord("BUNDLE_INFO_4"),
                    DataPropertyName = "BUNDLE_INFO_4",
                    Name = "BUNDLE_INFO_4__column",
                    ReadOnly = true
                });
            // BUNDLE_INFO_5 is shown only in the _cncManager mode and only when _isStockLoaded is false.
            if (_cncManager != null && !_isStockLoaded)
            {
                Form.dgvBundles.Columns.Add(
                    new DataGridViewTextBoxColumn()
                    {
                        HeaderText = Traduction.TradWord("BUNDLE_INFO_5"),
                        DataPropertyName = "BUNDLE_INFO_5",
                        Name = "BUNDLE_INFO_5__column",
                        ReadOnly = true
                    });
            }

            // The batch size column is editable, rejects values below zero and has no up/down
            // buttons or arrow-key stepping. Its Name is "LotSizeColumn" rather than a field name,
            // and its header switches to the current-bundle-quantity wording when _cncManager is
            // set.
            IntegerInputColumn coldtnBATCH_SIZE = new IntegerInputColumn
            {
                HeaderText = _cncManager != null
                    ? Traduction.TradWord("F_REFERENTIAL_DETAILS_CURRENT_BUNDLE_QTY")
                    : Traduction.TradWord(nameof(View_Feedback_Man_Bundle_Row.BATCH_SIZE)),
                DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.BATCH_SIZE),
                Name = "LotSizeColumn",
                ReadOnly = false,
                ShowUpDown = false,
                UpDownKeyIncrement = false,
                MinValue = 0
            };
            Form.dgvBundles.Columns.Add(coldtnBATCH_SIZE);

            if (_isEditing)
            {
                // The theoretical finishing time is shown whenever _isEditing is set. The real finishing
                // time below is the only editable time column, and only in the non-_cncManager or _isBusy
                // case.
                var theo_finishing_cycle_time = new LongTimeSpanEditColumn()
                {
                    HeaderText = Traduction.TradWord(nameof(View_Feedback_Man_Bundle_Row.VAL_BUNDLE_FINISHING_THEORETICAL_TIME)),
                    DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.VAL_BUNDLE_FINISHING_THEORETICAL_TIME),
                    Name = nameof(View_Feedback_Man_Bundle_Row.VAL_BUNDLE_FINISHING_THEORETICAL_TIME),
                    ReadOnly = true,
                };
                Form.dgvBundles.Columns.Add(theo_finishing_cycle_time);
                if (_cncManager == null || _isBusy)
                {
                    var theo_cycle_time = new LongTimeSpanEditColumn()
                    {
                        HeaderText = Traduction.TradWord(nameof(View_Feedback_Man_Bundle_Row.VAL_BUNDLE_THEORETICAL_TIME)),
                        DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.VAL_BUNDLE_THEORETICAL_TIME),
                        Name = nameof(View_Feedback_Man_Bundle_Row.VAL_BUNDLE_THEORETICAL_TIME),
                        ReadOnly = true,
                    };
                    Form.dgvBundles.Columns.Add(theo_cycle_time);
                    var finishing_cycle_time = new LongTimeSpanEditColumn()
                    {
                        HeaderText = Traduction.TradWord(nameof(View_Feedback_Man_Bundle_Row.VAL_REAL_FINISHING_TIME_2)),
                        DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.VAL_REAL_FINISHING_TIME_2),
                        Name = nameof(View_Feedback_Man_Bundle_Row.VAL_REAL_FINISHING_TIME_2),
                        ReadOnly = false,
                    };
                    Form.dgvBundles.Columns.Add(finishing_cycle_time);
                }
            }
            // The already-set flag, provider storage code and the two extra info columns come as a
            // group and appear only when _autoControlEnabled is set.
            if (_autoControlEnabled)
            {
                // The already-set flag is a read-only checkbox bound to IS_ALREADY_SET_2, unlike
                // the two editable-style checkboxes added earlier.
                var is_already_set = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
                ConfigureSelectionCheckBox(is_already_set);
                is_already_set.DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.IS_ALREADY_SET_2);
                is_already_set.Name = nameof(View_Feedback_Man_Bundle_Row.IS_ALREADY_SET_2);
                is_already_set.ReadOnly = true;
                Form.dgvBundles.Columns.Add(is_already_set);
                Form.dgvBundles.Columns.Add(
                    new DataGridViewTextBoxColumn()
                    {
                        HeaderText = Traduction.TradWord(nameof(View_Feedback_Man_Bundle_Row.PROVIDER_STORAGE_CODE_2)),
                        DataPropertyName = nameof(View_Feedback_Man_Bundle_Row.PROVIDER_STORAGE_CODE_2),
                        Name = nameof(View_Feedback_Man_Bundle_Row.PROVIDER_STORAGE_CODE_2),
                        ReadOnly = true,
                        Width = 120
                    });
                Form.dgvBundles.Columns.Add(
                    new DataGridViewTextBoxColumn()
                    {
                        HeaderText = Traduction.TradWord("BUNDLE_INFO_6"),
                        DataPropertyName = "BUNDLE_INFO_6",
                        Name = "BUNDLE_INFO_6__column",
                        ReadOnly = true,
                        Width = 120
                    });
                Form.dgvBundles.Columns.Add(
                    new DataGridViewTextBoxColumn()
                    {
                        HeaderText = Traduction.TradWord("BUNDLE_INFO_7"),
                        DataPropertyName = "BUNDLE_INFO_7",
                        Name = "BUNDLE_INFO_7__column",
                        ReadOnly = true,
                        Width = 120
                    });
            }
            // The comment column is always the last column added and one of the few editable ones.
            // It accepts at most 30 characters and is bound to MachineComment.
            Form.dgvBundles.Columns.Add(
                new DataGridViewTextBoxColumn
                {
                    HeaderText = Traduction.TradWord("REFERENCE_WORKING_PLAID_COMMENTS"),
                    DataPropertyName = "MachineComment",
                    Name = "MachineComment",                    
                    ReadOnly = false,
                    MaxInputLength = 30,
                    Width = 240
                });

            // The formatting handler is attached after all columns exist. Each call of this method
            // attaches it once more.
            Form.dgvBundles.CellFormatting += dgvBundles_CellFormatting;
            // EditGrid is set to true at the end whatever value _scanModeData gave it earlier, so the final
            // state does not depend on _scanModeData.
            Form.dgvBundles.EditGrid = true;
        }

        #endregion

    }
}
