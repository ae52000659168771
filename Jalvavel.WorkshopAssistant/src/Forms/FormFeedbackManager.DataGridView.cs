/*
 * Rebuilds the columns of the work-item grid dgvBars and binds each column to a field of the
 * FM_FEEDBACKMANBAR view through the form's binding source. GridInit clears the grid and then adds
 * columns one after another, so the order of the Add calls is the left-to-right order on screen.
 * Which columns appear depends on the manager's state flags (_isEditing, _isPaused, _isReleased,
 * _isDirty, _autoControlEnabled, _inputOption), on whether _cncManager is set, on company
 * parameters and stock interfaces, and on how many entries _storages and _locations hold. Once
 * every column exists, the cell formatting, click and hover handlers are attached, and the two
 * phase column fields get hide-column context menus.
 */
using System;
using System.Windows.Forms;

using ElnoRa;
using NormeLin.Base.Storage;
using NormeLin.Base.Location;
using Jalvavel.Processes.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Base;
using ZalneBex;

using Traduction = ValvoNia.Base.Traduction;
using static Jalvavel.WorkshopAssistant.Forms.FormFeedbackManager;
using Jalvavel.Forms.Plm.Stock;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : Jalvavel.Forms.Metro.MetroUserControlManager<FormFeedback, Jalvavel.WorkshopAssistant.Modules.Context>, Jalvavel.WorkshopAssistant.Modules.IWorkstationSwitch
    {
        #region DataGridView

        /// <summary>
        /// Builds every column of the work-item grid from scratch, so it can be called again
        /// whenever the machine, scheduling or stock settings change. The columns that appear
        /// depend on _isEditing, _isPaused, _cncManager, the company
        /// parameters and the stock interfaces, and each column's position follows the order of the
        /// Add calls below.
        /// </summary>
        void GridInit()
        {
            // Columns are created by hand below, so automatic generation is turned off; with it
            // on, binding DataSource would also produce a column for every field of the bound view
            // that no column claims.
            Form.dgvBars.AutoGenerateColumns = false;
            // Rows come only from the bound data. The grid's own new-row line is off, and so are
            // the toolbar buttons for adding and deleting rows.
            Form.dgvBars.AllowUserToAddRows = false;
            Form.dgvBars.EnableButtonNewInBar = false;
            Form.dgvBars.EnableButtonSupprInBar = false;
            // The grid is editable only when no _scanModeData is set. The same assignment
            // is repeated at the end of the method after all columns exist.
            Form.dgvBars.EditGrid = _scanModeData == null;
            // The data source is set before the columns are rebuilt. Each column added later
            // connects to it only through its DataPropertyName, so a name that matches no field of
            // the view leaves that column's cells empty.
            Form.dgvBars.DataSource = Form.viewFeedbackManBar_TableBindingSource;

            // No DataPropertyName is assigned to the launch checkbox here, unlike the force-close
            // and reopen checkboxes further down, which are bound to BAR_FORCE_CLOSE_COMBO_STATE
            // and BAR_OPEN.
            DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn Checkbox = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            Checkbox.Name = cpLaunchCheckBox;
            ConfigureSelectionCheckBox(Checkbox);

            // Clear removes every column left from a previous call before anything is added, so
            // calling GridInit again does not stack duplicate columns. It also makes the launch
            // checkbox index 0 on every call.
            Form.dgvBars.Columns.Clear();
            Form.dgvBars.Columns.Add(Checkbox);

            // Every row gets a fixed height of 36 pixels, the same number used for the
            // print-barcode column width below.
            Form.dgvBars.RowTemplateHeight = 36;

            // In editing mode the force-close checkbox goes directly after the launch checkbox,
            // ahead of every column the helper methods and the rest of this method add.
            if (_isEditing)
            {
                // The force-close checkbox appears only in full column mode. It needs either no
                // machine declaration or the _isBusy option set
                // to true, the same condition that later adds the last-check and rework columns.
                if (!_isPaused && (_cncManager == null || _isBusy == true))
                {
                    // Because this checkbox is bound to BAR_FORCE_CLOSE_COMBO_STATE, ticking it
                    // changes the underlying row of the view and not just the cell.
                    DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn ChkBoxCloseCombo = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
                    ConfigureSelectionCheckBox(ChkBoxCloseCombo);
                    ChkBoxCloseCombo.DataPropertyName = FM_FEEDBACKMANBAR.BAR_FORCE_CLOSE_COMBO_STATE;
                    ChkBoxCloseCombo.Name = cpChkCloseCombo;
                    Form.dgvBars.Columns.Add(ChkBoxCloseCombo);
                }
            }
            // Any columns these four helpers add are placed here, between the checkboxes and the
            // print-barcode column. Reordering these calls reorders those columns on screen.
            SetGridViewDetailsLogic(Form.dgvBars);
            SetGridViewQuandieLogic(Form.dgvBars);
            SetGridViewCncLogic(Form.dgvBars);
            SetGridViewColorLogic(Form.dgvBars);

            // One variable per column kind is reused for several columns. Each Add call hands the
            // current object to the grid before the variable is pointed at a new one, so reuse
            // never alters a column that is already in the grid.
            DataGridViewColumn textBoxColumn = null;
            SP_ImageColumn linkImageColumn;
            DataGridViewColumn storageSearchColumn;
            IntegerInputColumn IntegerColumn;
            DataGridViewColumn measureColumn;
            DataGridViewColumn TimeSpanEditColumn;
            DataGridViewColumn lastCheckColumn;
            DataGridViewColumn reworkRestColumn;
            DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn ChkBoxReOpenLine;
            ElnoRa.Data.DbSearchTextBoxColumn DbSearchTextBoxColumn;
            DataGridViewColumn PrintBarcodeColumn;

            // 1 - PrintBarcodeColumn
            PrintBarcodeColumn = SP_DataGridViewColumn.AddImageColumn(HIDE_COLUMN_MODEN, SP_ImageColumnType.PrintBarreCode, true, true, !Context.CncMode);
            PrintBarcodeColumn.Width = 36;
            // Only the print-barcode column gets an explicit width of 36 here; none is set for the
            // barcode image column that follows.
            Form.dgvBars.Columns.Add(PrintBarcodeColumn);
            // 2 - Barcode bild
            linkImageColumn = SP_DataGridViewColumn.AddImageColumn(CpBcode, SP_ImageColumnType.BarreCodes, true, true, !Context.CncMode);
            Form.dgvBars.Columns.Add(linkImageColumn);

            // The header text is cleared after the column is added, so the barcode image column
            // shows no caption.
            linkImageColumn.HeaderText = "";
            // In a DataGridView, freezing a column also freezes every column to its left. The
            // checkboxes, any helper columns and the print-barcode column therefore stay in place
            // during horizontal scrolling too.
            linkImageColumn.Frozen = true;//picture always visible...!
            //
            // Türnummer
            //
            textBoxColumn = new DataGridViewTextBoxColumn();
            textBoxColumn.HeaderText = Traduction.TradWord(cpTuno);
            textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.BAR_NO;
            textBoxColumn.Name = cpTuno;
            textBoxColumn.ReadOnly = true;
            textBoxColumn.Width = 120;
            Form.dgvBars.Columns.Add(textBoxColumn);
            // totalnummer
            textBoxColumn = new DataGridViewTextBoxColumn();
            textBoxColumn.HeaderText = Traduction.TradWord(CpTotalNumber);
            textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.TOTAL_NO;
            // This column's Name is DataGrid_TotalNumberlBox_Column and not the header key
            // CpTotalNumber, so a lookup by name must use the former.
            textBoxColumn.Name = DataGrid_TotalNumberlBox_Column;
            textBoxColumn.ReadOnly = true;
            textBoxColumn.Width = 120;
            Form.dgvBars.Columns.Add(textBoxColumn);
            //
            // Erster Prozess wird mit dem Auftrag gestart 
            int? fProcess = FirstPassColumnIndex();
            // allRows only supplies the threshold 0 for the test below and is not used anywhere
            // else in this method.
            int allRows = 0;
            if (fProcess > allRows)
            {
                textBoxColumn = new DataGridViewTextBoxColumn();
                textBoxColumn.HeaderText = Traduction.TradWord(cpProcess1);
                textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.FIRSTPASS;
                textBoxColumn.Name = cpProcess1;
                textBoxColumn.ReadOnly = true;
                textBoxColumn.Width = 120;
                Form.dgvBars.Columns.Add(textBoxColumn);
            }
            // process3
            textBoxColumn = new DataGridViewTextBoxColumn();
            // No Width is set for the status column or for the GU column after it, unlike the
            // number columns above, which are fixed at 120.
            textBoxColumn.HeaderText = Traduction.TradWord(CpStatus);
            textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.WS_STATUS;
            textBoxColumn.Name = StatusBoxColumn;
            textBoxColumn.ReadOnly = true;
            Form.dgvBars.Columns.Add(textBoxColumn);

            // process2 - Ränge - letzter nicht erledigter vorgang
            textBoxColumn = new DataGridViewTextBoxColumn();
            textBoxColumn.HeaderText = Traduction.TradWord(cpStat);
            textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.GU;
            textBoxColumn.Name = cpStat;
            textBoxColumn.ReadOnly = true;
            Form.dgvBars.Columns.Add(textBoxColumn);

            // The chosen-machine column needs a DefaultWsRow whose WS_CON converts to exactly 1.
            // When the row is null, short-circuit evaluation skips the test, so WS_CON is never
            // read.
            if (this.DefaultWsRow != null && this.DefaultWsRow.WS_CON.ToInt32(0) == 1)
            {
                // choosen Workstation
                textBoxColumn = new DataGridViewTextBoxColumn();
                // The header key here is CCurrentMachine, bound to AR_REF. The next column uses
                // CpCurrentMachine, bound to CUR_WS_AR_REF, and both columns can appear together.
                textBoxColumn.HeaderText = Traduction.TradWord(CCurrentMachine);
                textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.AR_REF;
                textBoxColumn.Name = ChosenMachine;
                textBoxColumn.ReadOnly = true;
                Form.dgvBars.Columns.Add(textBoxColumn);
            }

            // Aktuelle Arbeitsstation 
            if (_autoControlEnabled)
            {
                textBoxColumn = new DataGridViewTextBoxColumn();
                textBoxColumn.HeaderText = Traduction.TradWord(CpCurrentMachine);
                textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.CUR_WS_AR_REF;
                textBoxColumn.Name = CpCurrentMachine;
                textBoxColumn.ReadOnly = true;
                Form.dgvBars.Columns.Add(textBoxColumn);
            }

            // Artikelnummer 
            textBoxColumn = new DataGridViewTextBoxColumn();
            // The header key CCId and the Name cpCId differ only in spelling, so a lookup by name
            // must use cpCId. The description column below follows the same pattern with
            // CpDescription and cpDescription.
            textBoxColumn.HeaderText = Traduction.TradWord(CCId);
            textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.ARTICLE;
            textBoxColumn.Name = cpCId;
            textBoxColumn.ReadOnly = true;
            Form.dgvBars.Columns.Add(textBoxColumn);

            // Artikelbezeichnung
            textBoxColumn = new DataGridViewTextBoxColumn();
            textBoxColumn.HeaderText = Traduction.TradWord(CpDescription);
            textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.AR_DES;
            textBoxColumn.Name = cpDescription;
            textBoxColumn.ReadOnly = true;
            Form.dgvBars.Columns.Add(textBoxColumn);

            // The order number, customer and quantity columns are added whatever the flags are.
            textBoxColumn = new DataGridViewTextBoxColumn();
            textBoxColumn.HeaderText = Traduction.TradWord(CpOrderNo);
            textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.ORDER_NO;
            textBoxColumn.Name = cpOrderNo;
            textBoxColumn.ReadOnly = true;
            Form.dgvBars.Columns.Add(textBoxColumn);

            textBoxColumn = new DataGridViewTextBoxColumn();
            textBoxColumn.HeaderText = Traduction.TradWord(CpCustomer);
            textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.CUSTOMER;
            textBoxColumn.Name = cpCustomer;
            textBoxColumn.ReadOnly = true;
            Form.dgvBars.Columns.Add(textBoxColumn);

            textBoxColumn = new DataGridViewTextBoxColumn();
            textBoxColumn.HeaderText = Traduction.TradWord(CpQuantity);
            textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.QUANTITY;
            textBoxColumn.Name = cpQuantity;
            textBoxColumn.ReadOnly = true;
            Form.dgvBars.Columns.Add(textBoxColumn);

            // process2 - Phase
            if (Context.Company.Parameters.bPhase)
            {
                // Both phase columns start hidden. They are stored in fields because the
                // hide-column context menus at the end of the method are attached to exactly these
                // two objects.
                _firstTextColumn = SP_DataGridViewColumn.AddTextBoxColumn(CPhase, CPhase);
                _firstTextColumn.DataPropertyName = FM_FEEDBACKMANBAR.PHASE_DESCRIPTION;
                _firstTextColumn.Name = ProductionPhaseColumnName;
                _firstTextColumn.ReadOnly = true;
                _firstTextColumn.Visible = false;
                Form.dgvBars.Columns.Add(_firstTextColumn);
                _secondTextColumn = SP_DataGridViewColumn.AddTextBoxColumn(CPersons, CPersons);
                _secondTextColumn.DataPropertyName = FM_FEEDBACKMANBAR.SCHEDULED_PERSONS;
                // This column's Name is a string literal, not one of the name constants used by
                // the other columns.
                _secondTextColumn.Name = "ProductionScheduledPersonsColumn";
                _secondTextColumn.ReadOnly = true;
                _secondTextColumn.Visible = false;
                Form.dgvBars.Columns.Add(_secondTextColumn);
            }
            // Every measure column in this method picks its unit the same way: a
            // ProductionFeedbackOptions.Unit equal to MinutesOrHoursEnum.Minutes selects
            // Unite.Minute, and any other value selects Unite.Hour. AffichageUnite is then set to
            // true and Type to MeasurementType.Temps.
            measureColumn = new ElnoRa.SPTextBoxMesureColumn();
            measureColumn.HeaderText = Traduction.TradWord(CpPlandauer);
            measureColumn.DataPropertyName = FM_FEEDBACKMANBAR.BTMPS;
            measureColumn.Name = CpPlandauer;
            if (Variables.LocalSettings.ProductionFeedbackOptions.Unit == (int)MinutesOrHoursEnum.Minutes)
            {
                (measureColumn as SPTextBoxMesureColumn).Unite = ValvoNia.Base.Enums.Unite.Minute;
            }
            else
            {
                (measureColumn as SPTextBoxMesureColumn).Unite = ValvoNia.Base.Enums.Unite.Hour;
            }
            (measureColumn as SPTextBoxMesureColumn).AffichageUnite = true;
            (measureColumn as SPTextBoxMesureColumn).Type = MeasurementType.Temps;
            // The planned-duration column bound to BTMPS is editable, while the IST column after
            // it is read-only.
            measureColumn.ReadOnly = false;
            Form.dgvBars.Columns.Add(measureColumn);

            measureColumn = new ElnoRa.SPTextBoxMesureColumn();
            measureColumn.HeaderText = Traduction.TradWord(cpIst);
            measureColumn.DataPropertyName = FM_FEEDBACKMANBAR.IST;
            // The Name CpIst_1 differs from the header key cpIst, so a lookup by name must use
            // CpIst_1.
            measureColumn.Name = CpIst_1;
            measureColumn.ReadOnly = true;
            if (Variables.LocalSettings.ProductionFeedbackOptions.Unit == (int)MinutesOrHoursEnum.Minutes)
            {
                (measureColumn as SPTextBoxMesureColumn).Unite = ValvoNia.Base.Enums.Unite.Minute;
            }
            else
            {
                (measureColumn as SPTextBoxMesureColumn).Unite = ValvoNia.Base.Enums.Unite.Hour;
            }
            (measureColumn as SPTextBoxMesureColumn).AffichageUnite = true;
            (measureColumn as SPTextBoxMesureColumn).Type = MeasurementType.Temps;
            (measureColumn as SPTextBoxMesureColumn).VideSiZero = true;
            // Of all the measure columns built here, only this IST column sets VideSiZero to true.
            measureColumn.ReadOnly = true;
            Form.dgvBars.Columns.Add(measureColumn);


            // _isReleased chooses between two layouts. When false, a single editable column is
            // bound to WStReST. When true, four read-only columns are bound to BO_TPS,
            // CUR_STATIST_TPS, CUR_TPS_NO_OFFSET and CUR_TPS.
            if (!_isReleased)
            {
                measureColumn = new ElnoRa.SPTextBoxMesureColumn();
                measureColumn.HeaderText = Traduction.TradWord(CpRestMachine);
                measureColumn.DataPropertyName = FM_FEEDBACKMANBAR.WStReST;
                measureColumn.Name = CpRestMachine;
                measureColumn.ReadOnly = false;
                if (Variables.LocalSettings.ProductionFeedbackOptions.Unit == (int)MinutesOrHoursEnum.Minutes)
                {
                    (measureColumn as SPTextBoxMesureColumn).Unite = ValvoNia.Base.Enums.Unite.Minute;
                }
                else
                {
                    (measureColumn as SPTextBoxMesureColumn).Unite = ValvoNia.Base.Enums.Unite.Hour;
                }
                (measureColumn as SPTextBoxMesureColumn).AffichageUnite = true;
                (measureColumn as SPTextBoxMesureColumn).Type = MeasurementType.Temps;
                Form.dgvBars.Columns.Add(measureColumn);
            }
            else
            {
                // Soll-terminierte Zeit 
                textBoxColumn = new DataGridViewTextBoxColumn();
                // BO_TPS and CUR_STATIST_TPS are shown as plain text columns, so neither gets the
                // minute or hour unit handling that the two measure columns after them receive.
                textBoxColumn.HeaderText = Traduction.TradWord(cpCycleTime);
                textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.BO_TPS;
                textBoxColumn.Name = cpCycleTime;
                textBoxColumn.ReadOnly = true;
                Form.dgvBars.Columns.Add(textBoxColumn);
                textBoxColumn = new DataGridViewTextBoxColumn();
                textBoxColumn.HeaderText = Traduction.TradWord(cpRmpsStatistik);
                textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.CUR_STATIST_TPS;
                textBoxColumn.Name = cpRmpsStatistik;
                textBoxColumn.ReadOnly = true;
                Form.dgvBars.Columns.Add(textBoxColumn);

                measureColumn = new ElnoRa.SPTextBoxMesureColumn();
                measureColumn.HeaderText = Traduction.TradWord(cpRmps);
                measureColumn.DataPropertyName = FM_FEEDBACKMANBAR.CUR_TPS_NO_OFFSET;
                measureColumn.Name = cpRmps;
                measureColumn.ReadOnly = true;
                if (Variables.LocalSettings.ProductionFeedbackOptions.Unit == (int)MinutesOrHoursEnum.Minutes)
                {
                    (measureColumn as SPTextBoxMesureColumn).Unite = ValvoNia.Base.Enums.Unite.Minute;
                }
                else
                {
                    (measureColumn as SPTextBoxMesureColumn).Unite = ValvoNia.Base.Enums.Unite.Hour;
                }
                (measureColumn as SPTextBoxMesureColumn).AffichageUnite = true;
                (measureColumn as SPTextBoxMesureColumn).Type = MeasurementType.Temps;
                Form.dgvBars.Columns.Add(measureColumn);

                measureColumn = new ElnoRa.SPTextBoxMesureColumn();
                measureColumn.HeaderText = Traduction.TradWord(cpRmpsTotal);
                measureColumn.DataPropertyName = FM_FEEDBACKMANBAR.CUR_TPS;
                measureColumn.Name = cpRmpsTotal;
                measureColumn.ReadOnly = true;
                if (Variables.LocalSettings.ProductionFeedbackOptions.Unit == (int)MinutesOrHoursEnum.Minutes)
                {
                    (measureColumn as SPTextBoxMesureColumn).Unite = ValvoNia.Base.Enums.Unite.Minute;
                }
                else
                {
                    (measureColumn as SPTextBoxMesureColumn).Unite = ValvoNia.Base.Enums.Unite.Hour;
                }
                (measureColumn as SPTextBoxMesureColumn).AffichageUnite = true;
                (measureColumn as SPTextBoxMesureColumn).Type = MeasurementType.Temps;
                Form.dgvBars.Columns.Add(measureColumn);
            }

            // The priority column is left out in LineSequence priority mode. In every other mode
            // it is added and sorted automatically when its header is clicked.
            if (Context.Company.Parameters.ProdPriorityMode != ProdPriorityMode.LineSequence)
            {
                textBoxColumn = new DataGridViewTextBoxColumn();
                textBoxColumn.HeaderText = Traduction.TradWord(CpPri);
                textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.PRI_NO;
                textBoxColumn.Name = CpPri;
                textBoxColumn.ReadOnly = true;
                textBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                Form.dgvBars.Columns.Add(textBoxColumn);
            }

            // Helper.IsSchedulingAvailable alone decides whether the requested date/time column is
            // added. MinimumWidth 120 stops the user from shrinking it below that width.
            if (Helper.IsSchedulingAvailable())
            {
                textBoxColumn = new DataGridViewTextBoxColumn();
                textBoxColumn.HeaderText = Traduction.TradWord(cpReqDtTm);
                textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.REQ_DT_TM;
                textBoxColumn.Name = cpReqDtTm;
                textBoxColumn.ReadOnly = true;
                textBoxColumn.MinimumWidth = 120;
                Form.dgvBars.Columns.Add(textBoxColumn);
            }

            // The can-start column is always added. Only its header depends on _cncManager; the
            // bound field CAN_START_DT_TM and the Name cpCanSetUp stay the same in both cases.
            textBoxColumn = new DataGridViewTextBoxColumn();
            if (_cncManager != null)
            {
                textBoxColumn.HeaderText = Traduction.TradWord(cpCanReacStartDtTm);
            }
            else
            {
                textBoxColumn.HeaderText = Traduction.TradWord(cpCanStartDtTm);
            }
            textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.CAN_START_DT_TM;
            textBoxColumn.Name = cpCanSetUp;
            textBoxColumn.ReadOnly = true;
            Form.dgvBars.Columns.Add(textBoxColumn);

            // The can-finish column needs both a CNC manager and a view that is not paused.
            // Without a CNC manager only the can-start column above shows a date.
            if ((_cncManager != null) && !_isPaused)
            {
                textBoxColumn = new DataGridViewTextBoxColumn();
                textBoxColumn.HeaderText = Traduction.TradWord(cpCanFinishDtTm);
                textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.CAN_FINISH_DT_TM;
                textBoxColumn.Name = cpCanFinshDtTm;
                textBoxColumn.ReadOnly = true;
                Form.dgvBars.Columns.Add(textBoxColumn);
            }

            // The batch-size column is editable and bound to BA_SIZE in both cases; only the
            // header follows _cncManager. MinValue 0 keeps entries at zero or above, and with the
            // spinner and arrow-key increment off, values are typed in directly.
            IntegerColumn = new IntegerInputColumn();
            if (_cncManager != null)
            {
                IntegerColumn.HeaderText = Traduction.TradWord(CpProdUnits);
            }
            else
            {
                IntegerColumn.HeaderText = Traduction.TradWord(CpBatchSize);
            }
            IntegerColumn.DataPropertyName = FM_FEEDBACKMANBAR.BA_SIZE;
            IntegerColumn.Name = cpBatchSize;
            IntegerColumn.ReadOnly = false;
            IntegerColumn.ShowUpDown = false;
            IntegerColumn.UpDownKeyIncrement = false;
            IntegerColumn.MinValue = 0;
            Form.dgvBars.Columns.Add(IntegerColumn);

            // The RCK_DUR column needs editing mode and a view that is not paused. The last-check
            // and rework columns also need _cncManager to be null or _isBusy to be true. For
            // example, with a CNC manager and _isBusy false, only the RCK_DUR column is added.
            if (_isEditing)
            {
                if (!_isPaused)
                {
                    TimeSpanEditColumn = new LongTimeSpanEditColumn();
                    TimeSpanEditColumn.HeaderText = Traduction.TradWord(CpCondSave);
                    TimeSpanEditColumn.DataPropertyName = FM_FEEDBACKMANBAR.RCK_DUR;
                    TimeSpanEditColumn.Name = cpCondControl;
                    TimeSpanEditColumn.ReadOnly = true;
                    Form.dgvBars.Columns.Add(TimeSpanEditColumn);

                    if (_cncManager == null || _isBusy == true)
                    {
                        lastCheckColumn = new LongTimeSpanEditColumn();
                        lastCheckColumn.HeaderText = Traduction.TradWord(CpLastRck);
                        lastCheckColumn.DataPropertyName = FM_FEEDBACKMANBAR.LAST_RCK_DUR;
                        lastCheckColumn.Name = LastCondMesCol;
                        lastCheckColumn.ReadOnly = true;
                        Form.dgvBars.Columns.Add(lastCheckColumn);
                        // Of the three duration columns in this block, only the rework-rest one
                        // bound to WRW_DUR is editable.
                        reworkRestColumn = new LongTimeSpanEditColumn();
                        reworkRestColumn.HeaderText = Traduction.TradWord(CpRewRstDur);
                        reworkRestColumn.DataPropertyName = FM_FEEDBACKMANBAR.WRW_DUR;
                        reworkRestColumn.Name = RewRestCol;
                        reworkRestColumn.ReadOnly = false;
                        Form.dgvBars.Columns.Add(reworkRestColumn);
                    }
                }
            }


            // The storage-name column is added only when the workstation takes cast input (_inputOption above 0).
            if ((int)_inputOption > 0)
            {
                // Both stock checks use the current company id or global state. If either one
                // succeeds, a single searchable lookup column is used; otherwise two plain text
                // columns are added, one for the storage name and one for the customer storage
                // reference.
                bool hasStockInfoInterface = StockInterfaceHelper.HasStockInfoInterface(Context.CpyId);
                bool hasPlmStock = StockInterfaceHelper.HasPlmStock();
                if (hasStockInfoInterface || hasPlmStock)
                {
                    DbSearchTextBoxColumn = new ElnoRa.Data.DbSearchTextBoxColumn();
                    DbSearchTextBoxColumn.HeaderText = Traduction.TradWord(CpSTname);
                    DbSearchTextBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.ST_NAME;
                    DbSearchTextBoxColumn.Name = cpSTname;
                    DbSearchTextBoxColumn.ReadOnly = false;
                    // ChampAffiche and ChampCle are first both set to S_STORAGE_TABLE_STORAGE.
                    // With company stock management the key switches to
                    // S_STORAGE_TABLE_ID_STORAGE, while the displayed field stays the same.
                    DbSearchTextBoxColumn.AutoCreation = true;
                    DbSearchTextBoxColumn.ForceSearchButton = true;
                    DbSearchTextBoxColumn.ChampAffiche = S_STORAGE_TABLE_STORAGE;
                    DbSearchTextBoxColumn.ChampCle = S_STORAGE_TABLE_STORAGE;
                    if (Context.CompanyStockManagement)
                    {
                        DbSearchTextBoxColumn.ChampAffiche = S_STORAGE_TABLE_STORAGE;
                        DbSearchTextBoxColumn.ChampCle = S_STORAGE_TABLE_ID_STORAGE;
                    }
                    DbSearchTextBoxColumn.ModeRequete = true;
                    DbSearchTextBoxColumn.Table = S_STORAGE_TABLE_NAME;
                    DbSearchTextBoxColumn.Requete = "";
                    // storageColumn_AskData is attached to the lookup column's Enter event, and
                    // iMaxLength caps typed text at 60 characters.
                    DbSearchTextBoxColumn.Enter += new System.EventHandler(storageColumn_AskData);
                    DbSearchTextBoxColumn.iMaxLength = 60;
                    // The FormTitle key depends on hasPlmStock alone. For example, when both a
                    // stock info interface and a PLM stock exist, the title key is still
                    // galia_storage.
                    if (hasPlmStock)
                    {
                        DbSearchTextBoxColumn.FormTitle = "galia_storage";
                    }
                    else
                    {
                        DbSearchTextBoxColumn.FormTitle = "galia_stock";
                    }
                    DbSearchTextBoxColumn.AutomaticSort = false;
                    Form.dgvBars.Columns.Add(DbSearchTextBoxColumn);
                }
                else
                {
                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = Traduction.TradWord(CpSTname);
                    // This fallback column binds to the literal ST_NAME, while the lookup column
                    // above binds to FM_FEEDBACKMANBAR.ST_NAME. Input is capped at 60 characters
                    // here and at 16 for the storage reference below.
                    textBoxColumn.DataPropertyName = "ST_NAME";
                    textBoxColumn.Name = cpSTname;
                    textBoxColumn.ReadOnly = false;
                    (textBoxColumn as DataGridViewTextBoxColumn).MaxInputLength = 60;
                    Form.dgvBars.Columns.Add(textBoxColumn);
                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = Traduction.TradWord(CpStorageRef);
                    textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.CUST_STOR_REF;
                    (textBoxColumn as DataGridViewTextBoxColumn).MaxInputLength = 16;
                    textBoxColumn.Name = CpStorageRef;
                    textBoxColumn.ReadOnly = false;
                    Form.dgvBars.Columns.Add(textBoxColumn);
                }
            }

            // When _isDirty is true, three read-only columns are added: a checkbox bound to
            // BAR_OPEN, the stop reason and the feedback comment, both text columns being 120
            // pixels wide.
            if (_isDirty == true)
            {
                ChkBoxReOpenLine = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
                ConfigureSelectionCheckBox(ChkBoxReOpenLine);
                ChkBoxReOpenLine.DataPropertyName = FM_FEEDBACKMANBAR.BAR_OPEN;
                ChkBoxReOpenLine.Name = cpChkReOpen;
                ChkBoxReOpenLine.ReadOnly = true;
                Form.dgvBars.Columns.Add(ChkBoxReOpenLine);
                textBoxColumn = new DataGridViewTextBoxColumn();
                textBoxColumn.HeaderText = Traduction.TradWord(CpFbSf);
                textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.STOPP_REASON;
                textBoxColumn.Name = cpFbReason;
                textBoxColumn.ReadOnly = true;
                textBoxColumn.Width = 120;
                Form.dgvBars.Columns.Add(textBoxColumn);
                textBoxColumn = new DataGridViewTextBoxColumn();
                textBoxColumn.HeaderText = Traduction.TradWord(CpVerOy);
                textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.FB_COMMENT;
                textBoxColumn.Name = cpFbComment;
                textBoxColumn.ReadOnly = true;
                textBoxColumn.Width = 120;
                Form.dgvBars.Columns.Add(textBoxColumn);
            }

            // Everything from the bar comment to the pre-BW date is left out while paused. The bar
            // comment is the widest column at 240 pixels, and its input is capped at 32
            // characters.
            if (!_isPaused)
            {
                textBoxColumn = new DataGridViewTextBoxColumn();
                textBoxColumn.HeaderText = Traduction.TradWord(BarLcComment);
                textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.BAR_COMMENT;
                textBoxColumn.Name = DataGrid_Bar_LongComment;
                textBoxColumn.ReadOnly = false;
                (textBoxColumn as DataGridViewTextBoxColumn).MaxInputLength = 32;
                textBoxColumn.Width = 240;
                Form.dgvBars.Columns.Add(textBoxColumn);

                // With no storages loaded, the storage, location, external reference and target
                // storage columns are all editable free-text fields of up to 60 characters.
                // Otherwise the storage and target storage become lookups over _storages, each
                // followed by a location lookup over _locations when that list is not empty.
                if (_storages.Count == 0)
                {
                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = Traduction.TradWord(CpDepot);
                    textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.SW_BEZ;
                    textBoxColumn.Name = DataGrid_StorageBox;
                    textBoxColumn.ReadOnly = false;
                    (textBoxColumn as DataGridViewTextBoxColumn).MaxInputLength = 60;
                    Form.dgvBars.Columns.Add(textBoxColumn);
                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = Traduction.TradWord(CpLocation);
                    textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.EQ_BEZ;
                    textBoxColumn.Name = DataGrid_LocationBox;
                    textBoxColumn.ReadOnly = false;
                    (textBoxColumn as DataGridViewTextBoxColumn).MaxInputLength = 60;
                    Form.dgvBars.Columns.Add(textBoxColumn);
                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = Traduction.TradWord(CpExternalReference);
                    textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.FB_EXT_REF;
                    (textBoxColumn as DataGridViewTextBoxColumn).MaxInputLength = 60;
                    textBoxColumn.Name = DataGrid_StorageExternalReference;
                    textBoxColumn.ReadOnly = false;
                    Form.dgvBars.Columns.Add(textBoxColumn);
                    textBoxColumn = new DataGridViewTextBoxColumn();
                    textBoxColumn.HeaderText = Traduction.TradWord(CpTargetStorageText);
                    textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.ST_BEZ;
                    textBoxColumn.Name = DataGrid_TargetStorageBox;
                    textBoxColumn.ReadOnly = false;
                    (textBoxColumn as DataGridViewTextBoxColumn).MaxInputLength = 60;
                    Form.dgvBars.Columns.Add(textBoxColumn);
                }
                else
                {
                    storageSearchColumn = null;
                    // Both storage lookups are built from the same _storages list with the same
                    // field constants. They differ only in header and bound field: SW_ID for the
                    // source storage and ST_ID for the target storage.
                    storageSearchColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(IdCpStorageLangRef, S_STORAGE_TABLE_LN_REF, S_STORAGE_TABLE_ID_STORAGE, _storages);
                    storageSearchColumn.HeaderText = Traduction.TradWord(CpDepot);
                    storageSearchColumn.DataPropertyName = FM_FEEDBACKMANBAR.SW_ID;
                    storageSearchColumn.ReadOnly = false;
                    storageSearchColumn.MinimumWidth = 150;
                    Form.dgvBars.Columns.Add(storageSearchColumn);
                    if (_locations.Count > 0)
                    {
                        // The source location lookup is kept in _firstSearchColumn and bound to
                        // EQ_TECH_ID, with storageColumn_AskData_1 on Enter. The target location
                        // below uses _secondSearchColumn, EQ_TECH_ID2 and inputNumColumn_AskData.
                        _firstSearchColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(E_LOCATION_TABLE_LN_REF, E_LOCATION_TABLE_ID_LOCATION, E_LOCATION_USER_NAME, _locations);
                        _firstSearchColumn.HeaderText = Traduction.TradWord(CpLocation);
                        _firstSearchColumn.DataPropertyName = FM_FEEDBACKMANBAR.EQ_TECH_ID;
                        _firstSearchColumn.ReadOnly = false;
                        _firstSearchColumn.MinimumWidth = 150;
                        _firstSearchColumn.ModeRequete = true;
                        _firstSearchColumn.Enter += storageColumn_AskData_1;
                        Form.dgvBars.Columns.Add(_firstSearchColumn);
                    }
                    storageSearchColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(IdCpStorageLangRef, S_STORAGE_TABLE_LN_REF, S_STORAGE_TABLE_ID_STORAGE, _storages);
                    storageSearchColumn.HeaderText = Traduction.TradWord(CpTargetStorage);
                    storageSearchColumn.DataPropertyName = FM_FEEDBACKMANBAR.ST_ID;
                    storageSearchColumn.ReadOnly = false;
                    storageSearchColumn.MinimumWidth = 150;
                    Form.dgvBars.Columns.Add(storageSearchColumn);
                    // When _locations is empty, neither _firstSearchColumn nor _secondSearchColumn
                    // is reassigned by this call, so each keeps the object it already held.
                    if (_locations.Count > 0)
                    {
                        _secondSearchColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(E_LOCATION_TABLE_LN_REF, E_LOCATION_TABLE_ID_LOCATION, E_LOCATION_USER_NAME, _locations);
                        _secondSearchColumn.HeaderText = Traduction.TradWord(CpTargetLocation);
                        _secondSearchColumn.DataPropertyName = FM_FEEDBACKMANBAR.EQ_TECH_ID2;
                        _secondSearchColumn.ReadOnly = false;
                        _secondSearchColumn.MinimumWidth = 150;
                        _secondSearchColumn.ModeRequete = true;
                        _secondSearchColumn.Enter += inputNumColumn_AskData;
                        Form.dgvBars.Columns.Add(_secondSearchColumn);
                    }
                }
                // Vor-BW
                textBoxColumn = new ElnoRa.DateTimeColumn();
                textBoxColumn.DataPropertyName = FM_FEEDBACKMANBAR.PRE_BW_DT_TM;
                textBoxColumn.ReadOnly = true;
                textBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                textBoxColumn.HeaderText = Traduction.TradWord(CpPre_BW);
                textBoxColumn.Name = cpPre_BW;
                (textBoxColumn as DateTimeColumn).CustomFormat = PRE_BW_DATE_TIME_FORMAT;
                Form.dgvBars.Columns.Add(textBoxColumn);
            }
            //
            Form.dgvBars.CellFormatting += dgvBars_CellFormatting;
            Form.dgvBars.CellContentClick += dgvBars_CellMouseClick;
            Form.dgvBars.CellMouseEnter += dgvBars_CellMouseEnter;
            Form.dgvBars.CellMouseLeave += dgvBars_CellMouseLeave;
            Form.dgvBars.EditGrid = _scanModeData == null;
            // _firstTextColumn and _secondTextColumn are fields that are
            // assigned only when bPhase is set. When it is not, they keep whatever value they
            // already had, which can be null.
            Form.dgvBars.SetColumnContextMenu_HideColumn(new DataGridViewColumn[] { _firstTextColumn });
            Form.dgvBars.SetColumnContextMenu_HideColumn(new DataGridViewColumn[] { _secondTextColumn });
        }

        #endregion
    }
}
