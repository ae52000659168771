/*
 * Recomputes in the background the quantities held by package and shipment detail rows for a list
 * of carriages, then re-checks the packages, the shipments and each carriage. Start sets up the
 * worker, which runs BgwDoWorkRecompute. For each carriage and each distinct comId, that method
 * locks and updates the packages and then the shipments against the same quantity tables, saving
 * through the shared _db. Stop cancels the worker and releases any lock still held. The completion
 * handler calls Stop again before raising Completed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using ElnoRa;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;

namespace Jalvavel.Forms.Plm.Ship {
	public class CarriageControl {
		/// <summary>
		/// Carriage ids, processed in list order; the constructor keeps the caller's list reference
		/// rather than a copy.
		/// </summary>
		private List<int> _carIds;
		private BackGroundWorkerForm _bgw;
		private SP_Database _db;
		/// <summary>
		/// Lock on the packages of the current comId; it is replaced for each comId, and Stop
		/// deletes the last one.
		/// </summary>
		private LockRequete _pkgLockRequete;
		private LockRequete _shpLockRequete;
		/// <summary>
		/// The worker applies detail-row removals through this object's InvokeMethod; Start creates
		/// it and Stop clears it once the worker is idle.
		/// </summary>
		private MultiThreading _mt;

		public event RunWorkerCompletedEventHandler Completed;

		/// <summary>
		/// False before Start has been called, since _bgw is still null.
		/// </summary>
		public bool IsBusy => this._bgw != null && ((BackgroundWorker)this._bgw).IsBusy;

		public CarriageControl(List<int> carIds) {
			this._carIds = carIds;
		}

		public void Start() {
			this._mt = new MultiThreading();
			this._bgw = new BackGroundWorkerForm(false, false, false);
			((BackgroundWorker)this._bgw).WorkerReportsProgress = true;
			this._bgw.Text = "Recalcule des quantités crédité/décrédité (remplacant)...";
			((BackgroundWorker)this._bgw).WorkerSupportsCancellation = true;
			((BackgroundWorker)this._bgw).DoWork += new DoWorkEventHandler(this.BgwDoWork);
			((BackgroundWorker)this._bgw).RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BgwRunWorkerCompleted);
			// Returns at once; the work runs in BgwDoWork and ends in BgwRunWorkerCompleted, which
			// raises Completed.
			this._bgw.RunWorkerAsync();

		}

		public void Stop() {
			// Any exception from cancelling or deleting the locks is swallowed, so Stop never
			// throws to its caller.
			try {
				// _mt is only cleared once the worker has finished, since the worker still calls
				// InvokeMethod on it while it runs.
				if (this._bgw != null && ((BackgroundWorker)this._bgw).IsBusy)
					((BackgroundWorker)this._bgw).CancelAsync();
				else
					this._mt = null;
				if (this._pkgLockRequete != null && this._pkgLockRequete.IsSet)
					this._pkgLockRequete.Delete();
				if (this._shpLockRequete != null && this._shpLockRequete.IsSet)
					this._shpLockRequete.Delete();
			} catch { }
		}

		#region Private Methods

		/// <summary>
		/// Cancellation is checked only before each carriage and each comId, so a comId already
		/// started finishes its package and shipment saves. _db is only created when there is at
		/// least one carriage id.
		/// </summary>
		private void BgwDoWorkRecompute() {
			int progress = 0;
			int carProgress = 0;

			// Recompute quantities.
			if (this._carIds.Count > 0) {
				this._db = new SP_Database(null);
				foreach (int carId in this._carIds) {
					if (((BackgroundWorker)this._bgw).CancellationPending)
						return;
					Carriage_Table carriageTable = Carriage_Factory.GetById(carId);
					foreach (int comId in Carriage_Factory.GetDistinctComId(carId)) {
						if (((BackgroundWorker)this._bgw).CancellationPending)
							return;
						PackageDet_Table packageDetTable;
						ShipmentDet_Table shipmentDetTable;
						this._db.Clear();
						// Load compare DataTables.
						System.Data.DataTable partsWithQtyTable = QueriesFactory.GetPartsWithQty(new HashSet<int> { comId });
						System.Data.DataTable assembliesWithQtyTable = QueriesFactory.GetAssembliesWithQty(new HashSet<int> { comId });
						PackageEltMgr.ClearComponents(comId);
						Package_Table packageTable = Package_Factory.GetByComId(comId);
						packageDetTable = PackageDet_Factory.GetByComId(comId);
						if (packageTable != null && packageTable.Count > 0) {
							if (this._pkgLockRequete != null && this._pkgLockRequete.IsSet)
								this._pkgLockRequete.Delete();
							this._pkgLockRequete = new LockRequete("Lock des packages associées au compte propre.", Package_Factory.GetLockPackagesByComIdQuery(comId), GetType().Name);
							// If the lock cannot be taken, the package pass is skipped for this
							// comId and the shipment pass still runs.
							if (this._pkgLockRequete.Add(true)) {
								this._db.Add(packageTable);
								this._db.Add(packageDetTable);

								// Relecture du compte propre avec new quantity.
								System.Collections.Generic.List<NormeLin.Plm.Ship.PackageDet.PackageDet_Row> pdRowsToRemove = new List<PackageDet_Row>();
								int pkgIdTmp = -1;
								Dictionary<Tuple<int, int>, PackageComponentView_Table> assemblyTables = new Dictionary<Tuple<int, int>, PackageComponentView_Table>();
								Dictionary<Tuple<int, int>, PackageComponentView_Table> partTables = new Dictionary<Tuple<int, int>, PackageComponentView_Table>();
								progress = 0;
								// Rows are sorted by PKG_ID so the assembly and part tables only
								// need switching when the package changes. They are cached per
								// comId and WS_ID, so packages sharing a WS_ID reuse one load.
								foreach (PackageDet_Row pdRow in packageDetTable.OrderBy(p => p.PKG_ID.ToInt32())) {
									if (pkgIdTmp != pdRow.PKG_ID.ToInt32()) {
										pkgIdTmp = pdRow.PKG_ID.ToInt32();
										int? wsId = packageTable.FirstOrDefault(p => p.PKG_ID.ToInt32() == pkgIdTmp)?.WS_ID.ToInt32();
										if (!assemblyTables.ContainsKey(new Tuple<int, int>(comId, wsId.ToInt32()))) {
											assemblyTables[new Tuple<int, int>(comId, wsId.ToInt32())] = (PackageComponentView_Table)PackageEltMgr.GetAssemblies(comId, wsId);
											partTables[new Tuple<int, int>(comId, wsId.ToInt32())] = (PackageComponentView_Table)PackageEltMgr.GetParts(comId, wsId);
										}
										packageDetTable.AssemblyTable = assemblyTables[new Tuple<int, int>(comId, wsId.ToInt32())];
										packageDetTable.PartTable = partTables[new Tuple<int, int>(comId, wsId.ToInt32())];
									}
									
									// Assemblies match on DWG_ID and ASS_ID, and parts also on
									// PCE_ID. Rows that are neither keep dataRows null and are
									// left unchanged, as are rows that match more than one compare
									// row.
									System.Data.DataRow[] dataRows = null;
									if (pdRow.IsAssembly())
										dataRows = assembliesWithQtyTable.Select($"DWG_ID={pdRow.DWG_ID.ToInt32()} AND ASS_ID={pdRow.ASS_ID.ToInt32()}");
									else if (pdRow.IsPart())
										dataRows = partsWithQtyTable.Select($"DWG_ID={pdRow.DWG_ID.ToInt32()} AND ASS_ID={pdRow.ASS_ID.ToInt32()} AND PCE_ID={pdRow.PCE_ID.ToInt32()}");
									if (dataRows != null) {
										if (dataRows.Length == 0) {
											// This package.Rows maight have been found in another package: remove it.
											pdRowsToRemove.Add(pdRow);
										}
										else if (dataRows.Length == 1) {
											int addedQty = dataRows[0]["RES_QTY_WITHOUT_PACKAGE"].ToInt32();
											if (addedQty == 0) {
												// This package.Rows maight have been found in another package: remove it.
												pdRowsToRemove.Add(pdRow);
											} else {
												// Update PKG_DET_REV field : if component's revision has been changed in conception, we need to update package rows to avoid deleting it's elements.
												if (Param.GestionRevision)
													pdRow.PKG_DET_REV = dataRows[0]["DWG_REV"];
												// The remaining quantity is spent row by row. With
												// RES_QTY_WITHOUT_PACKAGE at 5, a row of qty 3
												// leaves 2. A next matching row of qty 4 is credited
												// down to 2 and leaves 0, and a third matching row
												// then reads 0 and is removed.
												switch (addedQty.CompareTo(pdRow.PKG_DET_QTY.ToInt32())) {
													case 0:
														dataRows[0]["RES_QTY_WITHOUT_PACKAGE"] = 0;

														break;
													case -1:
														// Credited.
														pdRow.PKG_DET_QTY = addedQty;
														dataRows[0]["RES_QTY_WITHOUT_PACKAGE"] = 0;

														break;
													case 1:
														dataRows[0]["RES_QTY_WITHOUT_PACKAGE"] = addedQty - pdRow.PKG_DET_QTY.ToInt32();

														break;
												}
											}
										}
									}
									((BackgroundWorker)this._bgw).ReportProgress(100 * (++progress) / packageDetTable.Count);
								}
								// Removals are gathered during the loop and applied afterwards, so
								// no row is removed while the rows are being iterated.
								this._mt.InvokeMethod(() => {
									foreach (PackageDet_Row row in pdRowsToRemove) {
										packageDetTable.Remove(row);
									}
								});
								progress = 0;
								foreach (Package_Row pack in packageTable) {
									int pkgId = pack.PKG_ID.ToInt32();
									// Each package is checked against the whole updated detail
									// table before its cached details are cleared.
									pack.Check(true, PackageCheckingType.TIMESTAMPING, packageDetTable);
									PackageEltMgr.ClearPackageDet(pkgId);
									((BackgroundWorker)this._bgw).ReportProgress(100 * (++progress) / packageTable.Count);
								}
								// Saves the package and detail tables added to _db above.
								this._db.Save();
							}
						}
						// Clearing here keeps the package tables out of the shipment save.
						this._db.Clear();

						// Now shipment managment.
						Shipment_Table shipmentTable = Shipment_Factory.GetByComId(comId);
						// Shipment details are filtered by the current company ID as well as by
						// comId.
						shipmentDetTable = ShipmentDet_Factory.GetByComIds(CurrentCompany.ID, new HashSet<int> { comId });
						if (shipmentTable != null && shipmentTable.Count > 0) {
							if (this._shpLockRequete != null && this._shpLockRequete.IsSet)
								this._shpLockRequete.Delete();
							this._shpLockRequete = new LockRequete("Lock des plannings associés au compte propre.", Shipment_Factory.GetLockShipmentsByComIdQuery(comId), GetType().Name);
							// The shipment lock is replaced for each comId, the previous one being
							// deleted first; Stop deletes the last one.
							if (this._shpLockRequete.Add(true)) {
								this._db.Add(shipmentTable);
								this._db.Add(shipmentDetTable);

								List<ShipmentDet_Row> sdRowsToRemove = new List<ShipmentDet_Row>();
								progress = 0;
								// Same matching and spending rules as the package pass, but in
								// table order and without per-package component tables.
								foreach (ShipmentDet_Row sdRow in shipmentDetTable) {
									System.Data.DataRow[] dataRows = null;
									if (sdRow.IsAssembly())
										dataRows = assembliesWithQtyTable.Select($"DWG_ID={sdRow.DWG_ID.ToInt32()} AND ASS_ID={sdRow.ASS_ID.ToInt32()}");
									else if (sdRow.IsPart())
										dataRows = partsWithQtyTable.Select($"DWG_ID={sdRow.DWG_ID.ToInt32()} AND ASS_ID={sdRow.ASS_ID.ToInt32()} AND PCE_ID={sdRow.PCE_ID.ToInt32()}");
									
									if (dataRows != null) {
										// This package.Rows maight have been found in another package: remove it.
										if (dataRows.Length == 0)
											sdRowsToRemove.Add(sdRow);
										else if (dataRows.Length == 1) {
											int addedQty = dataRows[0]["RES_QTY_WITHOUT_PACKAGE"].ToInt32();
											if (addedQty == 0)
												sdRowsToRemove.Add(sdRow);
											else {
												// Update SHP_DET_REV field : if component's revision has been changed in conception, we need to update package rows to avoid deleting it's elements.
												if (Param.GestionRevision)
													sdRow.SHP_DET_REV = dataRows[0]["DWG_REV"];
												switch (addedQty.CompareTo(sdRow.SHP_DET_QTY.ToInt32())) {
													case 0:
														dataRows[0]["RES_QTY_WITHOUT_PACKAGE"] = 0;
														break;
													case -1:
														sdRow.SHP_DET_QTY = addedQty;
														dataRows[0]["RES_QTY_WITHOUT_PACKAGE"] = 0;
														break;
													case 1:
														dataRows[0]["RES_QTY_WITHOUT_PACKAGE"] = addedQty - sdRow.SHP_DET_QTY.ToInt32();
														break;
												}
											}
										}
									}
									((BackgroundWorker)this._bgw).ReportProgress(100 * (++progress) / shipmentDetTable.Count);
								}
								// As with packages, the removals are applied only after the loop
								// over the detail rows.
								this._mt.InvokeMethod(() => {
									foreach (ShipmentDet_Row row in sdRowsToRemove) {
										shipmentDetTable.Remove(row);
									}
								});

								progress = 0;
								foreach (Shipment_Row shp in shipmentTable) {
									int shpId = shp.SHP_ID.ToInt32();
									// Unlike packages, each shipment is checked only against its
									// own detail rows.
									shp.Check(true, PackageCheckingType.TIMESTAMPING, shipmentDetTable.GetByShpId(shpId));
									((BackgroundWorker)this._bgw).ReportProgress(100 * (++progress) / shipmentTable.Count);
								}
								this._db.Save();
							}
						}
					}
					// The carriage update runs after all of its comIds, even when no package or
					// shipment lock was taken.
					this._db.Clear();

					// Update carriages.
					this._db.Add(carriageTable);
					progress = 0;
					Shipment_Table carriageShipmentTable = Shipment_Factory.GetByCarId(carId, false, false);
					// Only the first row of the carriage table is checked, against the carriage's
					// shipments reloaded after the saves above.
					carriageTable[0].Check(true, PackageCheckingType.TIMESTAMPING, carriageShipmentTable.GetByCarId(carId));
					((BackgroundWorker)this._bgw).ReportProgress(100 * (++carProgress) / this._carIds.Count);
					this._db.Save();
				}

			}
		}

		private void BgwDoWork(object sender, DoWorkEventArgs e) {
			this.BgwDoWorkRecompute();
		}

		/// <summary>
		/// The worker is no longer busy here, so Stop clears _mt and deletes any lock left from the
		/// last comId. Completed is then raised with the worker's own sender and arguments.
		/// </summary>
		private void BgwRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// A worker error is shown to the user and is still passed on through Completed.
			if (e.Error != null)
				ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Le recalcule des quantités crédité/décrédité a planté"), this._bgw.Text, SP_Message_Image.Error, e.Error.Message);
			this.Stop();
			this.Completed?.Invoke(sender, e);
		}
		#endregion
	}
}
