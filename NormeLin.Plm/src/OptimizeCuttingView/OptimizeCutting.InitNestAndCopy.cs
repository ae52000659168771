/*
 * Sets workstation-dependent enable flags and keeps the bundle linked to a nest bar in step with
 * the bar's quantity. InitNestAndCopy reads two numeric workstation parameters and ORs each with a
 * flag held elsewhere. GenerateBundle, when packet generation is on and the quantity fits a
 * packet, reuses or creates a type-2 bundle, checks the quantity against a list, then calls
 * BuildBdlGeoInfo. When the quantity does not fit and the bar is not cut to length, it removes a
 * type-2 bundle. BuildBdlGeoInfo totals the bundle's bars and asks the profile for packet
 * dimensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Newtonsoft.Json;

using ValvoNia.Base;
using ValvoNia.Base.Collections;

using NormeLin.Base.Profile;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.NestBar;
using NormeLin.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using NormeLin.Plm.LinearNesting;
using System.Xml.Serialization;
using NormeLin.Plm.Production;
using NormeLin.Base.Trad;

namespace NormeLin.Plm.OptimizeCuttingView { 
	public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar {
		#region Function private

		private void InitNestAndCopy(int? workstationId) {
			// The workstation id is kept; with no id, both parameter flags fall back to false.
			this.nullableIntValue = workstationId;
			if (this.nullableIntValue != null) {
				this.flag25 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nullableIntValue.Value, global::lm.iwe(1316547), WsParamType.Numeric), false);
				this.flag27 = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nullableIntValue.Value, global::lm.iwe(1316518), WsParamType.Numeric), false);
			} else {
				this.flag25 = false;
				this.flag27 = false;
			}
			// For example, flag24 true with no workstation still gives CheckStateEnabled true.
			this.CheckStateEnabled = this.flag24 || this.flag25;
			this.TimeCalcEnable = this.flag26 || this.flag27;
		}

		private void GenerateBundle() {
			if (!this.isDisposing) {
				if (!this.isDisposed) {
					if (this.DeleteBaseRowOnDispose) {
						if (this.NbBarPacket > 0) {
							// The branch is entered for a quantity above 1, or for an existing
							// type-1 bundle; with NbBarPacket 5, BAR_QTY 3 enters, while BAR_QTY 6
							// falls through to the removal step.
							if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.BAR_QTY, 0) > 1 || (this.bundleRow != null && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.bundleRow.BDL_TYP, 0) == 1)) {
								if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.BAR_QTY, 0) <= this.NbBarPacket) {
									// With packet generation off, the method returns here without
									// touching the bundle.
									if (!this.optimizeCuttingViewTable.GeneratePacket) {
										return;
									}
									this.nestBarRow.BAR_CTL = 2;
									// A new bundle gets type 2 and an order one past the current
									// bundle count, and the bar is linked to it with LOT_ORD 1.
									if (this.bundleRow == null) {
										Bundle_Row newBundle = new Bundle_Row((System.Data.DataTable)this.optimizeCuttingViewTable.BundleTable.GetTable());
										newBundle.NES_ID = this.nestBarRow.NES_ID;
										newBundle.BDL_ORD = ((System.Collections.ObjectModel.Collection<Bundle_Row>)this.optimizeCuttingViewTable.BundleTable).Count + 1;
										newBundle.BDL_TYP = 2;
										this.optimizeCuttingViewTable.BundleTable.NewRow(newBundle);
										this.nestBarRow.BDL_ID = newBundle.BDL_ID;
										this.nestBarRow.LOT_ORD = 1;
										this.bundleRow = newBundle;
									}
									// A quantity absent from intList marks the bar invalid and
									// caches the translated text once; a listed quantity calls
									// SetLotOrd only if that text was set earlier.
									if (this.intList.IndexOf(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.BAR_QTY, 0)) < 0) {
										if (this.objectValue01 == null) {
											this.objectValue01 = ValvoNia.Base.Traduction.TradWord(global::lm.iwe(1316463));
										}
										this.nestBarRow.BAR_NO_VALID = 1;
									} else {
										if (this.objectValue01 != null) {
											this.SetLotOrd();
										}
									}
									this.BuildBdlGeoInfo();
									return;
								}
							}
						}
						// Only type-2 bundles are detached and removed here; a type-1 bundle
						// stays, though BAR_CTL is still reset to 0.
						if (!this.IsCutToLength) {
							if (this.bundleRow != null && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.bundleRow.BDL_TYP, 0) == 2) {
								Bundle_Row oldBundle = this.bundleRow;
								this.nestBarRow.BDL_ID = DBNull.Value;
								this.nestBarRow.LOT_ORD = DBNull.Value;
								((System.Collections.ObjectModel.Collection<Bundle_Row>)this.optimizeCuttingViewTable.BundleTable).Remove(oldBundle);
								this.bundleRow = null;
							}
							this.nestBarRow.BAR_CTL = 0;
						}
					}
				}
			}
		}

		private void BuildBdlGeoInfo() {
			if (this.bundleRow != null && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.bundleRow.BDL_TYP, 0) > 0) {
				int barCount = 0;
				// Each bar selected for this bundle id adds one column value to the total, with
				// non-numeric values counted as 0.
				NestBar_Row[] bars = this.optimizeCuttingViewTable.NestBarTable.Select(global::lm.iwe(1317119) + this.bundleRow.BDL_ID);
				for (int i = 0; i < bars.Length; i++) {
					barCount += ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(bars[i][global::lm.iwe(1317057)], 0);
				}
				if (this.profileRow != null) {
					double width = 0.0;
					double height = 0.0;
					int qtyHeight = 0;
					int qtyWidth = 0;
					// The profile turns the total bar count into packet width, height and per-side
					// counts, which are copied to the BDL fields, and BDL_DIM_MAN is cleared.
					this.profileRow.GetWidthHeightPacket(barCount, this.CncPacketWidth, this.CncPacketHeight, this.flag23, out width, out height, out qtyWidth, out qtyHeight);
					this.BDL_WDT = width;
					this.BDL_HEI = height;
					this.BDL_QTY_WDT = qtyWidth;
					this.BDL_QTY_HEI = qtyHeight;
					this.bundleRow.BDL_DIM_MAN = 0;
				}
			}
		}
		#endregion
	}




}
