/*
 * Reconciles the stored package details of one component against the current part and assembly
 * work quantities on a background worker, then rechecks every package and saves the result. Start
 * builds the worker, whose DoWork runs RefreshPackages. Progress runs from 0 to 80 during the
 * detail pass and from 80 to 100 during the package pass. RefreshPackages reads the table assigned
 * through PackageTable, so that table is set before Start. When the work ends, any error is shown,
 * Stop releases the threading helper and Completed is raised with the worker's own arguments.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;

using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Forms.Data;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Ship
{
    public class PackageControl
    {
        private BackGroundWorkerForm worker;

        public event System.ComponentModel.RunWorkerCompletedEventHandler Completed;
        private SP_Database database;
        private Package_Table packageTable;
        private PackageDet_Table packageDetTable;
        private ShipmentDet_Table shipmentDetTable;
        /// <summary>
        /// Stays -1 only if never assigned. RefreshPackages does nothing for zero or negative
        /// values.
        /// </summary>
        private readonly int comId = -1;
        /// <summary>
        /// Used to run the removal of detail rows through InvokeMethod instead of directly on the
        /// worker thread.
        /// </summary>
        private MultiThreading multiThreading;

        public PackageControl(int comId)
        {
            this.comId = comId;
        }

        /// <summary>
        /// Each call creates a fresh helper and worker and subscribes the handlers to that new
        /// worker only.
        /// </summary>
        public void Start()
        {
            multiThreading = new MultiThreading();
            worker = new BackGroundWorkerForm(false, false, false);
            worker.Text = "Package Report";
            worker.WorkerSupportsCancellation = true;
            worker.WorkerReportsProgress = true;
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Only requests cancellation; any exception here is swallowed.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (worker != null)
                {
                    if (worker.IsBusy)
                    {
                       worker.CancelAsync();
                    }
                }
                // Right after CancelAsync the worker is normally still busy, so the helper is
                // kept; the call from the completion handler releases it once the worker has
                // finished.
                if (worker == null || !worker.IsBusy)
                    multiThreading = null;
            }
            catch { }
        }

        public Package_Table PackageTable
        {
            get => packageTable;
            set => packageTable = value;
        }
        public bool IsBusy
        {
            get
            {
                if (worker != null)
                    return worker.IsBusy;
                return false;
            }
        }

        private void RefreshPackages()
        {
            var pkgId = 0;

            // With no valid component id, nothing is loaded, changed or saved.
            if (comId > 0)
            {
                var count = 0;
                var partsTable = QueriesFactory.GetPartsWithQty(new HashSet<int> { comId });
                var assembliesTable = QueriesFactory.GetAssembliesWithQty(new HashSet<int> { comId });
                PackageEltMgr.ClearComponents(comId);
                packageDetTable = PackageDet_Factory.GetByComId(comId);
                shipmentDetTable = ShipmentDet_Factory.GetByComIds(CurrentCompany.ID, new HashSet<int> { comId });
                // The three tables are registered with one SP_Database so that the single Save at
                // the end covers packages, details and shipment details.
                database = new SP_Database(null);
                database.Add(packageTable);
                database.Add(packageDetTable);
                database.Add(shipmentDetTable);
                var pdRowsToRemove = new List<PackageDet_Row>();
                var assemblyTables = new Dictionary<int, PackageComponentView_Table>();
                var partTables = new Dictionary<int, PackageComponentView_Table>();

                // Details are processed in ascending PKG_ID, so earlier packages consume the work
                // quantity first. For example, with WORK_QTY 10 and three details of 6 each: the
                // first keeps 6 and leaves 4, the second is cut to 4 and leaves 0, and the third
                // sees 0 and is removed.
                foreach (PackageDet_Row pkgDet in packageDetTable.OrderBy(p => p.PKG_ID.ToInt32()))
                {
                    DataRow[] rows = null;

                    if (pkgDet.IsAssembly())
                    {
                        rows = assembliesTable.Select($"DWG_ID = {pkgDet.DWG_ID.ToInt32()} AND ASS_ID = {pkgDet.ASS_ID.ToInt32()}");
                    }
                    else if (pkgDet.IsPart())
                    {
                        rows = partsTable.Select($"DWG_ID = {pkgDet.DWG_ID.ToInt32()} AND ASS_ID = {pkgDet.ASS_ID.ToInt32()} AND PCE_ID = {pkgDet.PCE_ID.ToInt32()}");
                    }

                    // Rows stay null for a detail that is neither an assembly nor a part, and such
                    // a detail is left unchanged.
                    if (rows != null)
                    {
                        // A detail with no matching row is dropped; with more than one match it is
                        // left as it is.
                        if (rows.Length == 0)
                        {
                            pdRowsToRemove.Add(pkgDet);
                        }
                        else if (rows.Length == 1)
                        {
                            var workQty = rows[0]["WORK_QTY"].ToInt32();

                            if (workQty == 0)
                            {
                                pdRowsToRemove.Add(pkgDet);
                            }
                            else
                            {
                                if (Param.GestionRevision)
                                {
                                    pkgDet.PKG_DET_REV = rows[0]["REV"];
                                }
                                // Equal quantities use up the work quantity, a smaller one shrinks
                                // the detail to what is available, and a larger one leaves the
                                // difference for later packages.
                                switch (workQty.CompareTo(pkgDet.PKG_DET_QTY.ToInt32()))
                                {
                                    case 0:
                                        rows[0]["WORK_QTY"] = 0;
                                        break;
                                    case -1:
                                        pkgDet.PKG_DET_QTY = workQty;
                                        rows[0]["WORK_QTY"] = 0;
                                        break;
                                    default:
                                        rows[0]["WORK_QTY"] = workQty - pkgDet.PKG_DET_QTY.ToInt32();
                                        break;
                                }
                            }
                        }
                    }
                    // The loop only runs when the table has rows, so the division never sees a
                    // zero count.
                    worker.ReportProgress(++count * 80 / packageDetTable.Count);
                }
                // Rows are removed only after the enumeration over the table has ended, since
                // removing them inside that loop would change the collection being enumerated.
                multiThreading.InvokeMethod(new MethodInvoker(delegate
                {
                    foreach (var row in pdRowsToRemove)
                    {
                        packageDetTable.Remove(row);
                    }
                }));
                count = 0;

                // Assembly and part tables are fetched once per WS_ID and reused for every package
                // of the same workstation.
                foreach (Package_Row package in packageTable)
                {
                    if (!assemblyTables.ContainsKey(package.WS_ID.ToInt32()))
                    {
                        assemblyTables.Add(package.WS_ID.ToInt32(), PackageEltMgr.GetAssemblies(comId, package.WS_ID.ToInt32()));
                    }

                    packageDetTable.AssemblyTable = assemblyTables[package.WS_ID.ToInt32()];

                    if (!partTables.ContainsKey(package.WS_ID.ToInt32()))
                    {
                        partTables.Add(package.WS_ID.ToInt32(), PackageEltMgr.GetParts(comId, package.WS_ID.ToInt32()));
                    }

                    packageDetTable.PartTable = partTables[package.WS_ID.ToInt32()];
                    // The check runs against the detail table that now carries the assembly and
                    // part tables of this package's workstation.
                    item3Check(package);
                    pkgId = package.PKG_ID.ToInt32();

                    // The package's check result is copied onto its shipment detail when one
                    // exists.
                    var shipmentDet_Row = shipmentDetTable.FindPkg(pkgId);

                    if (shipmentDet_Row != null)
                    {
                        shipmentDet_Row.SHP_DET_CHK = package.PKG_CHK.ToInt32();
                    }
                    PackageEltMgr.ClearPackageDet(pkgId);
                    worker.ReportProgress(80 + ++count * 20 / packageTable.Count);
                }

                // Packages left with no detail and no weight get PKG_CMP 0. ToList takes a
                // snapshot before the rows are modified.
                foreach (var package in packageTable.Where(p => !packageDetTable.Any(d => d.PKG_ID.ToInt32() == p.PKG_ID.ToInt32()) && p.IsWeightNull()).ToList())
                {
                    package.PKG_CMP = 0;
                }
                database.Save(null);
            }
        }

        private void item3Check(Package_Row package)
        {
            package.Check(true, PackageCheckingType.All, packageDetTable);
        }

        private void Worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            RefreshPackages();
        }

        /// <summary>
        /// Runs after RefreshPackages ends, whether it succeeded or threw.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(317584), worker.Text, SP_Message_Image.Info, e.Error.Message);
            }
            // By now the worker is no longer busy, so Stop releases the threading helper.
            Stop();

            if (Completed != null)
            {
                Completed(sender, e);
            }
        }
    }
}
