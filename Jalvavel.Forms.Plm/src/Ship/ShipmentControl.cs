/*
 * Reconciles package detail rows and shipment detail rows for a set of shipments against the part
 * and assembly quantities of their COM_IDs, and runs this on a background worker. Start creates
 * the worker. Its DoWork handler runs BwAddAssemblies, and its completion handler reports any
 * error, calls Stop and then raises Completed. Package details draw first on a remaining-quantity
 * column in the parts and assemblies tables, and shipment details then draw on whatever is left.
 * Row removals and filter removal go through MultiThreading.InvokeMethod, while field edits happen
 * on the worker thread, and package work runs only when a package lock request can be added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin;
using NormeLin.Plm.Ship.PackageDet;
using ValvoNia.Base.Collections;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using ValvoNia.Base.Enums;
using ElnoRa;
using NormeLin.Plm.Ship;
using ElnoRa.Data.Alridex.Ship;

namespace Jalvavel.Forms.Plm.Ship
{
    public class ShipmentControl
    {
        /// <summary>
        /// Stays null until Start runs, so IsBusy reports false before the first Start.
        /// </summary>
        BackGroundWorkerForm bgw = null;
        SP_Database database = null;
        /// <summary>
        /// Lock request held while package rows are edited; Stop deletes it once the worker is no
        /// longer busy.
        /// </summary>
        LockRequete lkPackagesRequest = null;
        Package_Table package_Table = null;
        PackageDet_Table packageDet_Table = null;
        Shipment_Table shipment_Table = null;
        ShipmentDet_Table shipmentDet_Table = null;
        public event RunWorkerCompletedEventHandler Completed;
        MultiThreading multi = null;

        /// <summary>
        /// The constructor replaces this set, and it may be null; BwAddAssemblies then does
        /// nothing.
        /// </summary>
        HashSet<int> shpIdsToCheck = new HashSet<int>();
        /// <summary>
        /// Filled from the shipments' COM_ID values in BwAddAssemblies, and read by RequestPackages
        /// and by the lock query.
        /// </summary>
        HashSet<int> comIds = new HashSet<int>();

        public bool IsBusy
        {
            get
            {
                return (bgw != null && bgw.IsBusy);
            }
        }
        /// <summary>
        /// Only stores the shipment ids; no work or loading happens until Start is called.
        /// </summary>
        public ShipmentControl(HashSet<int> shpIdsToCheck)
        {
            this.shpIdsToCheck = shpIdsToCheck;
        }
        /// <summary>
        /// Each call creates a new worker and a new MultiThreading instance, replacing the previous
        /// ones held in the fields.
        /// </summary>
        public void Start()
        {
            multi = new MultiThreading();
            bgw = new BackGroundWorkerForm();
            bgw.WorkerSupportsCancellation = true;
            bgw.WorkerReportsProgress = true;
            bgw.Text = global::aps.aicm(320293);
            bgw.DoWork += new DoWorkEventHandler(BgwDoWork);
            bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgwCompleted);
            bgw.RunWorkerAsync();
        }
        /// <summary>
        /// While the worker is busy, this only requests cancellation and returns, so the lock stays
        /// in place. BgwCompleted calls Stop again, and that later call clears multi and deletes
        /// the lock if it is set. Any exception during this cleanup is discarded.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (bgw != null)
                    if (bgw.IsBusy)
                    {
                        bgw.CancelAsync();
                        return;
                    }
                multi = null;
                if (lkPackagesRequest != null)
                    if (lkPackagesRequest.IsSet)
                        lkPackagesRequest.Delete();
            }
            catch
            {

            }
        }

        #region BackGroundWorker
        void BwAddAssemblies()
        {
            ShipmentDet_Row shpDetRow;
            int c;
            string idp = global::aps.aicm(320348);
            if (shpIdsToCheck != null && shpIdsToCheck.Any())
            {
                // Loads the shipments only to collect their distinct COM_IDs; shipment_Table is
                // loaded again from the same ids just below.
                var shipmentsToCheck = Shipment_Factory.GetByIds(shpIdsToCheck.ToList());

                var comIdsToCheck = new HashSet<int>(shipmentsToCheck.Select(shp => shp.COM_ID.ToInt32()));
                comIds = comIdsToCheck;

                shipment_Table = Shipment_Factory.GetByIds(shpIdsToCheck.ToList());
                // In both tables, the column named by idp holds the quantity still available for
                // each part or assembly, and the loops below decrease it.
                var partsTable = QueriesFactory.GetPartsWithQty(comIdsToCheck);
                var assTable = QueriesFactory.GetAssembliesWithQty(comIdsToCheck);

                c = 0;

                // Detail rows are loaded only when absent, so a later run on the same instance
                // reuses rows that were already edited.
                if (shipmentDet_Table == null)
                    shipmentDet_Table = ShipmentDet_Factory.GetByComIds(CurrentCompany.ID, comIdsToCheck);
                if (shipmentDet_Table.Filter != null)
                    this.multi.InvokeMethod(RemoveFilter);
                // The database must exist before RequestPackages, which adds the package tables to
                // it.
                database = new SP_Database();
                RequestPackages();

                if (package_Table != null && package_Table.Count > 0)
                {
                    // The lock query is built from the first element of comIds only, and HashSet
                    // order decides which element that is.
                    this.lkPackagesRequest = new LockRequete(global::aps.aicm(320263), Package_Factory.GetLockPackagesByComIdQuery(comIds.First()), this.GetType().Name);
                    if (this.lkPackagesRequest.Add(true))
                    {
                        DataRow[] rows = null;
                        int id;
                        var pdRowsToRemove = new List<PackageDet_Row>();
                        int pkgIdCurrent = -1;
                        // Package details are visited in PKG_ID order, so lower package ids claim
                        // the available quantities first.
                        foreach (var pkgDetRow in packageDet_Table.OrderBy(p => p.PKG_ID.ToInt32()))
                        {
                            if (pkgIdCurrent != pkgDetRow.PKG_ID.ToInt32())
                                pkgIdCurrent = pkgDetRow.PKG_ID.ToInt32();
                            rows = null;
                            if (pkgDetRow.IsAssembly())
                                rows = assTable.Select(string.Format(global::aps.aicm(320271), pkgDetRow.DWG_ID.ToInt32(), pkgDetRow.ASS_ID.ToInt32()));
                            else if (pkgDetRow.IsPart())
                                rows = partsTable.Select(string.Format(global::aps.aicm(320365), pkgDetRow.DWG_ID.ToInt32(), pkgDetRow.ASS_ID.ToInt32(), pkgDetRow.PCE_ID.ToInt32()));
                            if (rows != null)
                            {
                                // When no part or assembly row matches, the detail row is removed.
                                // When more than one row matches, the detail row is left
                                // unchanged.
                                if (rows.Length == 0)
                                    pdRowsToRemove.Add(pkgDetRow);
                                else if (rows.Length == 1)
                                {
                                    id = rows[0][idp].ToInt32();
                                    // A zero remaining quantity means earlier rows already used it
                                    // up, so this row is dropped.
                                    if (id == 0)
                                        pdRowsToRemove.Add(pkgDetRow);
                                    else
                                    {
                                        if (Param.GestionRevision)
                                            pkgDetRow.PKG_DET_REV = rows[0][global::aps.aicm(320416)];
                                        // Example: with 5 available and a row quantity of 3, case
                                        // 1 leaves 2 for later rows. With 2 available and a row
                                        // quantity of 3, case -1 lowers the row to 2 and leaves 0.
                                        // When both are equal, 0 is left.
                                        switch (id.CompareTo(pkgDetRow.PKG_DET_QTY.ToInt32()))
                                        {
                                            case 0:
                                                rows[0][idp] = 0;
                                                break;
                                            case -1:
                                                pkgDetRow.PKG_DET_QTY = id;
                                                rows[0][idp] = 0;
                                                break;
                                            case 1:
                                                rows[0][idp] = id - pkgDetRow.PKG_DET_QTY.ToInt32();
                                                break;
                                        }
                                    }
                                }
                            }
                            // The percentage uses integer division; with 4 detail rows it reports
                            // 25, 50, 75 and 100.
                            bgw.ReportProgress(++c * 100 / packageDet_Table.Count);
                        }
                        // Removals are collected during the loop and applied afterwards through
                        // InvokeMethod, not inside the enumeration.
                        multi.InvokeMethod(() =>
                        {
                            foreach (var pdr in pdRowsToRemove)
                                packageDet_Table.Remove(pdr);
                        });
                        c = 0;
                        foreach (var pkgRow in package_Table)
                        {
                            // Each package is rechecked against the already trimmed detail table,
                            // and its resulting PKG_CHK is copied to the shipment detail row that
                            // refers to it.
                            pkgRow.Check(true, PackageCheckingType.AllPackage, packageDet_Table);
                            pkgIdCurrent = pkgRow.PKG_ID.ToInt32();
                            shpDetRow = shipmentDet_Table.FindPkg(pkgIdCurrent);
                            if (shpDetRow != null)
                                shpDetRow.SHP_DET_CHK = pkgRow.PKG_CHK.ToInt32();
                            PackageEltMgr.ClearPackageDet(pkgIdCurrent);
                            bgw.ReportProgress(++c * 100 / package_Table.Count);
                        }
                        // Saves the package tables that RequestPackages registered. The container
                        // is then cleared and holds only the shipment tables for the final save.
                        database.Save();
                    }
                }
                database.Clear();
                database.Add(shipment_Table);
                database.Add(shipmentDet_Table);
                var sdRowsToRemove = new List<ShipmentDet_Row>();

                c = 0;
                // Same reconciliation as for packages, but each shipment detail row only gets the
                // quantity the package rows left in the shared remaining column.
                foreach (var sdRow in shipmentDet_Table)
                {
                    DataRow[] rows = null;
                    if (sdRow.IsAssembly())
                        rows = assTable.Select(string.Format(global::aps.aicm(320271), sdRow.DWG_ID.ToInt32(), sdRow.ASS_ID.ToInt32()));
                    else if (sdRow.IsPart())
                        rows = partsTable.Select(string.Format(global::aps.aicm(320365), sdRow.DWG_ID.ToInt32(), sdRow.ASS_ID.ToInt32(), sdRow.PCE_ID.ToInt32()));
                    if (rows != null)
                    {
                        if (rows.Length == 0)
                            sdRowsToRemove.Add(sdRow);
                        else if (rows.Length == 1)
                        {
                            var id = rows[0][idp].ToInt32();
                            if (id == 0)
                                sdRowsToRemove.Add(sdRow);
                            else
                            {
                                if (Param.GestionRevision)
                                    sdRow.SHP_DET_REV = rows[0][global::aps.aicm(320416)];
                                switch (id.CompareTo(sdRow.SHP_DET_QTY.ToInt32()))
                                {
                                    case 0:
                                        rows[0][idp] = 0;
                                        break;
                                    case -1:
                                        sdRow.SHP_DET_QTY = id;
                                        rows[0][idp] = 0;
                                        break;
                                    case 1:
                                        rows[0][idp] = id - sdRow.SHP_DET_QTY.ToInt32();
                                        break;
                                }
                            }
                        }
                    }
                    bgw.ReportProgress(++c * 100 / shipmentDet_Table.Count);
                }
                multi.InvokeMethod(() =>
                {
                    foreach (var sdr in sdRowsToRemove)
                        shipmentDet_Table.Remove(sdr);
                });
                c = 0;
                foreach (var shp in shipment_Table)
                {
                    int shpId = shp.SHP_ID.ToInt32();
                    // Rechecks each shipment against its own detail rows. The resulting SHP_CHK is
                    // copied to the row FindPkg returns for the shipment id, if there is one.
                    shp.Check(true, PackageCheckingType.AllPackage, shipmentDet_Table.GetByShpId(shpId, false), true, false);
                    var sdRow = shipmentDet_Table.FindPkg(shpId);
                    if (sdRow != null)
                        sdRow.SHP_DET_CHK = shp.SHP_CHK.ToInt32();
                    bgw.ReportProgress(++c * 100 / shipment_Table.Count);
                }
                database.Save();
            }
        }
        void BgwDoWork(object o, DoWorkEventArgs e)
        {
            BwAddAssemblies();
        }
        void BgwCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The error message is shown with the worker's title as caption and the exception
            // message as detail.
            if (e.Error != null)
                ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(global::aps.aicm(323193)), bgw.Text, SP_Message_Image.Error, e.Error.Message);
            // The worker has finished at this point, so Stop releases the package lock rather than
            // only requesting cancellation.
            this.Stop();
            if (Completed != null)
                Completed(sender, e);
        }
        /// <summary>
        /// Loads the package and package detail tables for comIds only when they are not yet
        /// loaded. The package table is added to the database only if the database lacks it, while
        /// the detail table is always added, so the database must not be null here.
        /// </summary>
        void RequestPackages()
        {
            if (package_Table == null)
            {
                package_Table = Package_Factory.GetByComIds(comIds);
            }
            if (database != null)
                if (!database.Contains(package_Table))
                    database.Add(package_Table);
            if (packageDet_Table == null)
            {
                packageDet_Table = PackageDet_Factory.GetByComIds(comIds);
            }
            database.Add(packageDet_Table);
        }
        /// <summary>
        /// Called through InvokeMethod, so the filter is removed on the thread that MultiThreading
        /// dispatches to.
        /// </summary>
        void RemoveFilter()
        {
            this.shipmentDet_Table.RemoveFilter();
        }
        #endregion
    }
}
