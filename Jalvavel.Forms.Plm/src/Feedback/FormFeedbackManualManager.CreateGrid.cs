/*
 * Builds the nesting feedback grid of the manual feedback manager form and wires the tracking
 * search boxes that belong to it. CreateGrid appends the columns of dgvFbkManNesting in a fixed
 * order and keeps the two editable search columns in _colWsNesting and _colEmployeeNesting. The
 * tracking columns it adds depend on the _dbsWsParam selection and on
 * StockInterfaceHelper.HasPlmStock. TrackingColumn_Enter (grid column) and Tracking_Enter (form
 * box dbstbTracking) both build their search command through GetTrackingCommand for the current
 * row of bsViewFeedbackManNestingTable. ApplyFilter, DeleteRow and InitializeTracking then filter
 * the bound list, react to the selection and set up the form-level tracking box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ElnoRa;
using ElnoRa.Data;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Forms.Plm.Stock;

namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFeedbackManualManager : Jalvavel.Forms.Data.FormStandardManager<FormFeedbackManual>
    {
        /// <summary>
        /// Columns are only appended, never cleared, so their positions follow the order of the
        /// statements below; the optional subcontracting column moves every later column one place
        /// to the right.
        /// </summary>
        private void CreateGrid()
        {
            DataGridViewColumn col;

            // Freezing the first column keeps the image visible while the grid scrolls
            // horizontally, because no column lies to its left.
            DataGridViewColumn imageCol = ElnoRa.SP_DataGridViewColumn.AddImageColumn(global::aps.aicm(494405), SP_ImageColumnType.Industrialize, true, true, false);
            imageCol.Frozen = true;
            this.Form.dgvFbkManNesting.Columns.Add(imageCol);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = Traduction.TradWord(global::aps.aicm(494420));
            col.DataPropertyName = global::aps.aicm(494800);
            col.Name = global::aps.aicm(494453);
            col.ReadOnly = true;
            this.Form.dgvFbkManNesting.Columns.Add(col);

            // The cast two lines below requires this factory to return a DbSearchTextBoxColumn;
            // any other type would throw InvalidCastException while the grid is being built.
            col = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(494352), global::aps.aicm(494800), global::aps.aicm(494358), false, 60);
            col.HeaderText = Traduction.TradWord(global::aps.aicm(494813));
            col.DataPropertyName = global::aps.aicm(494444);
            col.Name = global::aps.aicm(494828);
            col.ReadOnly = false;
            this._colWsNesting = (DbSearchTextBoxColumn)col;
            this.Form.dgvFbkManNesting.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = Traduction.TradWord(global::aps.aicm(494807));
            col.DataPropertyName = global::aps.aicm(494436);
            col.Name = global::aps.aicm(494361);
            col.ReadOnly = true;
            this.Form.dgvFbkManNesting.Columns.Add(col);

            // This column exists only when Param.SubContracting is set, so code that finds columns
            // by index must allow for the shift it causes.
            if (Param.SubContracting)
            {
                col = new DataGridViewTextBoxColumn();
                col.HeaderText = Traduction.TradWord(global::aps.aicm(494501));
                col.DataPropertyName = global::aps.aicm(494515);
                col.Name = global::aps.aicm(494523);
                col.ReadOnly = true;
                this.Form.dgvFbkManNesting.Columns.Add(col);
            }

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = Traduction.TradWord(global::aps.aicm(497558));
            col.DataPropertyName = global::aps.aicm(497640);
            col.Name = global::aps.aicm(497660);
            col.ReadOnly = true;
            this.Form.dgvFbkManNesting.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = Traduction.TradWord(global::aps.aicm(493706));
            col.DataPropertyName = global::aps.aicm(493719);
            col.Name = global::aps.aicm(493803);
            col.ReadOnly = true;
            this.Form.dgvFbkManNesting.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = Traduction.TradWord(global::aps.aicm(497607));
            col.DataPropertyName = global::aps.aicm(497622);
            col.Name = global::aps.aicm(497269);
            col.ReadOnly = true;
            this.Form.dgvFbkManNesting.Columns.Add(col);

            // Both measurement columns display their value in Param.Unite with the unit shown,
            // treating it as a length.
            var mesureCol = new SPTextBoxMesureColumn();
            mesureCol.HeaderText = Traduction.TradWord(global::aps.aicm(494576));
            mesureCol.DataPropertyName = global::aps.aicm(494585);
            mesureCol.Name = global::aps.aicm(493781);
            mesureCol.ReadOnly = true;
            mesureCol.Unite = Param.Unite;
            mesureCol.AffichageUnite = true;
            mesureCol.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.Form.dgvFbkManNesting.Columns.Add(mesureCol);

            mesureCol = new SPTextBoxMesureColumn();
            mesureCol.HeaderText = Traduction.TradWord(global::aps.aicm(497075));
            mesureCol.DataPropertyName = global::aps.aicm(497081);
            mesureCol.Name = global::aps.aicm(497033);
            mesureCol.ReadOnly = true;
            mesureCol.Unite = Param.Unite;
            mesureCol.AffichageUnite = true;
            mesureCol.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.Form.dgvFbkManNesting.Columns.Add(mesureCol);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = Traduction.TradWord(global::aps.aicm(494477));
            col.DataPropertyName = global::aps.aicm(494484);
            col.Name = global::aps.aicm(494564);
            col.ReadOnly = true;
            this.Form.dgvFbkManNesting.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = Traduction.TradWord(global::aps.aicm(497440));
            col.DataPropertyName = global::aps.aicm(497447);
            col.Name = global::aps.aicm(497424);
            col.ReadOnly = true;
            this.Form.dgvFbkManNesting.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = Traduction.TradWord(global::aps.aicm(494138));
            col.DataPropertyName = global::aps.aicm(494085);
            col.Name = global::aps.aicm(497519);
            col.ReadOnly = true;
            this.Form.dgvFbkManNesting.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = Traduction.TradWord(global::aps.aicm(497496));
            col.DataPropertyName = global::aps.aicm(494101);
            col.Name = global::aps.aicm(494179);
            col.ReadOnly = true;
            this.Form.dgvFbkManNesting.Columns.Add(col);

            // The quantity is the first editable plain-value column; MinValue 0 refuses negative
            // input, and with ShowUpDown and UpDownKeyIncrement off the value cannot be changed by
            // spin buttons or arrow keys.
            var qtyCol = new IntegerInputColumn();
            qtyCol.HeaderText = Traduction.TradWord(global::aps.aicm(497000));
            qtyCol.DataPropertyName = global::aps.aicm(497020);
            qtyCol.Name = global::aps.aicm(496966);
            qtyCol.ReadOnly = false;
            qtyCol.ShowUpDown = false;
            qtyCol.UpDownKeyIncrement = false;
            qtyCol.MinValue = 0;
            this.Form.dgvFbkManNesting.Columns.Add(qtyCol);

            // Cell values are held as long (ImportedInLong) and shown as a time span; this column
            // is read-only, while the next one, built the same way, can be edited.
            var timeCol = new LongTimeSpanEditColumn();
            timeCol.CellValueType = ElnoRa.ValueType.ImportedInLong;
            timeCol.HeaderText = Traduction.TradWord(global::aps.aicm(496896));
            timeCol.DataPropertyName = global::aps.aicm(496919);
            timeCol.Name = global::aps.aicm(496927);
            timeCol.ReadOnly = true;
            this.Form.dgvFbkManNesting.Columns.Add(timeCol);

            var editTimeCol = new LongTimeSpanEditColumn();
            editTimeCol.CellValueType = ElnoRa.ValueType.ImportedInLong;
            editTimeCol.HeaderText = Traduction.TradWord(global::aps.aicm(496979));
            editTimeCol.DataPropertyName = global::aps.aicm(497056);
            editTimeCol.Name = global::aps.aicm(497066);
            editTimeCol.ReadOnly = false;
            this.Form.dgvFbkManNesting.Columns.Add(editTimeCol);

            col = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(494537), global::aps.aicm(494544), global::aps.aicm(494556), false, 64);
            col.HeaderText = Traduction.TradWord(global::aps.aicm(494117));
            col.DataPropertyName = global::aps.aicm(494125);
            col.Name = global::aps.aicm(493822);
            col.ReadOnly = false;
            this._colEmployeeNesting = (DbSearchTextBoxColumn)col;
            this.Form.dgvFbkManNesting.Columns.Add(col);

            // Free-text column, widened to 240 pixels and limited to 30 characters of input.
            var textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = Traduction.TradWord(global::aps.aicm(494189));
            textCol.DataPropertyName = global::aps.aicm(494201);
            textCol.Name = global::aps.aicm(493750);
            textCol.ReadOnly = false;
            textCol.Width = 240;
            textCol.MaxInputLength = 30;
            this.Form.dgvFbkManNesting.Columns.Add(textCol);

            // Tracking columns are added only when the selection on _dbsWsParam returns at least one row.
            if (this._dbsWsParam.SelectDataRows(global::aps.aicm(497043) + 0).Length != 0)
            {
                // With PLM stock a single search column is added and the return ends the method;
                // without it, two plain text columns capped at 15 characters are added instead, so
                // only one of the two layouts ever exists.
                if (StockInterfaceHelper.HasPlmStock())
                {
                    // Requete starts empty and ModeRequete is on; the actual command is set each
                    // time the column is entered, in TrackingColumn_Enter, because it depends on
                    // the current row.
                    var trackingCol = new DbSearchTextBoxColumn();
                    trackingCol.HeaderText = Traduction.TradWord(global::aps.aicm(497105));
                    trackingCol.DataPropertyName = global::aps.aicm(497119);
                    trackingCol.Name = global::aps.aicm(496693);
                    trackingCol.ReadOnly = false;
                    trackingCol.AutoCreation = true;
                    trackingCol.ForceSearchButton = true;
                    trackingCol.ChampAffiche = global::aps.aicm(496685);
                    trackingCol.ChampCle = global::aps.aicm(497112);
                    trackingCol.ModeRequete = true;
                    trackingCol.Table = global::aps.aicm(497149);
                    trackingCol.Requete = string.Empty;
                    trackingCol.Enter += new EventHandler(this.TrackingColumn_Enter);
                    trackingCol.iMaxLength = 60;
                    trackingCol.FormTitle = global::aps.aicm(497105);
                    trackingCol.AutomaticSort = false;
                    this.Form.dgvFbkManNesting.Columns.Add(trackingCol);
                    return;
                }

                textCol = new DataGridViewTextBoxColumn();
                textCol.HeaderText = Traduction.TradWord(global::aps.aicm(497105));
                textCol.DataPropertyName = global::aps.aicm(496645);
                textCol.Name = global::aps.aicm(496655);
                textCol.ReadOnly = false;
                textCol.MaxInputLength = 15;
                this.Form.dgvFbkManNesting.Columns.Add(textCol);

                textCol = new DataGridViewTextBoxColumn();
                textCol.HeaderText = Traduction.TradWord(global::aps.aicm(496664));
                textCol.DataPropertyName = global::aps.aicm(496740);
                textCol.Name = global::aps.aicm(496755);
                textCol.ReadOnly = false;
                textCol.MaxInputLength = 15;
                this.Form.dgvFbkManNesting.Columns.Add(textCol);
            }
        }

        /// <summary>
        /// Expects sender to be the tracking column itself, since Requete is assigned outside the
        /// try block; the current row is passed on unchecked and GetTrackingCommand reads its
        /// PcsId.
        /// </summary>
        private void TrackingColumn_Enter(object sender, EventArgs e)
        {
            var tracking = sender as DbSearchTextBoxColumn;
            var fbkManNesting = this.Form.bsViewFeedbackManNestingTable.Current as View_Feedback_Man_Row;
            // Requete is reset on every entry so that the search relies on the Command assigned
            // below.
            tracking.Requete = string.Empty;
            try
            {
                tracking.Command = this.GetTrackingCommand(fbkManNesting);
            }
            catch (Jalvavel.Processes.Base.BackendApi.ApiException ex)
            {
                // NotFound from the backend is read as having no stock data: a command is still
                // built, with a null stock list and an empty key map, so the search stays usable.
                // Any other error is shown in a message box and Command keeps whatever value it
                // had before.
                if (ex.StatusCode == System.Net.HttpStatusCode.NotFound)
                {
                    tracking.Command = StockInterfaceHelper.GetDbstbTrackingIdCommand(null, fbkManNesting.PcsId, base.PlmContext.Unit, new Dictionary<string, StockInfo>());
                }
                else
                {
                    ElnoRa.MessageBox.Show(ex);
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Same command building as TrackingColumn_Enter, but for the form box dbstbTracking
        /// subscribed in InitializeTracking; when there is no current row nothing happens and the
        /// previous Command is kept.
        /// </summary>
        private void Tracking_Enter(object sender, EventArgs e)
        {
            var fbkManNesting = this.Form.bsViewFeedbackManNestingTable.Current as View_Feedback_Man_Row;
            if (fbkManNesting != null)
            {
                try
                {
                    this.Form.dbstbTracking.Command = this.GetTrackingCommand(fbkManNesting);
                }
                catch (Jalvavel.Processes.Base.BackendApi.ApiException ex)
                {
                    if (ex.StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        this.Form.dbstbTracking.Command = StockInterfaceHelper.GetDbstbTrackingIdCommand(null, fbkManNesting.PcsId, base.PlmContext.Unit, new Dictionary<string, StockInfo>());
                    }
                    else
                    {
                        ElnoRa.MessageBox.Show(ex);
                    }
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(ex);
                }
            }
        }

        /// <summary>
        /// Asks the stock helper for available trackings and keeps only the stock lists whose PcsId
        /// matches the feedback row. It flattens their StockInfos, removes duplicates with
        /// StockInfo equality, and keys each stock by heat number before building the command. When
        /// foundStocks is null, the key map stays empty and null is passed through.
        /// </summary>
        private DbCommand GetTrackingCommand(View_Feedback_Man_Row feedback)
        {
            var foundStocks = StockInterfaceHelper.GetAvailableTrackings(this.StockMgrCaller, (IContext)base.PlmContext, feedback);
            var trackingIdStockNumberDisctinct = new Dictionary<string, StockInfo>();
            if (foundStocks != null)
            {
                foreach (var stock in foundStocks.Where((stockList) => stockList.PcsId == feedback.PcsId).SelectMany((stockList) => stockList.StockInfos).Distinct())
                {
                    // A null HeatNumber would make StartsWith throw ArgumentNullException.
                    string the_key = stock.HeatNumber;
                    // The count is a prefix match, not an exact match. Example: with "H1" already
                    // stored, a second "H1" gets countSame 1 and a formatted key; a new "H1" also
                    // counts an existing "H12", since "H12" starts with "H1".
                    int countSame = trackingIdStockNumberDisctinct.Count((kvp) => kvp.Key.StartsWith(the_key));
                    if (countSame > 0)
                    {
                        the_key = string.Format(global::aps.aicm(496716), the_key, countSame);
                    }

                    // Add throws ArgumentException if the formatted key already exists in the map.
                    trackingIdStockNumberDisctinct.Add(the_key, stock);
                }
            }

            return StockInterfaceHelper.GetDbstbTrackingIdCommand(foundStocks, feedback.PcsId, base.PlmContext.Unit, trackingIdStockNumberDisctinct);
        }

        /// <summary>
        /// Does nothing until _dbsFeedbackNesting exists. Otherwise it builds a base clause from
        /// the format with 1 and 6, adds an extra clause only when no subcontractor key is selected
        /// and No_lines is true, then appends GetNestingGridFilter. The result is assigned to the
        /// list's Filter, which requires the list to be a SortableBindingList, and the status text
        /// is refreshed.
        /// </summary>
        private void ApplyFilter(bool No_lines = false)
        {
            if (this._dbsFeedbackNesting != null)
            {
                string filter = string.Format(global::aps.aicm(495753), 1, 6);
                if (this.Form.dbstbSubContractorNesting.ValeurCleInt == null)
                {
                    if (No_lines)
                    {
                        // The separator string is inserted only when the filter already holds
                        // text; on an empty filter the clause is added without it.
                        filter += string.Format(global::aps.aicm(499456), (filter.Length > 0 ? global::aps.aicm(499479) : string.Empty));
                    }
                }

                filter += this.GetNestingGridFilter();
                ((SortableBindingList<View_Feedback_Man_Row>)this._dbsFeedbackNesting).Filter = filter;
                this.UpdateStatusText();
            }
        }

        /// <summary>
        /// Chooses the action by selection count. None resets the detail controls. One unlocked
        /// View_Feedback_Man_Row refreshes the binding of bsViewFeedbackManNestingTable. One locked
        /// row, or one not bound to that type, resets the details. Two or more clear the binding of
        /// all selected rows.
        /// </summary>
        private void DeleteRow()
        {
            if (this.Form.dgvFbkManNesting.SelectedRow.Count == 0)
            {
                this.ResetDetailControls();
                return;
            }

            if (this.Form.dgvFbkManNesting.SelectedRow.Count == 1)
            {
                var selectedRow = Form.dgvFbkManNesting.SelectedRow[0].DataBoundItem as View_Feedback_Man_Row;
                if (selectedRow != null)
                {
                    // MEF_LCK is converted with false as the fallback, so a missing or unreadable
                    // lock value is treated as unlocked.
                    if (!selectedRow.MEF_LCK.ToBoolean(false))
                    {
                        this.UpdateDataBinding(this.Form.bsViewFeedbackManNestingTable);
                        return;
                    }
                }

                this.ResetDetailControls();
                return;
            }

            this.ClearRowSelectedDatabinding(Form.dgvFbkManNesting.SelectedRow);
        }

        /// <summary>
        /// Handlers are added with += on every call, so calling this more than once would run
        /// Tracking_Enter and dbstbTracking_KeySelected several times per event.
        /// </summary>
        private void InitializeTracking()
        {
            this.Form.dbstbTracking.Requete = string.Empty;
            this.Form.dbstbTracking.Enter += new EventHandler(this.Tracking_Enter);
            this.Form.dbstbTracking.KeySelected += new DBSearchTextBox.KeySelectedEventHandler(this.dbstbTracking_KeySelected);
            // With PLM stock the search box replaces the two text boxes and lblFournisseur;
            // lblCoulee stays visible in both layouts.
            bool hasPlmStock = StockInterfaceHelper.HasPlmStock();
            this.Form.txtCoulee.Visible = !hasPlmStock;
            this.Form.txtFournisseur.Visible = !hasPlmStock;
            this.Form.lblFournisseur.Visible = !hasPlmStock;
            this.Form.lblCoulee.Visible = true;
            this.Form.dbstbTracking.Visible = hasPlmStock;
            this.CreateFormulaireColumns();
        }
    }
}
