/*
 * Drives the carriage editing form. It creates or opens a carriage row, binds it and its related
 * tables (status history, carriage vehicles, documents) to the form's controls, and registers
 * those tables with SpDatabase so they are saved together. The three status controls (checked,
 * sent, delivered) set the carriage status and add a status row. iStatutCourantDemande holds the
 * status the carriage had when it was loaded or last saved, and most enabling and save rules
 * compare the current CAR_STA_Int against it. BeforeSave confirms status changes, validates status
 * dates and queues extra commands, and AfterSave resets that baseline and reloads the status
 * table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Address;
using NormeLin.Base.DocLink;
using NormeLin.Base.Param;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.CarriageShp;
using NormeLin.Plm.Ship.CarriageStatus;
using NormeLin.Plm.Ship.CarriageVehicle;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Manager for FormCarriage built on FormStandardManager. It overrides the base hooks for
    /// creating, opening, saving, cancelling, deleting and closing, and adds form event handlers
    /// attached in HandleEvents and detached in UnhandleEvents.
    /// </summary>
    public class FormCarriageManager : FormStandardManager<FormCarriage>
    {
        /// <summary>
        /// Company id parsed from key1 in New and Open, and -1 before either runs. It feeds the
        /// tractor query, the MEF association loader and the production feedback update, so it must
        /// be set before those run.
        /// </summary>
        private int iCompany = -1;
        /// <summary>
        /// Baseline status, taken from CAR_STA_Int in AfterOpenAndNew and again in AfterSave.
        /// Comparing the current status against it tells whether the status changed during this
        /// editing session. It stays -1 until the first load, and StatusControlDelivered_OnLoad
        /// tests for exactly that value.
        /// </summary>
        private int iStatutCourantDemande = -1;
        /// <summary>
        /// Requested status written through StatusToApply, with -1 meaning none.
        /// CarriageStatus_Check applies it only when it is above zero, BeforeSave compares the
        /// current status with it to decide whether to ask for confirmation, and AfterSave sets it
        /// back to -1.
        /// </summary>
        private int iStatutDemande = -1;
        /// <summary>
        /// True until AfterOpenAndNew has finished binding, so CalcCarriageDuration ignores the
        /// duration controls while BuildDurationControlsFromTable fills them from the row. It is
        /// set to false once in AfterOpenAndNew and not set back to true in this class.
        /// </summary>
        private bool bLoadingForm = true;
        /// <summary>
        /// AfterSave removes every table in this list from SpDatabase once a save has completed.
        /// </summary>
        private List<SOLVEVAN_Table> SpTableAutreFormulaire = new List<SOLVEVAN_Table>();

        /// <summary>
        /// When set before New runs, it becomes the forecast departure date (CAR_DEP_FCAST) of the
        /// new carriage.
        /// </summary>
        public DateTime? PlanningDate { get; set; }

        /// <summary>
        /// CAR_DUR_FCAST is stored in minutes; this is 24 × 60, used to split it into whole days
        /// and a time of day and to join them back.
        /// </summary>
        private const int MinutesPerDay = 1440;

        /// <summary>
        /// Get & Set Carriage_Table
        /// </summary>
        public Carriage_Table CarriageTable { get; set; }


        /// <summary>
        /// Get & Set Carriage_Row
        /// </summary>
        public Carriage_Row CarriageRow { get; set; }

        /// <summary>
        /// Set to true by Delete after the row is removed, and read by callers through JustDeleted.
        /// </summary>
        private bool bJustDeleted;
        /// <summary>
        /// Table that holds the edited row. It is the caller's CarriageTable when one was given,
        /// otherwise a table loaded by carriage id, and AfterOpenAndNew registers it with
        /// SpDatabase.
        /// </summary>
        private Carriage_Table _CarriageTable;
        /// <summary>
        /// The carriage row being edited. New or Open sets it, while Delete and AfterCancelNew set
        /// it back to null.
        /// </summary>
        private Carriage_Row _FormulaireCarriage;
        /// <summary>
        /// Vehicle cache, set by the caller through VehicleTable. BuildTractorFromTable adds rows
        /// fetched from the database when a tractor is missing, and the carriage vehicles table
        /// receives it for its own lookups.
        /// </summary>
        private Vehicle_Table VEHICLE_TABLE;
        /// <summary>
        /// Vehicle class cache, set through VehicleClassTable. CarriageIsTransporting looks the
        /// carriage's class up here only, which is why CarriageRow_PropertyChanged loads a missing
        /// class into it first.
        /// </summary>
        private VehicleClass_Table VEHICLE_CLASS_TABLE;
        /// <summary>
        /// True once the status differs from the baseline. BeforeSave and
        /// CarriageRow_PropertyChanged set it; AfterSave uses it to decide whether to reload the
        /// status table, and Cancel uses it to decide whether to reset status controls.
        /// </summary>
        private bool bStatutModifie;
        /// <summary>
        /// Raised when VHC_ID or VHC_CLS_ID changes. BeforeSave then queues the shipment detail
        /// update command for this carriage, and AfterSave clears it so the command is queued once
        /// per change.
        /// </summary>
        private bool bVehiculeChange;
        /// <summary>
        /// Result of IsInvalid at load and after each save. When true, BeforeSave prepends an extra
        /// line to the status confirmation and shows it as a warning.
        /// </summary>
        private bool bCarriageHasEmptyElements;
        /// <summary>
        /// Whether the status controls may be enabled. It is false for a new carriage and for one
        /// without shipments.
        /// </summary>
        private bool bHasShipments;
        /// <summary>
        /// Status history rows of the carriage, bound to the status grid and to the three status
        /// binding sources.
        /// </summary>
        private CarriageStatus_Table _CarriageStatusTable;
        /// <summary>
        /// Vehicles attached to a transporting carriage, bound to dgvVehicles and registered with
        /// SpDatabase by GetCarriageVehicleTableRow.
        /// </summary>
        private CarriageVehicle_Table _CarriageVehiculeTable;
        /// <summary>
        /// Production feedback table rebuilt by SpDatabase_BeforeSave when the carriage moves to
        /// Sent; each rebuild replaces the previous one in SpDatabase.
        /// </summary>
        private View_Feedback_Man_Table _FeedbackManPceTable;
        /// <summary>
        /// Document links, loaded only when the Documents tab is shown. Its ListChanged handler
        /// keeps CAR_DOC_FLG in step with the number of links.
        /// </summary>
        private DocLink_Table _DocLinkTable;
        /// <summary>
        /// Value of the automatic numbering parameter as read in btnNew_Click. BeforeCancelNew
        /// compares it with iMaxValueNum to restore the parameter when the new carriage is
        /// abandoned.
        /// </summary>
        private int? iParamNumCarrier;
        /// <summary>
        /// Number returned by Carriage_Factory.GetLastNum in btnNew_Click and appended to the
        /// prefix to form the new carriage key.
        /// </summary>
        private int? iMaxValueNum;

        /// <summary>
        /// Get & Set VEHICLE_TABLE
        /// </summary>
        public Vehicle_Table VehicleTable
        {
            get { return VEHICLE_TABLE; }
            set { VEHICLE_TABLE = value; }
        }

        /// <summary>
        /// Get & Set VEHICLE_CLASS_TABLE
        /// </summary>
        public VehicleClass_Table VehicleClassTable
        {
            get { return VEHICLE_CLASS_TABLE; }
            set { VEHICLE_CLASS_TABLE = value; }
        }

        /// <summary>
        /// Has the Carriage's Status been modified?
        /// </summary>
        public bool StatusHasChanged
        {
            get { return bStatutModifie; }
        }

        /// <summary>
        /// Gets and sets the value to be applied to the status of the carriage being edited, if possible.
        /// </summary>
        /// <remarks>
        /// The status is applied when the form is first shown.
        /// </remarks>
        public int StatusToApply
        {
            get { return iStatutDemande; }
            set { iStatutDemande = value; }
        }

        /// <summary>
        /// Indicates whether the carriage has just been deleted.
        /// </summary>
        public bool JustDeleted
        {
            get { return bJustDeleted; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormCarriageManager"/> class.
        /// </summary>
        public FormCarriageManager()
        {
            #region Limit Length

            // Each text box takes the length of its database column. The key box and the name box
            // share the carriage name length.
            form.ecCle1.MaxLength = Carriage_Table.CAR_NAM_LENGTH;
            form.tbCAR_NAM.MaxLength = Carriage_Table.CAR_NAM_LENGTH;
            form.tbCAR_DES.MaxLength = Carriage_Table.CAR_DES_LENGTH;
            form.tbCAR_DRV.MaxLength = Carriage_Table.CAR_DRV_LENGTH;
            form.tbCAR_IMM.MaxLength = Carriage_Table.CAR_IMM_LENGTH;
            // Both registration boxes are limited to the same CAR_IMM column length.
            form.tbCAR_IMM2.MaxLength = Carriage_Table.CAR_IMM_LENGTH;
            form.dbstbVHC_ID.MaxLength = Vehicle_Table.VHC_NAM_LENGTH;
            form.dbstbVHC_CLS_ID.MaxLength = VehicleClass_Table.VHC_CLS_NAM_LENGTH;

            #endregion

            #region Masked edit control

            // Every masked measurement box (weights, volumes, lengths, distance and coefficients)
            // takes the same Param.Unite setting.
            form.tbmCAR_GRS_WGT.SP_Unite = Param.Unite;
            form.tbmCAR_NET_WGT.SP_Unite = Param.Unite;
            form.tbmCAR_DST.SP_Unite = Param.Unite;
            form.tbmCAR_WGT_REAL.SP_Unite = Param.Unite;
            form.tbmCAR_GRS_VOL.SP_Unite = Param.Unite;
            form.tbmCAR_NET_VOL.SP_Unite = Param.Unite;
            form.tbmCAR_NET_LEN.SP_Unite = Param.Unite;
            form.tbmCAR_GRS_LEN.SP_Unite = Param.Unite;
            form.tbmCAR_NET_WGT_COEFF.SP_Unite = Param.Unite;
            form.tbmCAR_GRS_WGT_COEFF.SP_Unite = Param.Unite;


            #endregion

            #region Default page

            // The form always opens on the General tab.
            form.tsGeneral.SelectedTab = form.tiGeneral;

            #endregion

            #region Grid column build

            // The status grid's delete button is disabled, so status rows are only added or
            // removed through the three status controls.
            BuildPackageColumns.CarriageStatus(Form.dgvStatus);
            Form.dgvStatus.EnableButtonSupprInBar = false;

            // The vehicles grid starts fully editable. FormVisible takes add, delete and edit
            // rights away again when the form is write-locked.
            BuildPackageColumns.Vehicles(Form.dgvVehicles);
            Form.dgvVehicles.AllowUserToAddRows = true;
            Form.dgvVehicles.AllowUserToChangeEditGrid = true;
            Form.dgvVehicles.AllowUserToDeleteRows = true;
            Form.dgvVehicles.EditGrid = true;

            #endregion

            #region obligatory fields

            ChampObligatoire(Form.tbCAR_NAM);

            #endregion

            #region Status

            // All three status editors report to the form's errorProviderForm. BeforeSave reads
            // errorProviderForm.HasError after VerifyStatusDates to cancel the save.
            this.form.statusControlChecked.ShippingStatusEditor.ErrorProvider = this.form.errorProviderForm;
            this.form.statusControlSent.ShippingStatusEditor.ErrorProvider = this.form.errorProviderForm;
            this.form.statusControlDelivered.ShippingStatusEditor.ErrorProvider = this.form.errorProviderForm;

            // Giving each binding source the row type as DataSource provides a schema before any
            // status row exists, so the bindings below can be created. The status handlers and
            // BuildStatusControlsFromTable later put real rows there.
            this.form.bsCarriageStatusChecked.DataSource = typeof(CarriageStatus_Row);
            this.form.bsCarriageStatusSent.DataSource = typeof(CarriageStatus_Row);
            this.form.bsCarriageStatusDelivered.DataSource = typeof(CarriageStatus_Row);

            // Each editor's StatusDate and EmployeeId are bound to CAS_DAT and EMP_ID of the row
            // in its binding source. OnPropertyChanged writes them to the row as soon as the
            // editor value changes, and BeforeSave and GetEmployeeId read the rows directly.
            this.form.statusControlChecked.ShippingStatusEditor.DataBindings.Add(nameof(ShippingStatusEditor.StatusDate), this.form.bsCarriageStatusChecked, nameof(CarriageStatus_Row.CAS_DAT), true, DataSourceUpdateMode.OnPropertyChanged);
            this.form.statusControlChecked.ShippingStatusEditor.DataBindings.Add(nameof(ShippingStatusEditor.EmployeeId), this.form.bsCarriageStatusChecked, nameof(CarriageStatus_Row.EMP_ID), true, DataSourceUpdateMode.OnPropertyChanged);

            this.form.statusControlSent.ShippingStatusEditor.DataBindings.Add(nameof(ShippingStatusEditor.StatusDate), this.form.bsCarriageStatusSent, nameof(CarriageStatus_Row.CAS_DAT), true, DataSourceUpdateMode.OnPropertyChanged);
            this.form.statusControlSent.ShippingStatusEditor.DataBindings.Add(nameof(ShippingStatusEditor.EmployeeId), this.form.bsCarriageStatusSent, nameof(CarriageStatus_Row.EMP_ID), true, DataSourceUpdateMode.OnPropertyChanged);

            this.form.statusControlDelivered.ShippingStatusEditor.DataBindings.Add(nameof(ShippingStatusEditor.StatusDate), this.form.bsCarriageStatusDelivered, nameof(CarriageStatus_Row.CAS_DAT), true, DataSourceUpdateMode.OnPropertyChanged);
            this.form.statusControlDelivered.ShippingStatusEditor.DataBindings.Add(nameof(ShippingStatusEditor.EmployeeId), this.form.bsCarriageStatusDelivered, nameof(CarriageStatus_Row.EMP_ID), true, DataSourceUpdateMode.OnPropertyChanged);
            #endregion

            #region Lock Standard

            // The lock uses the form name and the common lock parameter. Its Key is set to the
            // carriage id once a carriage is opened, loaded or first saved.
            this.LockStandard = new NormeLin.Base.Lock.LockStandard(this.Name, Plm.CommonLockParameter.GetLockVariableParameter());

            #endregion
        }

        /// <summary>
        /// Actions performed before a save.
        /// Asks the user to confirm a status change, validates the status dates and prepares the related database commands.
        /// </summary>
        /// <param name="e">Recovers a CancelEventArgs needed for the method.</param>
        protected override void BeforeSave(CancelEventArgs e)
        {
            // A null message means no confirmation is asked; the icon becomes Warning only when
            // empty elements were found.
            string sMessageToDisplay = null;
            SP_Message_Image icoMessageImage = SP_Message_Image.Information;

            // Both command lists are emptied first so commands queued by an earlier, cancelled
            // save attempt are not executed now. Only the after-last-table list is refilled below.
            this.SpDatabase.dbcExecBeforeFirstTable.Clear();
            this.SpDatabase.dbcExecAfterLastTable.Clear();

            #region Status confirmation

            // Confirmation is only considered when the current status differs from the requested
            // StatusToApply. For example, with StatusToApply 2 and the user ending on Sent, 2
            // equals 2 and nothing is asked; with StatusToApply -1 and a move from baseline 1 to
            // 2, the Sent message is chosen.
            if (_FormulaireCarriage.CAR_STA_Int != iStatutDemande)
            {
                // Each branch requires both that the status is the one reached and that the
                // baseline was different, so saving a carriage whose status did not move never
                // prompts.
                if (iStatutCourantDemande != 1 && _FormulaireCarriage.CAR_STA_Int == 1)
                {
                    sMessageToDisplay = ValvoNia.Base.Traduction.TradWord("TXT0002129");
                }
                else if (iStatutCourantDemande != 2 && _FormulaireCarriage.CAR_STA_Int == 2)
                {
                    sMessageToDisplay = ValvoNia.Base.Traduction.TradWord("TXT0000006");
                }
                else if (iStatutCourantDemande != 4 && _FormulaireCarriage.CAR_STA_Int == 4)
                {
                    sMessageToDisplay = ValvoNia.Base.Traduction.TradWord("TXT0000014");
                }

                // Statuses other than 1, 2 and 4, or a status equal to the baseline, leave the
                // message null and skip the dialog.
                if (string.IsNullOrWhiteSpace(sMessageToDisplay) == false)
                {
                    // When the carriage had empty elements at load or at the last save, another
                    // translated line is placed before the message and the icon becomes Warning.
                    if (bCarriageHasEmptyElements)
                    {
                        sMessageToDisplay = ValvoNia.Base.Traduction.TradWord("TXT0000290") + Environment.NewLine + sMessageToDisplay;
                        icoMessageImage = SP_Message_Image.Warning;
                    }

                    // Answering No cancels the save; Yes leaves e.Cancel as it was.
                    DialogResult dr = ElnoRa.MessageBox.Show(sMessageToDisplay, ValvoNia.Base.Traduction.TradWord("TXT0000184"), icoMessageImage, MessageBoxButtons.YesNo);
                    e.Cancel = (dr == DialogResult.No);
                }
            }

            #endregion

            // When a vehicle class or a vehicle is set and no forecast departure exists, the
            // current time is used. This runs even if the confirmation above was refused.
            if (!ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(_FormulaireCarriage.VHC_CLS_ID) || !ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(_FormulaireCarriage.VHC_ID))
            {
                if (ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(_FormulaireCarriage.CAR_DEP_FCAST))
                {
                    _FormulaireCarriage.CAR_DEP_FCAST = DateTime.Now;
                }
            }

            #region Validation

            // Status date checks run only when the user accepted, or was not asked.
            if (e.Cancel == false)
            {
                // VerifyStatusDates and the editors' Verify calls put errors on errorProviderForm,
                // and any error on it cancels the save.
                VerifyStatusDates();
                e.Cancel = form.errorProviderForm.HasError;

                if (e.Cancel == false)
                {
                    #region Dates

                    // This compares against the baseline, not the requested status, to decide
                    // whether the status changed during this session.
                    if (iStatutCourantDemande != _FormulaireCarriage.CAR_STA_Int)
                    {
                        this.bStatutModifie = true;
                        if (_FormulaireCarriage.CAR_STA_Int == 2)
                        {
                            // On the move to Sent, the real departure date is CAS_DAT of the Sent
                            // status row. The cast expects bsCarriageStatusSent to hold a row,
                            // which StatusControlSend_OnLoad or BuildStatusControlsFromTable put
                            // there.
                            _FormulaireCarriage.CAR_DEP_REAL = ((CarriageStatus_Row)this.form.bsCarriageStatusSent.DataSource).CAS_DAT;

                            // With the ProductionManager module, MEF associations are loaded for
                            // this company and carriage. The Completed handler shows
                            // FormAssociateMefManager only when the result is a DataView with at
                            // least one row, and cancelling that dialog cancels the save.
                            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
                            {
                                MefAssociationDataLoader loader = new MefAssociationDataLoader(this.iCompany, _FormulaireCarriage.CAR_ID.ToInt32(0));
                                loader.Completed += (sender, args) =>
                                                        {
                                                            if (args.Result != null && ((args.Result as System.Data.DataView).Count > 0))
                                                            {
                                                                FormAssociateMefManager optionForm = new FormAssociateMefManager(_FormulaireCarriage.CAR_ID.ToInt32(0), _FormulaireCarriage.CAR_NAM.ToString(), args.Result as System.Data.DataView) { ShowIgnoreButton = true };
                                                                optionForm.Load();
                                                                if (optionForm.ShowDialog() == DialogResult.Cancel)
                                                                    e.Cancel = true;
                                                            }
                                                        };
                                loader.Load();
                            }

                            // Next, the carriages that GetNotSentSubContractorById returns for
                            // this carriage id are handled. When there are any and the user
                            // answers Yes, SetStatusDeliveredAndSave is called with them; No
                            // leaves them and the save goes on.
                            if (e.Cancel == false)
                            {
                                Carriage_Table tableCarriageNotSent = Carriage_Factory.GetNotSentSubContractorById(_FormulaireCarriage.CAR_ID.ToInt32(0));

                                if (tableCarriageNotSent != null && tableCarriageNotSent.Count > 0)
                                {
                                    if (ElnoRa.MessageBox.Show(string.Format(ValvoNia.Base.Traduction.TradWord("TXT0001607"), Environment.NewLine), ValvoNia.Base.Traduction.TradWord("TXT0000184"), ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        Carriage_Factory.SetStatusDeliveredAndSave(_FormulaireCarriage, tableCarriageNotSent);
                                    }
                                }
                            }
                        }
                        else if (_FormulaireCarriage.CAR_STA_Int == 4)
                        {
                            // On the move to Delivered, the real return date is CAS_DAT of the
                            // Delivered status row.
                            _FormulaireCarriage.CAR_RET_REAL = ((CarriageStatus_Row)this.form.bsCarriageStatusDelivered.DataSource).CAS_DAT;
                        }
                    }
                    else
                    {
                        // Status unchanged: the flag is cleared and RejectChanges undoes status
                        // rows added or removed during the session, so they are not saved with the
                        // carriage.
                        this.bStatutModifie = false;

                        this._CarriageStatusTable.RejectChanges();
                    }

                    #endregion

                    #region Calcul Assurances

                    // After a vehicle or vehicle class change, a ShipmentDet_Factory command for
                    // this carriage id runs after the last table is saved.
                    if (this.bVehiculeChange)
                    {
                        this.SpDatabase.dbcExecAfterLastTable.Add(NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory.GetCommandUpdateChkByCarId(this._FormulaireCarriage.CAR_ID.ToInt32(0)));
                    }

                    #endregion
                }
            }

            #endregion
            // The base BeforeSave is always called, whether or not e.Cancel is set.
            base.BeforeSave(e);

        }

        /// <summary>
        /// Event executed before we create a new Row()
        /// If the key text is blank and automatic numbering is enabled, builds the next carriage number and launches Action_New().
        /// </summary>
        /// <param name="sender">Sender event required to perform the method.</param>
        /// <param name="e">EventArgs e event required to perform the method.</param>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            // Only an empty key is handled here; with a typed key this handler does nothing.
            if (this.form.ecCle1.Text.Trim() == string.Empty)
            {
                // Without automatic carriage numbering, an empty key does nothing either.
                if (!Param.CarriageAutoNum)
                {
                    return;
                }

                // The parameter value is read before GetLastNum and kept so BeforeCancelNew can
                // restore it. For example, with the parameter at 41 and GetLastNum returning 42,
                // both are stored and 42 is used.
                iParamNumCarrier = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32Nullable(Param_Factory.ValeurParam(CurrentCompany.ID, Param.CstParamctrlauto, null));
                iMaxValueNum = Carriage_Factory.GetLastNum(CurrentCompany.ID, Param.CarriageAutoPrefix);
                // A null number means no numbering is available, so no carriage is created.
                if (!this.iMaxValueNum.HasValue)
                {
                    return;
                }

                // The key is the prefix, trimmed and upper-cased, followed by the number. For
                // example, prefix " car" and 42 give "CAR42". Action_New then starts creation with
                // that key.
                this.form.ecCle1.Text = Param.CarriageAutoPrefix.Trim().ToUpper() + this.iMaxValueNum;
                Action_New();
            }
        }

        /// <summary>
        /// Executed before the database save.
        /// When the carriage becomes sent, refreshes the production feedback table with the employee of the last status.
        /// </summary>
        private void SpDatabase_BeforeSave(object sender, EventArgs e)
        {
            // This handler is attached to SpDatabase.BeforeSave in HandleEvents and is separate
            // from the BeforeSave override. It acts only when the status moved away from the
            // baseline to Sent (2).
            if (_FormulaireCarriage != null)
            {
                if (iStatutCourantDemande != _FormulaireCarriage.CAR_STA_Int && _FormulaireCarriage.CAR_STA_Int == 2)
                {
                    // The previous feedback table is taken out first, so repeated save attempts
                    // never leave two feedback tables in SpDatabase.
                    if (_FeedbackManPceTable != null && SpDatabase.Contains(_FeedbackManPceTable))
                    {
                        SpDatabase.Remove(_FeedbackManPceTable);
                    }

                    // The table is built from the company, the carriage id, the employee of the
                    // current status row (through GetEmployeeId) and the CNC mode. A null result
                    // means nothing is added.
                    _FeedbackManPceTable = ShippingFeedbackManager.GetUpdatedFeedbackManPceTable(iCompany, _FormulaireCarriage.CAR_ID.ToInt32(0), GetEmployeeId(), null, ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncMode);

                    if (_FeedbackManPceTable != null)
                    {
                        SpDatabase.Add(_FeedbackManPceTable);
                    }
                }
            }
        }
        
        /// <summary>
        /// Instantiates a new Carriage and defaults it's value to new, loads it into the bindings.
        /// </summary>
        protected override void New(string key1, string nom)
        {
            // The base runs first, then the table and row are prepared.
            base.New(key1, nom);

            // A table supplied by the caller receives the new row, so the caller sees it.
            // Otherwise GetById(-1) provides a table to hold it.
            if (CarriageTable != null)
            {
                _CarriageTable = CarriageTable;
            }
            else
            {
                _CarriageTable = Carriage_Factory.GetById(-1);
            }

            // key1 is the company id, and Convert.ToInt32 throws if it is not numeric.
            iCompany = Convert.ToInt32(key1);
            // The row is built against the table's schema and filled before NewRow adds it to the
            // table.
            this._FormulaireCarriage = new Carriage_Row(_CarriageTable.GetTable());
            // Names longer than 31 characters are cut. For example, a 40-character name keeps its
            // first 31 characters.
            if (nom != null && nom.Length > 31)
            {
                nom = nom.Substring(0, 31);
            }

            _FormulaireCarriage.CAR_NAM = nom;
            _FormulaireCarriage.CPY_ID = iCompany;

            // PlanningDate, when given, becomes the forecast departure of the new carriage.
            if (PlanningDate != null)
            {
                _FormulaireCarriage.CAR_DEP_FCAST = PlanningDate;
            }

            _CarriageTable.NewRow(_FormulaireCarriage);
            // CarriageRow gives the caller access to the new row.
            CarriageRow = _FormulaireCarriage;
        }

        /// <summary>
        /// Opens the requested Carriage, from the given table when possible, else from the database.
        /// </summary>
        protected override void Open(string key1, string key2)
        {
            base.Open(key1, key2);
            // Cleared so a row from an earlier open is never reused by mistake.
            _FormulaireCarriage = null;

            iCompany = Convert.ToInt32(key1);

            if (CarriageTable != null)
            {
                _CarriageTable = CarriageTable;
                // The caller's CarriageRow is reused only when it is still in the table, its id
                // equals key2 and its company equals key1. Otherwise the row is looked up by key2.
                // For example, a CarriageRow with id 12 and key2 "15" leads to FindPrimaryKey(15).
                if (CarriageRow != null
                    && _CarriageTable.SelectFirst("CAR_ID = " + CarriageRow.CAR_ID.ToInt32(0).ToString()) != null
                    && Convert.ToInt32(CarriageRow.CAR_ID) == Convert.ToInt32(key2)
                    && Convert.ToInt32(CarriageRow.CPY_ID) == iCompany)
                {
                    _FormulaireCarriage = CarriageRow;
                }
                else
                {
                    _FormulaireCarriage = _CarriageTable.FindPrimaryKey(Convert.ToInt32(key2));
                }
            }

            // With no table supplied, or no matching row in it, the carriage is loaded from the
            // database by key2, and that table replaces _CarriageTable.
            if (_FormulaireCarriage == null)
            {
                _CarriageTable = Carriage_Factory.GetById(Convert.ToInt32(key2));
                _FormulaireCarriage = _CarriageTable.GetFirst();
            }

            if (_FormulaireCarriage != null)
            {
                // The lock key follows the carriage id.
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(_FormulaireCarriage.CAR_ID.ToString());
            }
        }

        /// <summary>
        /// Events launched afer a New Action is cancelled and rejected.
        /// </summary>
        protected override void AfterCancelNew()
        {
            // Documents attached while the new carriage was being created are deleted from the
            // database by their document numbers, after the table is detached from the row's
            // change events.
            if (_DocLinkTable != null)
            {
                _DocLinkTable.ClearSourceRowPropertyChangedEvent();
                NormeLin.ConnexionManager.Default.ExecDbCommandNonQuery(NormeLin.Base.Document.Document_Factory.GetCommandToDeleteWithDocNumList(_DocLinkTable.GetDocNumList(), CurrentCompany.ID), true);
            }

            // The unsaved row is removed from its table and the field cleared.
            if (_CarriageTable != null)
            {
                if (_FormulaireCarriage != null)
                {
                    _CarriageTable.Remove(_FormulaireCarriage);
                }
            }

            _FormulaireCarriage = null;
        }

        /// <summary>
        /// Events executed after performing either the New() or Open() methods.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            // Stays -1 for a new carriage, so GetCarriageVehicleTableRow loads the vehicles table
            // for id -1.
            int iCarId = -1;
            // The row is bound even when it is null.
            this.form.bsCarriage_Row.DataSource = this._FormulaireCarriage;
            if (_FormulaireCarriage != null)
            {
                // The loaded status becomes the baseline for every later comparison.
                iStatutCourantDemande = _FormulaireCarriage.CAR_STA_Int;

                // Recorded so BeforeSave can warn about empty elements.
                this.bCarriageHasEmptyElements = _FormulaireCarriage.IsInvalid();

                // Vehicle class and registration are editable only without a tractor; a VHC_ID of
                // null or 0 counts as none.
                ShutDownVehicleControls(_FormulaireCarriage.VHC_ID.ToInt32(0) <= 0);
                 
                // Column changes of this row drive CarriageRow_PropertyChanged, and Delete
                // detaches this handler.
                _FormulaireCarriage.PropertyChanged += CarriageRow_PropertyChanged;

                // A new carriage has no shipments, so its status controls stay disabled, and
                // GetByCarId(-1) provides a status table to hold new rows.
                if (base.bEnCreation)
                {
                    bHasShipments = false;

                    this._CarriageStatusTable = CarriageStatus_Factory.GetByCarId(-1);
                }
                else
                {
                    #region Get ShpIds

                    iCarId = _FormulaireCarriage.CAR_ID.ToInt32(0);
                    // Shipment ids of this carriage decide whether the status controls may be used
                    // and whether they must be locked.
                    List<string> shpIds = NormeLin.Plm.Ship.Shipment.Shipment_Factory.GetShpIdsByCarId(iCarId);

                    if (shpIds.Count > 0)
                    {
                        // Status controls are allowed only when the carriage has shipments, is not
                        // Delivered (4) and has no empty elements. For example, 3 shipments at
                        // status 2 with no empty elements give true.
                        bHasShipments = (_FormulaireCarriage.CAR_STA_Int != 4 && !Carriage_Factory.HasEmptyElements(iCarId));
                    }
                    else
                    {
                        bHasShipments = false;
                    }

                    #endregion

                    // Status history of the carriage, bound to the status controls and the status
                    // grid below.
                    this._CarriageStatusTable = CarriageStatus_Factory.GetByCarId(iCarId);


                    #region LockShipmentStatusControl
                    if (shpIds.Count > 0)
                    {
                        // If another user holds a lock on any of these shipments, all three status
                        // editors show as locked with a tooltip. This method sets the lock flags
                        // but never clears them.
                        bool isLocked = NormeLin.Base.Lock.Lock_Factory.IsTableLockedForKeyByOther("SHP_ID", shpIds);
                        if (isLocked)
                        {
                            this.form.statusControlChecked.ShippingStatusEditor.IsLocked = isLocked;
                            this.form.statusControlChecked.ShippingStatusEditor.LockedToolTip = ValvoNia.Base.Traduction.TradWord("TXT0001554");
                            this.form.statusControlSent.ShippingStatusEditor.IsLocked = isLocked;
                            this.form.statusControlSent.ShippingStatusEditor.LockedToolTip = ValvoNia.Base.Traduction.TradWord("TXT0001554");
                            this.form.statusControlDelivered.ShippingStatusEditor.IsLocked = isLocked;
                            this.form.statusControlDelivered.ShippingStatusEditor.LockedToolTip = ValvoNia.Base.Traduction.TradWord("TXT0001554");
                        }
                    }
                    #endregion
                }

                // Status controls are first enabled or disabled from bHasShipments.
                // BuildStatusControlsFromTable then sets Enabled again for the statuses already
                // present in the table.
                ShutDownStatusControls(bHasShipments);
                BuildStatusControlsFromTable();
                BuildDurationControlsFromTable();
                form.bsCarriageStatus_Table.DataSource = this._CarriageStatusTable;
            }

            // The status table is registered before the carriage table when there is one;
            // otherwise only the carriage table is registered.
            if (this._CarriageStatusTable != null)
            {
                SpDatabase.Add(_CarriageStatusTable);
                SpDatabase.Add(_CarriageTable);
            }
            else
            {
                SpDatabase.Add(_CarriageTable);
            }

            // The vehicles grid is disabled when no carriage vehicles table was obtained.
            GetCarriageVehicleTableRow(iCarId);

            Form.dgvVehicles.Enabled = this._CarriageVehiculeTable != null;
            // Loading is over, so duration edits now write back to CAR_DUR_FCAST. The vehicles tab
            // is then shown or hidden from the vehicle class.
            this.bLoadingForm = false;
            CarriageIsTransporting();

            // Only existing carriages get a lock key here. A new carriage gets one in AfterSave
            // once it has an id.
            if (!base.bEnCreation)
            {
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(_FormulaireCarriage.CAR_ID.ToString());
            }

            // Both the arrival and the billing address are bound from the row's address ids.
            BuildAddressFromTable();
            BuildAddressFromTable2();

            // Both weight labels take their text from the weight header used by the package grids.
            Form.lblCAR_NET_WGT.Text = BuildPackageColumns.GetWeightHeader();
            Form.lblCAR_NET_WG_COEFF.Text = BuildPackageColumns.GetWeightHeader();
        }

        /// <summary>
        /// Attempts to Remove the current item's Row from the Carriage_Table
        /// </summary>
        protected override void Delete(CancelEventArgs e)
        {
            if (_CarriageTable != null)
            {
                if (_FormulaireCarriage != null)
                {
                    // Commands queued here run before the first table is saved. A Sent (2) or
                    // Delivered (4) carriage gets the factory's sent/delivered delete commands;
                    // any other status gets the CarriageShp delete command for this carriage, and
                    // Delete(false) is called on its vehicles table.
                    this.SpDatabase.dbcExecBeforeFirstTable.Clear();

                    if (_FormulaireCarriage.CAR_STA_Int == 2 || _FormulaireCarriage.CAR_STA_Int == 4)
                    {
                        this.SpDatabase.dbcExecBeforeFirstTable.AddRange(Carriage_Factory.GetCommandDeleteByCarIdsSentOrDelivered(new List<int> { _FormulaireCarriage.CAR_ID.ToInt32(0) }));
                    }
                    else
                    {
                        this.SpDatabase.dbcExecBeforeFirstTable.Add(CarriageShp_Factory.GetCommandDeleteByCarIds(new List<int> { _FormulaireCarriage.CAR_ID.ToInt32(0) }));

                        if (this._CarriageVehiculeTable != null)
                        {
                            this._CarriageVehiculeTable.Delete(false);
                        }
                    }

                    // The change handler is detached, the row is removed from its table and the
                    // field cleared, and JustDeleted then reports the deletion.
                    this._FormulaireCarriage.PropertyChanged -= CarriageRow_PropertyChanged;
                    _CarriageTable.Remove(_FormulaireCarriage);
                    _FormulaireCarriage = null;
                    bJustDeleted = true;
                }
            }
        }

        /// <summary>
        /// Executed the first time the form is made visible on screen.
        /// </summary>
        protected override void FormVisible()
        {
            // The requested status is applied first, so its click and date check happen before any
            // other enabling.
            CarriageStatus_Check();

            #region Tabs Documents visibility
            // The Documents tab is visible only when electronic document management is turned on.
            Form.tiDocuments.Visible = Param.ElectronicDocumentManagement;
            #endregion

            // Controls are then enabled according to the current status.
            ShutDownTractorControls();

            // Focus fails while the form cannot take focus yet, so ActiveControl makes the name
            // box the focused control once the form is active.
            if (!this.form.tbCAR_NAM.Focus())
            {
                this.form.ActiveControl = this.form.tbCAR_NAM;
            }

            // On a write-locked form, vehicle rows can no longer be added, edited or deleted.
            if (Verrou == Verrou.BloqueEnEcriture)
            {
                Form.dgvVehicles.AllowUserToAddRows = false;
                Form.dgvVehicles.AllowUserToChangeEditGrid = false;
                Form.dgvVehicles.AllowUserToDeleteRows = false;
            }

            base.FormVisible();
        }

        /// <summary>
        /// Actions which are executed after a succesful Save.
        /// </summary>
        protected override void AfterSave()
        {
            // The saved status becomes the new baseline, and the requested status is used up (-1)
            // so later saves compare against nothing requested.
            iStatutCourantDemande = _FormulaireCarriage.CAR_STA_Int;
            this.iStatutDemande = -1;

            // Recomputed so the next confirmation reflects the saved carriage.
            this.bCarriageHasEmptyElements = _FormulaireCarriage.IsInvalid();

            ShutDownTractorControls();

            #region Status

            // After a status change, the status table is reloaded from the database, replaces the
            // old one in SpDatabase and the binding, and the status controls are rebuilt from it.
            if (this.bStatutModifie)
            {
                if (SpDatabase.Contains(_CarriageStatusTable))
                {
                    SpDatabase.Remove(_CarriageStatusTable);
                }

                this._CarriageStatusTable = CarriageStatus_Factory.GetByCarId(_FormulaireCarriage.CAR_ID.ToInt32(0));
                this.form.bsCarriageStatus_Table.DataSource = this._CarriageStatusTable;
                SpDatabase.Add(_CarriageStatusTable);
                BuildStatusControlsFromTable();
            }

            // Every table in SpTableAutreFormulaire is taken out of SpDatabase after the save.
            if (this.SpTableAutreFormulaire != null && this.SpTableAutreFormulaire.Count > 0)
            {
                foreach (var spTable in this.SpTableAutreFormulaire)
                {
                    SpDatabase.Remove(spTable);
                }
            }
            #endregion

            // The vehicles grid leaves edit mode after each save.
            if (this.form.dgvVehicles.EditGrid)
            {
                this.form.dgvVehicles.EditGrid = false;
            }

            // A new carriage saved without a lock gets its lock key now that its CAR_ID exists.
            if (this.m_Lock == null)
            {
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(_FormulaireCarriage.CAR_ID.ToString());
            }

            // Cleared so the shipment detail command is not queued again on the next save.
            this.bVehiculeChange = false;
        }

        /// <summary>
        /// Performs action before the form is closed.
        /// </summary>
        protected override void BeforeClose()
        {
            #region Retenue

            if (_FormulaireCarriage != null)
            {
                // A result with id and name is returned only for a row that exists in the
                // database, not for an added or detached one.
                if (_FormulaireCarriage.State != DataRowState.Added && _FormulaireCarriage.State != DataRowState.Detached)
                {
                    Retour = new FormRetour(_FormulaireCarriage.CAR_ID.ToString(), _FormulaireCarriage.CAR_NAM.ToString());
                }
            }

            #endregion

            ((DbSearchTextBoxColumn)form.dgvVehicles.Columns[0]).Enter -= new EventHandler(VehicleTable_Enter);

            // The document table is detached from the row's change events before the form closes.
            if (this._DocLinkTable != null)
            {
                this._DocLinkTable.ClearSourceRowPropertyChangedEvent();
            }

            base.BeforeClose();
        }

        /// <summary>
        /// Restores the automatic numbering parameter when a new carriage is cancelled.
        /// </summary>
        protected override void BeforeCancelNew()
        {
            // The base runs first, then the automatic numbering is restored if needed.
            base.BeforeCancelNew();

            // Only automatic numbering changes the parameter, so nothing else needs restoring.
            if (!Param.CarriageAutoNum)
            {
                return;
            }

            // Both values must have been recorded by btnNew_Click. When they differ,
            // TryRestoreIntParamValue gets the company, the parameter, the number used and the
            // earlier value. For example, 41 and 42 lead to a call, while 42 and 42 do not.
            if (this.iParamNumCarrier.HasValue &&
                this.iMaxValueNum.HasValue)
            {
                if (this.iParamNumCarrier.Value != this.iMaxValueNum.Value)
                {
                    Param_Factory.TryRestoreIntParamValue(CurrentCompany.ID, Param.CstParamctrlauto, iMaxValueNum.Value, iParamNumCarrier.Value, null);
                }
            }
        }

        /// <summary>
        /// Executes the cancel method.
        /// </summary>
        protected override void Cancel()
        {
            // After a cancelled creation the row is detached, so the first row of the table is
            // rebound instead.
            if (_FormulaireCarriage.State == DataRowState.Detached)
            {
                _FormulaireCarriage = _CarriageTable.GetFirst();
                this.form.bsCarriage_Row.DataSource = _FormulaireCarriage;
            }

            // Only when the status changed are unfinished status controls reset: Checked when the
            // baseline is below 1, Sent when it is below 2, and Delivered only when the baseline
            // is exactly 2. For example, with baseline 1 and an unsaved Sent tick, only Sent is
            // reset.
            if (bStatutModifie)
            {
                if (!(this.form.statusControlChecked.Done) && iStatutCourantDemande < 1)
                {
                    this.form.statusControlChecked.Reset();
                }

                if (!(this.form.statusControlSent.Done) && iStatutCourantDemande < 2)
                {
                    this.form.statusControlSent.Reset();
                }

                if (!(this.form.statusControlDelivered.Done) && iStatutCourantDemande == 2)
                {
                    this.form.statusControlDelivered.Reset();
                }

            }

            // The duration controls are refilled from the row. Because bLoadingForm is already
            // false, their change events go through CalcCarriageDuration.
            BuildDurationControlsFromTable();

            #region Lorsque 'Cancel'
            // The document table is dropped (handler detached, removed from SpDatabase) so it is
            // reloaded from the database, immediately when the Documents tab is open.
            if (this._DocLinkTable != null)
            {
                this._DocLinkTable.ListChanged -= this.CarriageDocLinkTable_ListChanged;
                this.SpDatabase.Remove(_DocLinkTable);
                this._DocLinkTable = null;
            }

            if (this.form.tsGeneral.SelectedTab == form.tiDocuments)
            {
                LoadDocuments();
            }
            #endregion
        }

        #region Events Assignation

        /// <summary>
        /// Overriden, handles events for this class form.
        /// </summary>
        protected override void HandleEvents()
        {
            // The base handlers come first. Each handler added here is removed again in
            // UnhandleEvents.
            base.HandleEvents();

            // SpDatabase.BeforeSave is handled separately from the BeforeSave override, and only
            // it refreshes the production feedback table.
            SpDatabase.BeforeSave += SpDatabase_BeforeSave;
            this.form.dbstbVHC_CLS_ID.Load += new System.EventHandler(this.VehicleClassControl_Load);
            this.form.dbstbShipmentCategory.Load += this.ShipmentCategory_Load;
            this.form.ecCle0.Enter += this.ecCle0_Enter;
            this.form.ecCle1.Enter += this.ecCle1_Enter;
            this.form.dbstbVHC_ID.ManagedFormLoaded += this.TractorDatabase_FormLoaded;
            this.form.tsBtnNew.Click += this.btnNew_Click;
            this.form.statusControlDelivered.ButtonControlClick += this.StatusControlDelivered_OnLoad;
            this.form.statusControlSent.ButtonControlClick += this.StatusControlSend_OnLoad;
            this.form.dgvVehicles.NewRowReadOnlyCellState += this.DataGridViewVehicles_NewRowReadOnlyCellState;

            this.form.tsGeneral.SelectedTabChanged += this.TabControlCarriage_SelectedTabChanged;
            this.form.dbstbVHC_ID.Load += new System.EventHandler(this.VehicleControl_Load);
            // Two DurationInputsChanged overloads are used: one for the day count's ValueChanged,
            // one for the time control's PropertyChanged.
            this.form.iiDurationDays.ValueChanged += this.DurationInputsChanged;
            this.form.statusControlChecked.ButtonControlClick += this.StatusControlChecked_OnLoad;
            this.form.dbstbVHC_ID.UserControlTypeBeforeOpen += this.VehicleControl_UserControlTypeBeforeOpen;
            this.form.tsiDurationTime.PropertyChanged += this.DurationInputsChanged;
            this.form.dgvVehicles.ClickBtnNew += this.dgvVehicles_ClickBtnNew;

            // The vehicle column's Enter handler is attached only when the first grid column is a
            // DbSearchTextBoxColumn.
            if (this.form.dgvVehicles.Columns[0] is DbSearchTextBoxColumn)
            {
                ((DbSearchTextBoxColumn)form.dgvVehicles.Columns[0]).Enter += new EventHandler(VehicleTable_Enter);
            }
        }

        /// <summary>
        /// Overriden, unhandles events for this class form.
        /// </summary>
        protected override void UnhandleEvents()
        {
            // The base handlers are removed first, then every handler added in HandleEvents.
            base.UnhandleEvents();

            SpDatabase.BeforeSave -= SpDatabase_BeforeSave;
            this.form.iiDurationDays.ValueChanged -= this.DurationInputsChanged;
            this.form.dbstbVHC_CLS_ID.Load -= new System.EventHandler(this.VehicleClassControl_Load);
            this.form.statusControlChecked.ButtonControlClick -= this.StatusControlChecked_OnLoad;
            this.form.tsiDurationTime.PropertyChanged -= this.DurationInputsChanged;

            this.form.dbstbShipmentCategory.Load -= this.ShipmentCategory_Load;
            this.form.dbstbVHC_ID.Load -= new System.EventHandler(this.VehicleControl_Load);
            this.form.ecCle0.Enter -= this.ecCle0_Enter;
            this.form.tsGeneral.SelectedTabChanged -= this.TabControlCarriage_SelectedTabChanged;
            this.form.statusControlDelivered.ButtonControlClick -= this.StatusControlDelivered_OnLoad;
            this.form.statusControlSent.ButtonControlClick -= this.StatusControlSend_OnLoad;
            this.form.dbstbVHC_ID.ManagedFormLoaded -= this.TractorDatabase_FormLoaded;
            this.form.tsBtnNew.Click -= this.btnNew_Click;
            this.form.dgvVehicles.ClickBtnNew -= this.dgvVehicles_ClickBtnNew;
            this.form.dgvVehicles.NewRowReadOnlyCellState -= this.DataGridViewVehicles_NewRowReadOnlyCellState;
            this.form.dbstbVHC_ID.UserControlTypeBeforeOpen -= this.VehicleControl_UserControlTypeBeforeOpen;
            this.form.ecCle1.Enter -= this.ecCle1_Enter;

            if (this.form.dgvVehicles.Columns[0] is DbSearchTextBoxColumn)
            {
                ((DbSearchTextBoxColumn)form.dgvVehicles.Columns[0]).Enter -= new EventHandler(VehicleTable_Enter);
            }

            // Handlers on data tables, attached in GetCarriageVehicleTableRow and LoadDocuments,
            // are detached here too.
            if (this._CarriageVehiculeTable != null)
            {
                _CarriageVehiculeTable.AddingNew -= OnAddingNewVehicle;
            }

            if (this._DocLinkTable != null)
            {
                this._DocLinkTable.ListChanged -= this.CarriageDocLinkTable_ListChanged;
            }
        }

        #endregion

        /// <summary>
        /// OnOpenFormLoad method call for onopen
        /// </summary>
        /// <param name="managedForm"> formManager and SpForm for this method </param>
        /// <param name="formManager"> Managed for and sp form manager</param>
        protected override void OnOpenFormLoad(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
        {
            // Only forwards to the base implementation.
            base.OnOpenFormLoad(formManager, managedForm);
        }

        /// <summary>
        /// Builds the carriage's destination (arrival) address by calculating the ADR_ID foreign key of the CAR_Carriage and setting it into the bindings.
        /// </summary>
        private void BuildAddressFromTable()
        {
            Address_Row rowAdress = null;
            // An ADR_ID that is null or not positive skips the lookup.
            if (this._FormulaireCarriage.ADR_ID.ToInt32(0) > 0)
            {
                rowAdress = Address_Factory.GetById(this._FormulaireCarriage.ADR_ID.ToInt32(0)).GetFirst();
            }

            // When no address is found, the binding source gets the row type, so the address
            // controls show nothing but keep their bindings.
            if (rowAdress != null)
            {
                form.bsAddress_Row.DataSource = rowAdress;
            }
            else
            {
                form.bsAddress_Row.DataSource = typeof(NormeLin.Base.Address.Address_Row);
            }
        }
        /// <summary>
        /// Builds the carriage's billing address by calculating the ADR_ID foreign key of the CAR_Carriage and setting it into the bindings.
        /// </summary>
        private void BuildAddressFromTable2()
        {
            Address_Row rowAdress = null;
            // Same lookup as BuildAddressFromTable, but from ADR_ID_BIL into the second address
            // binding source.
            if (this._FormulaireCarriage.ADR_ID_BIL.ToInt32(0) > 0)
            {
                rowAdress = Address_Factory.GetById(this._FormulaireCarriage.ADR_ID_BIL.ToInt32(0)).GetFirst();
            }

            // When no billing address is found, the second binding source gets the row type, so
            // its controls are empty but still bound.
            if (rowAdress != null)
            {
                form.bsAddress_Row2.DataSource = rowAdress;
            }
            else
            {
                form.bsAddress_Row2.DataSource = typeof(NormeLin.Base.Address.Address_Row);
            }
        }

        /// <summary>
        /// Sets the databinding source for the company ID list, used in the ecCle0 DB search textbox.
        /// </summary>
        private void ecCle0_Enter(object sender, EventArgs e)
        {
            // The company list query is refreshed every time the company key box is entered.
            this.form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        /// <summary>
        /// Set the data binding for the edit control for the second key in the base appearance form
        /// </summary>
        private void ecCle1_Enter(object sender, EventArgs e)
        {
            // The carriage list is filtered by the company currently chosen in the company key
            // box, read each time the key box is entered.
            this.form.ecCle1.Requete = Carriage_Factory.CarriagesListQuery(Convert.ToInt32(this.form.ecCle0.ValeurCle));
        }

        /// <summary>
        /// Sets the data binding for the vehicle control.
        /// </summary>
        private void VehicleControl_Load(object sender, EventArgs e)
        {
            // The tractor box runs in query mode, opens FormVehiclesManager for creation and lists
            // only tractors of iCompany, so New or Open must have set iCompany first.
            this.form.dbstbVHC_ID.ModeRequete  = true;
            this.form.dbstbVHC_ID.UserControlCreationType = typeof(FormVehiclesManager);
            this.form.dbstbVHC_ID.Requete = NormeLin.Plm.Ship.Vehicle.Vehicle_Factory.sRequeteTractorForCompany(iCompany);
        }

        /// <summary>
        /// Sets the data binding for the vehicle class control.
        /// </summary>
        private void VehicleClassControl_Load(object sender, EventArgs e)
        {
            // Creating a class from this box opens FormVehicleClassesManager.
            this.form.dbstbVHC_CLS_ID.UserControlCreationType = typeof(FormVehicleClassesManager);
        }

        /// <summary>
        /// Reacts to the changes of the edited carriage's columns.
        /// </summary>
        private void CarriageRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The status column first moves the status rows onto the carriage's id, and the later
            // upper-cased status branch then handles the status change.
            if (e.PropertyName == nameof(Carriage_Row.CAR_STA))
            {
                foreach (CarriageStatus_Row row in this._CarriageStatusTable)
                {
                    row.CAR_ID = this._FormulaireCarriage.CAR_ID;
                }
            }
            // The remaining branches compare the upper-cased property name, and each returns after
            // handling, so only one of them runs per change.
            if (this.form != null)
            {
                if (e.PropertyName.ToUpperInvariant() == nameof(Carriage_Row.VHC_ID))
                {
                    // A tractor change is flagged for BeforeSave, the tractor is looked up and the
                    // vehicles grid is rebuilt.
                    this.bVehiculeChange = true;
                    BuildTractorFromTable();
                    BuildVehiclesGrid();
                    return;
                }
                else if (e.PropertyName.ToUpperInvariant() == nameof(Carriage_Row.VHC_CLS_ID))
                {
                    this.bVehiculeChange = true;

                    // A class set to null or 0 only raises the flag; the vehicles grid is left as
                    // it is.
                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this._FormulaireCarriage.VHC_CLS_ID, 0) == 0)
                    {
                        return;
                    }

                    // The class is looked up in the cache, and when missing it is loaded from the
                    // database and cached, so CarriageIsTransporting inside BuildVehiclesGrid can
                    // find it.
                    VehicleClass_Row rowVehicleClass = this.VEHICLE_CLASS_TABLE.FindPrimaryKey(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this._FormulaireCarriage.VHC_CLS_ID, 0));
                    if (ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(rowVehicleClass))
                    {
                        rowVehicleClass = NormeLin.Plm.Ship.VehicleClass.VehicleClass_Factory.GetById(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this._FormulaireCarriage.VHC_CLS_ID, 0)).GetFirst();

                        if (!ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(rowVehicleClass))
                        {
                            this.VEHICLE_CLASS_TABLE.AddRow(rowVehicleClass, false);
                        }
                    }
                    BuildVehiclesGrid();
                    return;
                }
                else if (e.PropertyName.ToUpperInvariant() == nameof(Carriage_Row.CAR_STA))
                {
                    // The flag is only raised here, never lowered; BeforeSave lowers it when the
                    // status ends up equal to the baseline.
                    if (!this.bStatutModifie)
                    {
                        this.bStatutModifie = (!(iStatutCourantDemande == this._FormulaireCarriage.CAR_STA_Int));
                    }
                    // Controls are then enabled for the new status.
                    ShutDownTractorControls();
                    return;
                }
                else if (e.PropertyName.ToUpperInvariant() == nameof(Carriage_Row.ADR_ID))
                {
                    // A changed arrival address id rebinds the arrival address.
                    BuildAddressFromTable();
                    return;
                }
                else if (e.PropertyName.ToUpperInvariant() == nameof(Carriage_Row.ADR_ID_BIL))
                {
                    // A changed billing address id rebinds the billing address.
                    BuildAddressFromTable2();
                }
            }
        }

        /// <summary>
        /// Sets the databinding source for the vehicle control options.
        /// </summary>
        private void VehicleControl_UserControlTypeBeforeOpen(object sender, ElnoRa.Data.UserControlBeforeOpenEventArgs e)
        {
            // The form opened from the tractor box receives the current company's name and id as
            // its keys and the typed text as the second key.
            e.UserControlForm.sValeurCle0 = CurrentCompany.Name;
            e.UserControlForm.sValeurCle1 = e.sValue;
            e.UserControlForm.iValeurCle0 = CurrentCompany.ID;
        }

        /// <summary>
        /// Set ForcedType to Tractor on load if in this context.
        /// </summary>
        private void TractorDatabase_FormLoaded(object sender, ElnoRa.ManagedForm e)
        {
            // A vehicle manager opened from the tractor box is limited to tractors.
            if (e is FormVehiclesManager)
            {
                FormVehiclesManager formModular = (FormVehiclesManager)e;
                if (formModular != null)
                {
                    formModular.ForcedType = VehicleType.Tractor;
                }
            }
        }

        /// <summary>
        /// Calculates new total durations on day count changes.
        /// </summary>
        private void DurationInputsChanged(object sender, EventArgs e)
        {
            // Any change of the day count recomputes the total.
            CalcCarriageDuration();
        }

        /// <summary>
        /// Calculates new total durations on time changes.
        /// </summary>
        private void DurationInputsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only TimeSpanValue changes recompute the total; other property notifications of the
            // time control are ignored.
            if (e.PropertyName == nameof(LongTimeSpanEdit.TimeSpanValue))
            {
                CalcCarriageDuration();
            }
        }


        /// <summary>
        /// Enables or disables the vehicle class and registration controls.
        /// </summary>
        private void ShutDownVehicleControls(bool isOn)
        {
            // True enables vehicle class and both registration boxes. Callers pass true when no
            // tractor is set or found.
            this.form.dbstbVHC_CLS_ID.Enabled = isOn;
            this.form.tbCAR_IMM2.Enabled = isOn;
            this.form.tbCAR_IMM.Enabled = isOn;
        }


        /// <summary>
        /// Sets the enabled property to true or false depending on the status of the edited carriage.
        /// </summary>
        private void ShutDownTractorControls()
        {

            // The cast maps CAR_STA_Int onto PackageStatus. Controls not named in a branch keep
            // their current state.
            switch ((PackageStatus)_FormulaireCarriage.CAR_STA_Int)
            {
                // Checked: real weight and tracking stay closed.
                case PackageStatus.Checked:
                    this.form.tbmCAR_WGT_REAL.Enabled = false;
                    this.form.tbCAR_TRK.Enabled = false;
                    break;

                case PackageStatus.Sent:

                    // A status just moved to Sent opens tractor, real weight and tracking for
                    // entry. A carriage already Sent at load or last save gets these, vehicle
                    // class, registration and forecast departure closed.
                    if (iStatutCourantDemande != _FormulaireCarriage.CAR_STA_Int)
                    {
                        this.form.dbstbVHC_ID.Enabled = true;
                        this.form.tbmCAR_WGT_REAL.Enabled = true;
                        this.form.tbCAR_TRK.Enabled = true;
                    }
                    else
                    {
                        this.form.tbmCAR_WGT_REAL.Enabled = false;
                        this.form.tbCAR_TRK.Enabled = false;
                        this.form.dbstbVHC_ID.Enabled = false;
                        ShutDownVehicleControls(false);
                        this.form.tbCAR_DEP_FCAST.Enabled = false;
                    }

                    break;

                case PackageStatus.Delivered:

                    // A status just moved to Delivered opens the distance box. A carriage already
                    // Delivered at load or last save has all edit controls closed through
                    // DisableEditControls.
                    if (iStatutCourantDemande != _FormulaireCarriage.CAR_STA_Int)
                    {
                        this.form.tbmCAR_DST.Enabled = true;
                    }
                    else
                    {
                        DisableEditControls();
                    }

                    break;

                // Any other status, Pending included, closes distance, real weight and tracking.
                default:
                    this.form.tbmCAR_DST.Enabled = false;
                    this.form.tbmCAR_WGT_REAL.Enabled = false;
                    this.form.tbCAR_TRK.Enabled = false;
                    break;
            }

        }

        /// <summary>
        /// Enables the status controls if the carriage has shipments and the user may modify it.
        /// </summary>
        private void ShutDownStatusControls(bool bEnabled)
        {
            // All three conditions must hold besides bEnabled: a Function exists, it allows
            // modification, and the form is not read-only. For example, with shipments present but
            // isReadOnly true, every status control is disabled.
            bool bEnable = bEnabled && base.Function != null && base.Function.bModification && !isReadOnly;

            this.form.statusControlChecked.Enabled = bEnable;
            this.form.statusControlSent.Enabled = bEnable;
            this.form.statusControlDelivered.Enabled = bEnable;
        }

        /// <summary>
        /// Disables the editing controls of a delivered carriage.
        /// </summary>
        private void DisableEditControls()
        {
            // Called only for a carriage already Delivered at load or last save. It closes the
            // status controls, identity fields, tractor and vehicle fields, forecast departure,
            // duration, distance and real weight.
            this.form.statusControlChecked.Enabled = false;
            this.form.statusControlSent.Enabled = false;
            this.form.statusControlDelivered.Enabled = false;
            this.form.tbCAR_NAM.Enabled = false;
            this.form.tbCAR_DES.Enabled = false;
            this.form.tbCAR_DRV.Enabled = false;
            this.form.dbstbVHC_ID.Enabled = false;
            ShutDownVehicleControls(false);
            this.form.tbCAR_DEP_FCAST.Enabled = false;
            this.form.iiDurationDays.Enabled = false;
            this.form.tsiDurationTime.Enabled = false;
            this.form.tbmCAR_DST.Enabled = false;
            this.form.tbmCAR_WGT_REAL.Enabled = false;
        }

        /// <summary>
        /// Looks up the selected tractor, loading it into the vehicle table if needed, and enables the vehicle controls when none is found.
        /// </summary>
        private void BuildTractorFromTable()
        {
            // Nothing happens without a row.
            if (ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(_FormulaireCarriage))
            {
                return;
            }

            // No tractor: vehicle class and registration become editable.
            if (_FormulaireCarriage.VHC_ID.ToInt32(0) == 0)
            {
                ShutDownVehicleControls(true);
                return;
            }

            // The tractor is looked up in the cache, and when missing it is fetched from the
            // database and cached.
            Vehicle_Row rowVehicle = this.VEHICLE_TABLE.FindPrimaryKey(_FormulaireCarriage.VHC_ID.ToInt32(0));
            if (ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(rowVehicle))
            {
                rowVehicle = Vehicle_Factory.GetById(_FormulaireCarriage.VHC_ID.ToInt32(0)).GetFirst();

                if (!ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(rowVehicle))
                {
                    this.VEHICLE_TABLE.AddRow(rowVehicle, false);
                }
            }

            // Class and registration are editable only when the tractor was not found.
            // ResetBindings(false) refreshes the bound controls' values without reloading their
            // schema.
            ShutDownVehicleControls(rowVehicle == null);
            this.form.bsCarriage_Row.ResetBindings(false);
        }

        /// <summary>
        /// Checks that the status dates follow each other: sent after checked, delivered after sent.
        /// </summary>
        private void VerifyStatusDates()
        {
            // Only the status the carriage is now in gets its date checked.
            switch ((PackageStatus)_FormulaireCarriage.CAR_STA_Int)
            {
                case PackageStatus.Sent:
                    // For Sent, the check runs only when a checked date exists. A sent date
                    // earlier than the checked date puts an error on the sent date. For example,
                    // checked 10:00 and sent 09:30 fail, while equal times pass.
                    if (this.form.statusControlChecked.ShippingStatusEditor.StatusDate != null)
                    {
                        if (ValvoNia.Base.Extensions.ObjectExtensions.ToDateTime(this.form.statusControlSent.ShippingStatusEditor.StatusDate, true) < ValvoNia.Base.Extensions.ObjectExtensions.ToDateTime(this.form.statusControlChecked.ShippingStatusEditor.StatusDate, true))
                        {
                            this.form.errorProviderForm.SetError(this.form.statusControlSent.ShippingStatusEditor.StatusDateControl, ValvoNia.Base.Traduction.TradWord("TXT_INVALID_STATUS_DATE"));
                        }
                    }
                    break;
                case PackageStatus.Delivered:
                    // For Delivered, the check runs only when a delivered date exists. A sent date
                    // later than the delivered date puts an error on the delivered date.
                    if (this.form.statusControlDelivered.ShippingStatusEditor.StatusDate != null)
                    {
                        if (ValvoNia.Base.Extensions.ObjectExtensions.ToDateTime(this.form.statusControlSent.ShippingStatusEditor.StatusDate, true) > ValvoNia.Base.Extensions.ObjectExtensions.ToDateTime(this.form.statusControlDelivered.ShippingStatusEditor.StatusDate, true))
                        {
                            this.form.errorProviderForm.SetError(this.form.statusControlDelivered.ShippingStatusEditor.StatusDateControl, ValvoNia.Base.Traduction.TradWord("TXT_INVALID_STATUS_DATE"));
                        }
                    }
                    break;
                default:
                    break;
            }

            // The editor of the current status then runs its own checks, which also report through
            // errorProviderForm.
            VerifiertatusControlData();
        }

        /// <summary>
        /// Sets the carriage duration input controls from the total duration column, respecting the time units.
        /// </summary>
        private void BuildDurationControlsFromTable()
        {
            // A null duration counts as 0 minutes.
            int iTotalMinutes = _FormulaireCarriage.CAR_DUR_FCAST.ToInt32(0);
            // Integer division gives the whole days. For example, 3000 minutes gives 2 days.
            this.form.iiDurationDays.Value = iTotalMinutes / MinutesPerDay;
            // The fraction of a day left over is turned back into minutes. For example, (3000 /
            // 1440 − 2) × 1440 gives 120 minutes, shown as 2:00.
            this.form.tsiDurationTime.TimeSpanValue = TimeSpan.FromMinutes((((double)iTotalMinutes) / MinutesPerDay - this.form.iiDurationDays.Value) * MinutesPerDay);
        }

        /// <summary>
        /// Calculates carriage duration in minutes using input controls if not being loaded and sets in row table.
        /// </summary>
        private void CalcCarriageDuration()
        {
            // Nothing is written without a row, or while the form is still loading its values into
            // the controls.
            if (_FormulaireCarriage != null)
            {
                if (this.bLoadingForm == false)
                {
                    // The total is days × 1440 plus the whole minutes of the time; seconds are
                    // dropped. For example, 2 days and 2:30 give 2880 + 150 = 3030.
                    this._FormulaireCarriage.CAR_DUR_FCAST = (this.form.iiDurationDays.Value * MinutesPerDay) + (int)this.form.tsiDurationTime.TimeSpanValue.TotalMinutes;
                }
            }
        }


        /// <summary>
        /// Applies the requested status (StatusToApply), if any, by clicking the matching status control, then verifies the status dates.
        /// Status Checked = 1
        /// Status Sent = 2
        /// Status Delivered = 4
        /// </summary>
        private void CarriageStatus_Check()
        {
            // Only positive requested values are applied. A positive value other than 1, 2 or 4
            // clicks nothing but still has the dates verified.
            if (iStatutDemande > 0)
            {
                switch ((PackageStatus)iStatutDemande)
                {
                    case PackageStatus.Checked:
                        {
                            // The matching control is clicked as a user would click it.
                            form.statusControlChecked.PerformClick();

                            break;
                        }
                    case PackageStatus.Sent:
                        {
                            form.statusControlSent.PerformClick();

                            break;
                        }
                    case PackageStatus.Delivered:
                        {
                            form.statusControlDelivered.PerformClick();

                            break;
                        }
                    default:
                        {

                            break;
                        }
                }

                VerifyStatusDates();
            }
        }

        /// <summary>
        /// Validates the data in the status panel matching the status of the currently edited Carriage
        /// Status Checked = 1
        /// Status Sent = 2
        /// Status Delivered = 4
        /// </summary>
        private void VerifiertatusControlData()
        {
            if (_FormulaireCarriage != null)
            {
                // Only the editor of the current status runs Verify; for other statuses nothing is
                // checked.
                switch ((PackageStatus)_FormulaireCarriage.CAR_STA_Int)
                {
                    case PackageStatus.Checked:
                        {
                            this.form.statusControlChecked.ShippingStatusEditor.Verify(false);
                            break;
                        }
                    case PackageStatus.Sent:
                        {
                            this.form.statusControlSent.ShippingStatusEditor.Verify(false);
                            break;
                        }
                    case PackageStatus.Delivered:
                        {
                            this.form.statusControlDelivered.ShippingStatusEditor.Verify(false);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }
        
        /// <summary>
        /// Sets the carriage status to 1 (CHECKED), deactivates next statuses inputs and adds a new status record; when unchecked, restores the previous status.
        /// </summary>
        private void StatusControlChecked_OnLoad(object sender, EventArgs e)
        {
            if (_FormulaireCarriage != null)
            {
                // Ticking sets Checked, closes the later steps and binds a new status row, so the
                // editor writes its date and employee into that row.
                if (this.form.statusControlChecked.ButtonChecked)
                {
                    this._FormulaireCarriage.CAR_STA_Int = (int)PackageStatus.Checked;
                    form.statusControlSent.Enabled = false;
                    form.statusControlDelivered.Enabled = false;

                    form.bsCarriageStatusChecked.DataSource = BuildStatusTableRow();
                }
                else
                {
                    // Unticking restores the baseline status. Sent reopens unless already done,
                    // Delivered reopens only when Sent is done and Delivered is not, and the row
                    // bound to the checked source is removed from the status table.
                    this._FormulaireCarriage.CAR_STA_Int = iStatutCourantDemande;
                    form.statusControlSent.Enabled = !form.statusControlSent.Done;
                    form.statusControlDelivered.Enabled = form.statusControlSent.Done && !form.statusControlDelivered.Done;

                    _CarriageStatusTable.Remove((CarriageStatus_Row)form.bsCarriageStatusChecked.DataSource);
                }

            }
        }

        /// <summary>
        /// Sets the carriage status to 2 (SENT), deactivates other statuses inputs and adds a new status record; when unchecked, restores the previous status.
        /// </summary>
        private void StatusControlSend_OnLoad(object sender, EventArgs e)
        {
            if (_FormulaireCarriage != null)
            {
                // Ticking sets Sent, closes the other two steps and binds a new status row for the
                // editor.
                if (form.statusControlSent.ButtonChecked)
                {
                    this._FormulaireCarriage.CAR_STA_Int = (int)PackageStatus.Sent;
                    form.statusControlChecked.Enabled = false;
                    form.statusControlDelivered.Enabled = false;

                    form.bsCarriageStatusSent.DataSource = BuildStatusTableRow();
                }
                else
                {
                    // Unticking restores the baseline, reopens Checked unless done, sets Delivered
                    // as in the checked handler, and removes the Sent row from the status table.
                    this._FormulaireCarriage.CAR_STA_Int = iStatutCourantDemande;
                    form.statusControlChecked.Enabled = !form.statusControlChecked.Done;
                    form.statusControlDelivered.Enabled = form.statusControlSent.Done && !form.statusControlDelivered.Done;

                    _CarriageStatusTable.Remove((CarriageStatus_Row)form.bsCarriageStatusSent.DataSource);
                }
            }
        }

        /// <summary>
        /// Sets the carriage status to 4 (DELIVERED), deactivates previous statuses inputs and adds a new status record; when unchecked, restores the previous status.
        /// </summary>
        private void StatusControlDelivered_OnLoad(object sender, EventArgs e)
        {
            if (_FormulaireCarriage != null)
            {
                // Ticking sets Delivered, closes the earlier steps and binds a new status row for
                // the editor.
                if (form.statusControlDelivered.ButtonChecked)
                {
                    this._FormulaireCarriage.CAR_STA_Int = (int)PackageStatus.Delivered;
                    form.statusControlChecked.Enabled = false;
                    form.statusControlSent.Enabled = false;

                    form.bsCarriageStatusDelivered.DataSource = BuildStatusTableRow();
                }
                else
                {
                    this._FormulaireCarriage.CAR_STA_Int = iStatutCourantDemande;
                    // Unticking reopens Checked and Sent only when they are not done and the
                    // baseline is still -1, then removes the Delivered row.
                    form.statusControlChecked.Enabled = !form.statusControlChecked.Done && iStatutCourantDemande == -1;
                    form.statusControlSent.Enabled = !form.statusControlSent.Done && iStatutCourantDemande == -1;

                    _CarriageStatusTable.Remove((CarriageStatus_Row)form.bsCarriageStatusDelivered.DataSource);
                }

            }
        }

        /// <summary>
        /// Builds a new CarriageStatus_Row with the current carriage ID and status value, adds and returns it.
        /// </summary>
        /// <returns>The new status row</returns>
        private CarriageStatus_Row BuildStatusTableRow()
        {
            // The row takes the carriage id and the current status, so callers set CAR_STA_Int
            // before calling. NewRow adds it to the status table, and it is returned for binding.
            CarriageStatus_Row rowCarriageSTatus = new CarriageStatus_Row(this._CarriageStatusTable.GetTable());
            rowCarriageSTatus.CAR_ID = this._FormulaireCarriage.CAR_ID;
            rowCarriageSTatus.CAS_STA = ((int)_FormulaireCarriage.CAR_STA_Int);
            this._CarriageStatusTable.NewRow(rowCarriageSTatus);

            return rowCarriageSTatus;
        }
        /// <summary>
        /// On addingNew event, creates a new Carriage Vehicle and creates a new row in backing table with it.
        /// </summary>
        private void OnAddingNewVehicle(object sender, AddingNewEventArgs e)
        {
            // The new row is tied to the carriage and given back as the list's new object. Any
            // exception is swallowed and NewObject is set to null instead.
            try
            {
                CarriageVehicle_Row newRow = new CarriageVehicle_Row(this._CarriageVehiculeTable.GetTable());
                newRow.CAR_ID = _FormulaireCarriage.CAR_ID.ToInt32(0);
                this._CarriageVehiculeTable.NewRow(newRow, false);
                e.NewObject = newRow;
            }
            catch
            {
                e.NewObject = null;
            }
        }

        /// <summary>
        /// Shows or hides the vehicles tab depending on whether it is a transporting carriage.
        /// </summary>
        private bool CarriageIsTransporting()
        {
            // A null class id becomes 0, and only the cached class table is searched.
            VehicleClass_Row rowVehicleClass = this.VehicleClassTable.FindPrimaryKey(_FormulaireCarriage.VHC_CLS_ID.ToInt32(0));

            // The vehicles tab is shown only for a vehicle class whose mode is not Unknown. An
            // Unknown mode, or no class at all, hides the tab and unbinds the grid.
            if (rowVehicleClass != null && rowVehicleClass.VHC_CLS_MOD.ToEnumType(CarriageMode.Unknown) != CarriageMode.Unknown)
            {
                return form.tiVehicles.Visible = true;
            }

            // The grid is unbound before the tab is hidden. The assignments return the visibility
            // that was just set.
            RecreateVehicleTable();
            return form.tiVehicles.Visible = false;
        }

        /// <summary>
        /// Builds CarriageVehicle table. If it is a transport carriage, gets the table by CAR_ID, else clears it.
        /// </summary>
        private void BuildVehiclesGrid()
        {
            // A transporting carriage gets its vehicles table reloaded for its id. Otherwise
            // Delete(false) is called on the current vehicles table, which stays registered in
            // SpDatabase.
            if (CarriageIsTransporting())
            {
                GetCarriageVehicleTableRow(_FormulaireCarriage.CAR_ID.ToInt32(0));
            }
            else
            {
                if (this._CarriageVehiculeTable != null)
                {
                    this._CarriageVehiculeTable.Delete(false);
                }
            }
        }

        /// <summary>
        /// Only the vehicle column of a new row can be edited.
        /// </summary>
        private void DataGridViewVehicles_NewRowReadOnlyCellState(object sender, NewRowReadOnlyCellStateEventArgs e)
        {
            // On the new-row line only the vehicle column can be typed into; every other column is
            // read-only.
            e.ReadOnly = e.DataPropertyName != nameof(CarriageVehicle_Row.VHC_ID);
        }

        /// <summary>
        /// Returns the employee ID of the current carriage status, or DbNull value if none available.
        /// </summary>
        /// <returns>Employee iD or DbNull value</returns>
        private object GetEmployeeId()
        {
            object oEmployeeId = DBNull.Value;

            BindingSource bindingSource = null;

            if (this._FormulaireCarriage != null)
            {
                // The status picks the binding source of its editor; Pending and unknown values
                // leave none, so DBNull is returned.
                switch ((PackageStatus)_FormulaireCarriage.CAR_STA_Int)
                {
                    case PackageStatus.Pending:
                        break;
                    case PackageStatus.Checked:
                        bindingSource = this.form.bsCarriageStatusChecked;
                        break;
                    case PackageStatus.Sent:
                        bindingSource = this.form.bsCarriageStatusSent;
                        break;
                    case PackageStatus.Delivered:
                        bindingSource = this.form.bsCarriageStatusDelivered;
                        break;
                    default:
                        break;
                }
            }

            // The type placeholder set in the constructor is not a row, so the is test also keeps
            // DBNull until a real status row is bound.
            if (bindingSource != null && bindingSource.DataSource != null && bindingSource.DataSource is CarriageStatus_Row)
            {
                oEmployeeId = ((CarriageStatus_Row)bindingSource.DataSource).EMP_ID;
            }

            return oEmployeeId;
        }

        /// <summary>
        /// Locates or builds the carriage vehicles table by carriage ID and binds them to the data grid.
        /// </summary>
        private void GetCarriageVehicleTableRow(int iCarId)
        {
            // The previous table loses its AddingNew handler and leaves SpDatabase, so only one
            // vehicles table is ever saved.
            if (this._CarriageVehiculeTable != null)
            {
                this._CarriageVehiculeTable.AddingNew -= OnAddingNewVehicle;

                if (SpDatabase.Contains(_CarriageVehiculeTable))
                {
                    SpDatabase.Remove(_CarriageVehiculeTable);
                }
            }

            // For a new carriage iCarId is -1.
            _CarriageVehiculeTable = CarriageVehicle_Factory.GetByCarId(iCarId);

            if (this._CarriageVehiculeTable != null)
            {
                // The new table gets both caches for vehicle and class lookups, raises AddingNew
                // for new rows and allows them, and is registered for saving.
                _CarriageVehiculeTable.VehicleTable = VEHICLE_TABLE;
                _CarriageVehiculeTable.AddingNew += OnAddingNewVehicle;
                _CarriageVehiculeTable.AllowNew = true;
                _CarriageVehiculeTable.VehicleClassTable = VEHICLE_CLASS_TABLE;

                SpDatabase.Add(_CarriageVehiculeTable);
            }
            
            // The binding is set even when the table is null, leaving the grid empty.
            form.bsCarriageVehicleTable.DataSource = this._CarriageVehiculeTable;
        }

        /// <summary>
        /// Binds the carriage's status controls from the status table and enables them according to the statuses already reached.
        /// </summary>
        private void BuildStatusControlsFromTable()
        {

            if (_FormulaireCarriage != null)
            {
                // Each status row binds to its editor, marks that step done and adjusts enabling,
                // so the final state depends on row order. For example, rows with CAS_STA 1 then
                // 2, with Sent and Delivered not yet done: the first enables Sent and disables
                // Delivered, the second disables Checked and enables Delivered.
                foreach(CarriageStatus_Row oRow in this._CarriageStatusTable)
                {
                    switch (oRow.CAS_STA.ToInt32(0))
                    {
                        case 1:
                            this.form.bsCarriageStatusChecked.DataSource = oRow;
                            this.form.statusControlChecked.Done = true;
                            form.statusControlSent.Enabled = !form.statusControlSent.Done;
                            form.statusControlDelivered.Enabled = form.statusControlSent.Done && !form.statusControlDelivered.Done;
                            break;
                        case 2:
                            this.form.bsCarriageStatusSent.DataSource = oRow;
                            this.form.statusControlSent.Done = true;
                            form.statusControlChecked.Enabled = false;
                            form.statusControlDelivered.Enabled = form.statusControlSent.Done && !form.statusControlDelivered.Done;
                            break;
                        case 4:
                            this.form.bsCarriageStatusDelivered.DataSource = oRow;
                            this.form.statusControlDelivered.Done = true;
                            form.statusControlSent.Enabled = false;
                            form.statusControlChecked.Enabled = false;
                            form.statusControlDelivered.Enabled = false;
                            break;
                        default:
                            break;
                    }
                }

                // Delivered stays closed while the carriage status is 0, even when the rows above
                // enabled it.
                if (form.statusControlDelivered.Enabled)
                {
                    if (_FormulaireCarriage.CAR_STA_Int == 0)
                    {
                        form.statusControlDelivered.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Event triggered when carriage's attachment documents have changed. Document flag management.
        /// </summary>
        private void CarriageDocLinkTable_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            ListChangedType enType = e.ListChangedType;

            // The first added link sets CAR_DOC_FLG to 1, and deleting the last one sets it to 0.
            // The flag is written only when its value differs.
            if (enType == ListChangedType.ItemAdded)
            {
                if (this._FormulaireCarriage.CAR_DOC_FLG.ToInt32(0) != 1)
                {
                    this._FormulaireCarriage.CAR_DOC_FLG = 1;
                }
            }
            else if (enType == ListChangedType.ItemDeleted)
            {
                if (this._DocLinkTable.Count == 0)
                {
                    if (this._FormulaireCarriage.CAR_DOC_FLG.ToInt32(0) != 0)
                    {
                        this._FormulaireCarriage.CAR_DOC_FLG = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Added event on DbSearchtextBoxColumn  to exclude vehicules already in the grid 
        ///  from the list of available vehicules .
        /// </summary>
        private void VehicleTable_Enter(object sender1, System.EventArgs e1)
        {
            // The VHC_ID of every row in the vehicles table is collected (null counts as 0). An
            // empty list is passed as null, and the query lists the company's non-tractor vehicles
            // without those already in the grid. Without a table, the query is left unchanged.
            DbSearchTextBoxColumn oVehicleTable = (DbSearchTextBoxColumn)(sender1);
            List<int> bradavanVehicleAlreadyInGrid = new List<int>();
            if (this._CarriageVehiculeTable != null)
            {
                foreach (DataRow dataRow in this._CarriageVehiculeTable.GetTable().Rows)
                {
                    CarriageVehicle_Row rowCarriageVehicle = dataRow.ToSpRow<CarriageVehicle_Row>();
                    bradavanVehicleAlreadyInGrid.Add(rowCarriageVehicle.VHC_ID.ToInt32(0));
                }
                if (bradavanVehicleAlreadyInGrid.Count == 0)
                    bradavanVehicleAlreadyInGrid = null;

                oVehicleTable.Requete = Vehicle_Factory.sRequeteNoTractorForCompany(CurrentCompany.ID, bradavanVehicleAlreadyInGrid);
            }
        }

        /// <summary>
        /// Resets the vehicle grid binding to an empty vehicle table.
        /// </summary>
        private void RecreateVehicleTable()
        {
            // With the table type as source, the grid keeps its columns but shows no rows.
            this.form.bsCarriageVehicleTable.DataSource = typeof(CarriageVehicle_Table);
        }


        /// <summary>
        /// Add a new row to the DataGridView of vehicle
        /// If no user is in edition mode, we mark the user as in edition mode
        /// Creates the new row in DataGridView
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="args">Click ConnexionManager</param>
        private void dgvVehicles_ClickBtnNew(object sender, System.EventArgs args)
        {
            // The grid enters edit mode if needed. The current cell moves to the last visible row,
            // in the first visible column that is not read-only.
            if (this.form.dgvVehicles.EditGrid == false)
            {
                this.form.dgvVehicles.EditGrid = true;
            }

            this.form.dgvVehicles.CurrentCell = this.form.dgvVehicles.Rows[this.form.dgvVehicles.Rows.GetLastRow(DataGridViewElementStates.Visible)].Cells[this.form.dgvVehicles.Columns.GetFirstColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.ReadOnly).Index];
        }

        /// <summary>
        /// Sets the data binding for the shipment category control.
        /// </summary>
        private void ShipmentCategory_Load(object sender, System.EventArgs e)
        {
            // Creating a category from this box opens FormShipmentCategoryManager.
            this.form.dbstbShipmentCategory.UserControlCreationType = typeof(FormShipmentCategoryManager);
        }

        /// <summary>
        /// Documents are loaded only when the Documents tab is opened.
        /// </summary>
        private void TabControlCarriage_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            if (e.NewTab == form.tiDocuments)
            {
                LoadDocuments();
            }
        }

        /// <summary>
        /// Loads the carriage's documents into the DocLink table when it is missing or belongs to another carriage.
        /// </summary>
        private void LoadDocuments()
        {
            // The table is reloaded when there is none, or when it belongs to another carriage. The
            // carriage is matched against the row being edited in both modes.
            if (this._DocLinkTable == null ||
                (bEnCreation && this._DocLinkTable.ColKey1.ToInt32(0) != this._FormulaireCarriage.CAR_ID.ToInt32(0)) ||
                (!bEnCreation && this._DocLinkTable.ColKey1.ToInt32(0) != this._FormulaireCarriage.CAR_ID.ToInt32(0)))
            {
                // The old table is detached and removed from SpDatabase before it is replaced.
                if (this._DocLinkTable != null)
                {
                    this._DocLinkTable.ListChanged -= this.CarriageDocLinkTable_ListChanged;
                    this.SpDatabase.Remove(_DocLinkTable);
                }

                // For a new carriage the row itself is passed with a mapping of CAR_ID onto
                // DLK_KEY1; for an existing one only the key column name and the id are passed.
                this._DocLinkTable = NormeLin.Base.DocLink.DocLink_Factory.GetForEntity(bEnCreation ? this._FormulaireCarriage : null, bEnCreation ? new Dictionary<string, string>()
                {
                    { nameof(Carriage_Row.CAR_ID), nameof(DocLink_Row.DLK_KEY1) }
                } : null, "CAR_ID", this._FormulaireCarriage.CAR_ID.ToInt32(0));
                SpDatabase.Add(_DocLinkTable);

                // The attachments control edits this table and saves through the form's
                // SpDatabase.
                base.Form.dlAttachments.DocLinkTable = _DocLinkTable;
                base.Form.dlAttachments.SpDatabase = SpDatabase;
                // From now on, adding or deleting links updates CAR_DOC_FLG.
                this._DocLinkTable.ListChanged += this.CarriageDocLinkTable_ListChanged;
            }
        }
    }
}
