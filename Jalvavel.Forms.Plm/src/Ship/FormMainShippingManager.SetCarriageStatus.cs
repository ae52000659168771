/*
 * Changes a carriage's status through confirmation dialogs and a modification lock, then records
 * the change as a new status row with an employee and a date. When a carriage becomes Sent, its
 * not-yet-sent subcontractor carriages can be set delivered and saved, after which the form saves
 * and reloads carriages. Selection helpers move the carriage, shipment, shipment detail and
 * filtered-view binding sources to a requested row, or to the first row when it is not found.
 * Before a save, deleted shipment rows produce delete commands that run ahead of the first table.
 * Smaller helpers roll back pending shipment edits, pass weight changes to the carriage, attach
 * lookup tables to search columns and refresh progress.
 */
using ElnoRa.Data.Alridex;
using NormeLin.Plm.Ship.CarriageStatus;
using ValvoNia.Base;
using NormeLin.Plm.Ship.Shipment;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ElnoRa;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Base.Country;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Plm.Ship.Carriage;
using Jalvavel.Forms;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        #region Status Methods

        /// <summary>
        /// Runs only when nothing is pending: if the cancel button is enabled the user is first
        /// pushed to save, and the check is repeated, so a declined save ends the method. The new
        /// status is written into the in-memory carriage and status table, and a database save
        /// happens here only on the subcontractor path.
        /// </summary>
        private void SetCarriageStatus(PackageStatus status)
        {
            bool saved = false;

            if (form.tsBtnCancel.Enabled == true)
            {
                base.ForceUserToSave();
            }

            if (form.tsBtnCancel.Enabled == false)
            {
                if (currentCarriage != null)
                {
                    string msg = null;
                    SP_Message_Image messageImage = SP_Message_Image.Question;

                    // An invalid carriage puts a warning line first and switches the dialog icon
                    // from question to warning; msg starts null, and += on a null string just
                    // yields the added text.
                    if (currentCarriage.IsInvalid() == true)
                    {
                        msg = ValvoNia.Base.Traduction.TradWord(aps.aicm(320119)) + Environment.NewLine;
                        messageImage = SP_Message_Image.Warning;
                    }

                    // Each known status picks its own confirmation text; any other value leaves
                    // msg null or holding only the invalid-carriage line.
                    if (status == PackageStatus.Pending) msg += ValvoNia.Base.Traduction.TradWord(aps.aicm(320092));
                    else if (status == PackageStatus.Sent) msg += ValvoNia.Base.Traduction.TradWord(aps.aicm(320185));
                    else if (status == PackageStatus.Delivered) msg += ValvoNia.Base.Traduction.TradWord(aps.aicm(319997));
                    else if (status == PackageStatus.Undefined) msg += ValvoNia.Base.Traduction.TradWord(aps.aicm(319552)) + GetPackageStatus(PackageStatus.Undefined);
                    
                    if (ElnoRa.MessageBox.Show(msg, ValvoNia.Base.Traduction.TradWord(aps.aicm(323410)), messageImage, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // A modification lock keyed on the carriage id must be obtained through
                        // soi; if it is refused, nothing changes.
                        LockKey lockKey = LockKey.Key(currentCarriage.CAR_ID.ToString());
                        if (soi.Add(lockKey, LockType.Modification) == true)
                        {
                            // Loaded by carriage id only when no status table is cached yet.
                            if (carriageStatusTable == null)
                            {
                                carriageStatusTable = NormeLin.Plm.Ship.CarriageStatus.CarriageStatus_Factory.GetByCarId(currentCarriage.CAR_ID.ToInt32(), null);
                            }

                            DateTime? lastStatusDate = GetLastModify(currentCarriage);

                            // The date proposed in the dialog is now when the last status lies in
                            // the past or there is none, and otherwise the last status date
                            // itself. Example: last status yesterday gives now; last status
                            // tomorrow at 09:00 keeps tomorrow at 09:00.
                            DateTime? statusDate = lastStatusDate;
                            DateTime now = DateTime.Now;
                            if (lastStatusDate != null && now > lastStatusDate.Value == true)
                            {
                                statusDate = DateTime.Now;
                            }

                            if (statusDate == null)
                            {
                                statusDate = DateTime.Now;
                            }

                            // The dialog gets the last status date and the proposed date, and its
                            // EmployeeId and StatusDate fill the new status row. Cancelling it
                            // releases the lock taken above through CancelCurrentLock.
                            using (FormSetEmp setEmpForm = new FormSetEmp(lastStatusDate, null, statusDate, false, true))
                            {
                                if (setEmpForm.ShowDialog() == DialogResult.OK)
                                {
                                    currentCarriage.CAR_STA_Int = (int)status;

                                    // The cached status table is removed from SpDatabase, reloaded
                                    // by carriage id and added again, so the new row goes into the
                                    // table that SpDatabase currently holds.
                                    if (carriageStatusTable != null)
                                        SpDatabase.Remove(carriageStatusTable);

                                    carriageStatusTable = NormeLin.Plm.Ship.CarriageStatus.CarriageStatus_Factory.GetByCarId(currentCarriage.CAR_ID.ToInt32(), null);
                                    SpDatabase.Add(carriageStatusTable);
                                    // The row is built on the table's schema but appended with
                                    // NewRow only at the end, after the status-specific carriage
                                    // dates are set.
                                    CarriageStatus_Row statusRow = new CarriageStatus_Row(carriageStatusTable.GetTable());
                                    statusRow.CAR_ID = currentCarriage.CAR_ID;
                                    statusRow.CAS_STA = currentCarriage.CAR_STA_Int;
                                    statusRow.EMP_ID = setEmpForm.EmployeeId;
                                    statusRow.CAS_DAT = setEmpForm.StatusDate;
                                    
                                    if (status == PackageStatus.Sent)
                                    {
                                        // Sent stores the chosen date as the real departure, while
                                        // Delivered below stores it as the real return.
                                        currentCarriage.CAR_DEP_REAL = statusRow.CAS_DAT;
                                        
                                        // Accepting hands the current carriage and its
                                        // not-yet-sent subcontractor carriages to
                                        // SetStatusDeliveredAndSave and sets saved, which triggers
                                        // the save and reload at the end of the method.
                                        Carriage_Table subContractorCarriages = Carriage_Factory.GetNotSentSubContractorById(currentCarriage.CAR_ID.ToInt32());
                                        if (subContractorCarriages != null && subContractorCarriages.Count > 0)
                                        {
                                            if (ElnoRa.MessageBox.Show(string.Format(ValvoNia.Base.Traduction.TradWord(aps.aicm(323492)), Environment.NewLine), ValvoNia.Base.Traduction.TradWord(aps.aicm(323410)), SP_Message_Image.Warning, 
                                            MessageBoxButtons.YesNo) == DialogResult.Yes)
                                            {
                                                NormeLin.Plm.Ship.Carriage.Carriage_Factory.SetStatusDeliveredAndSave(currentCarriage, subContractorCarriages);
                                                saved = true;
                                            }
                                        }

                                        // Whether carriage rows can be deleted in the grid is
                                        // taken from CanDeleteObject after the status change.
                                        base.Form.dgvCarriages.AllowUserToDeleteRows = currentCarriage.CanDeleteObject();
                                    }
                                    else if (status == PackageStatus.Delivered)
                                    {
                                        currentCarriage.CAR_RET_REAL = statusRow.CAS_DAT;
                                    }

                                    carriageStatusTable.NewRow(statusRow);
                                }
                                else
                                    soi.CancelCurrentLock();
                            }
                        }
                    }
                }
            }

            // Only the subcontractor path sets saved; otherwise no save or reload happens here.
            if (saved == true)
            {
                base.Action_Save();

                LoadDataCarriages();
            }
        }

        #endregion

        #region Carriage Methods

        /// <summary>
        /// Binds bsCarriageTable to carriageTable if needed and moves to the row with this primary
        /// key. Returns true only when IndexOf finds it; an id of zero or less, a null table or a
        /// key that gives -1 moves to the first row when any rows exist, and returns false.
        /// Example: id 0 with rows gives position 0 and false.
        /// </summary>
        private bool SelectCarriage(int carriageId)
        {
            int index = -1;
            if (carriageId > 0)
            {
                if (carriageTable != null)
                {
                    Carriage_Row carriage = carriageTable.FindPrimaryKey(carriageId);

                    if (form.bsCarriageTable.DataSource != carriageTable)
                    {
                        form.bsCarriageTable.DataSource = carriageTable;
                    }

                    index = carriageTable.IndexOf(carriage);
                }
            }

            if (index != -1)
            {
                form.bsCarriageTable.Position = index;
                return true;
            }
            else if (form.bsCarriageTable.Count > 0)
            {
                form.bsCarriageTable.Position = 0;
            }

            return false;
        }

        #endregion

        #region Shipment Methods

        /// <summary>
        /// Works on whichever binding source GetFilterBindingSource returns, which also supplies
        /// the key column name through keyField. An exception from Find leaves index at -1. A null
        /// or empty source is left untouched, and the result is true only when the shipment was
        /// found and selected.
        /// </summary>
        private bool SelectShipmentInView(int shipmentId)
        {
            int index = -1;
            string keyField = "";

            // Table DataSource
            BindingSource bds = GetFilterBindingSource(ref keyField);
            
            if (bds != null && bds.Count > 0)
            {
                if (shipmentId > 0)
                {
                    try
                    {
                        index = bds.Find(keyField, shipmentId);
                    }
                    catch
                    {

                    }
                }

                if (index != -1)
                {
                    bds.Position = index;
                }
                else if (bds.Count > 0)
                {
                    bds.Position = 0;
                }
            }

            return index >= 0;
        }

        #endregion

        #region Shipment Details Methods

        /// <summary>
        /// Same selection pattern as SelectCarriage, applied to shipmentTable and bsShipmentTable.
        /// </summary>
        private bool SelectShipment(int shpId)
        {
            int index = -1;
            if (shpId > 0)
            {
                Shipment_Row shipment = shipmentTable.FindPrimaryKey(shpId);

                if (form.bsShipmentTable.DataSource != shipmentTable)
                {
                    form.bsShipmentTable.DataSource = shipmentTable;
                }
                index = shipmentTable.IndexOf(shipment);
            }

            if (index != -1)
            {
                form.bsShipmentTable.Position = index;
                return true;
            }
            else if (form.bsShipmentTable.Count > 0)
            {
                form.bsShipmentTable.Position = 0;
            }

            return false;
        }

        #endregion

        #region Shipment Det Methods

        private bool SelectShipmentDet(int sdeId)
        {
            int index = -1;
            if (sdeId > 0)
            {
                // The row is found with SelectFirst using a filter text made of aps.aicm(322320)
                // followed by the id, not by primary key.
                ShipmentDet_Row shipmentDet = shipmentDetTable.SelectFirst(aps.aicm(322320) + sdeId.ToString());

                if (form.bsShipmentDetTable.DataSource != shipmentDetTable)
                {
                    form.bsShipmentDetTable.DataSource = shipmentDetTable;
                }
                
                index = shipmentDetTable.IndexOf(shipmentDet);
            }

            if (index != -1)
            {
                form.bsShipmentDetTable.Position = index;
                return true;
            }
            else if (form.bsShipmentDetTable.Count > 0)
            {
                form.bsShipmentDetTable.Position = 0;
            }

            return false;
        }
        
        #endregion

        #region Delete Before Save

        /// <summary>
        /// Gathers the ids of rows marked Deleted in the shipment table and queues delete commands
        /// for their status rows and detail rows in dbcExecBeforeFirstTable. A null or empty table
        /// queues nothing.
        /// </summary>
        private void AddDeleteCommandsForDeletedShipments(Shipment_Table shpTable)
        {
            if (shpTable != null && shpTable.GetTable().Rows.Count > 0)
            {
                DataView deletedView = new DataView(shpTable.GetTable());
                try
                {
                    // Deleted rows are visible only through a view with this RowStateFilter, and
                    // for them the DataRowView exposes the original values, so the id can still be
                    // read.
                    deletedView.RowStateFilter = DataViewRowState.Deleted;
                    if (deletedView.Count > 0)
                    {
                        List<int> shipmentIds = new List<int>();
                        foreach (DataRowView row in deletedView)
                        {
                            shipmentIds.Add(row[aps.aicm(322422)].ToInt32());
                        }
                        
                        // SHIPMENT STATUS
                        this.SpDatabase.dbcExecBeforeFirstTable.Add(NormeLin.Plm.Ship.ShipmentStatus.ShipmentStatus_Factory.GetCommandDeleteByShpIds(shipmentIds, null));

                        // SHIPMENT DET
                        this.SpDatabase.dbcExecBeforeFirstTable.Add(NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory.GetCommandDeleteByShpIds(shipmentIds, null));
                    }
                }
                finally
                {
                    if (deletedView != null)
                    {
                        deletedView.Dispose();
                    }
                }
            }
        }

        #endregion

        #region Utilities
        
        /// <summary>
        /// When snk is true, rolls every row held in sni back to its last accepted values, then
        /// clears the list. sni ends up null whether or not it had rows.
        /// </summary>
        private void RejectPendingShipmentChanges()
        {
            if (snk == true)
            {
                if (sni != null)
                {
                    if (sni.Count > 0)
                    {
                        foreach (Shipment_Row shpOld in sni)
                        {
                            shpOld.DataRow.RejectChanges();
                        }

                        sni.Clear();
                    }

                    sni = null;
                }
            }
        }

        /// <summary>
        /// Passes the gross and net values unchanged to currentCarriage.UpdateWeight with a null
        /// third argument; does nothing when no carriage is current.
        /// </summary>
        public void UpdateCarriageWeight(double grsWgtDelta, double netWgtDelta)
        {
            if (currentCarriage != null)
            {
                currentCarriage.UpdateWeight(grsWgtDelta, netWgtDelta, null);
            }
        }

        #endregion

        #region Add searchable columns

        /// <summary>
        /// Attaches the country and package type tables to their grids' search columns. A failed
        /// cast or missing column is ignored, so the carriage columns are still set up.
        /// RefreshProgress is called with false, so no progress is sent at this point.
        /// </summary>
        private void InitSearchColumns()
        {
            try
            {
                ((DbSearchTextBoxColumn)form.dgvAvailableShipments.Columns[aps.aicm(322447)]).SPTable = countryTable;
                ((DbSearchTextBoxColumn)form.dgvPackages.Columns[aps.aicm(322459)]).SPTable = packageTypeTable;
            }
            catch
            {

            }

            InitCarriageSearchColumns();
            RefreshProgress(false);
        }
        
        /// <summary>
        /// Each lookup table is attached only when it is loaded and its column, found by its
        /// aps.aicm name, exists.
        /// </summary>
        private void InitCarriageSearchColumns()
        {
            try
            {
                if (vehicleTable != null)
                {
                    DbSearchTextBoxColumn column = (DbSearchTextBoxColumn)form.dgvCarriages.Columns[aps.aicm(322534)];
                    if (column != null)
                    {
                        column.SPTable = vehicleTable;
                    }
                }
                
                if (vehicleClassTable != null)
                {
                    DbSearchTextBoxColumn column = (DbSearchTextBoxColumn)form.dgvCarriages.Columns[aps.aicm(322549)];
                    if (column != null)
                    {
                        column.SPTable = vehicleClassTable;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sends shippingProjectTable to progressMonitorManager only when the table and the manager
        /// exist and autoCompleteRequest is true; exceptions are ignored.
        /// </summary>
        private void RefreshProgress(bool autoCompleteRequest = true)
        {
            if (shippingProjectTable != null)
            {
                try
                {
                    if (progressMonitorManager != null && autoCompleteRequest == true)
                    {
                        progressMonitorManager.SetProgress(shippingProjectTable);
                    }
                }
                catch
                {

                }
            }
        }

        #endregion
    }
}
