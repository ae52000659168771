/*
 * Helpers of the plate nesting manager form that turn stock plates into stock rows, keep optimised
 * rows in step with their plates, build menu buttons for material files, and react to part
 * generation finishing. The second completion handler unhooks itself and recalculates the nesting
 * when every optimised row is already recalced. It remaps when any row has expired, may create
 * plate offcuts, and flags business-length rows tied to synced material files. It then hooks the
 * first completion handler and relaunches part list generation, so that handler runs on the next
 * completion. Recalculation runs a process over the form's tables and re-registers the plate
 * offcuts when anything changed.
 */
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.MaterialEquality;
using NormeLin.Plm;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Tool;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Met;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ValvoNia.UI;
using Jalvavel.Hmi;
using NormeLin.Plm.Bundle;
using Variables = ValvoNia.Base.Variables;
using Traduction = ValvoNia.Base.Traduction;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Nesting
{
	public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
	{
		/// <summary>
		/// Builds a stock row from the plate, keeps the plate id in Tag, and adds the row to the
		/// stock table before returning it.
		/// </summary>
		private Neststk_Row CreateNewStockTable(StockPlate stockPlate)
		{
			var newRow = new Neststk_Row(nestDorrevikTable.GetTable());
			newRow.NST_LEN = stockPlate.Length;
			newRow.NES_ID = nestingRow.NES_ID;
			newRow.NST_TYP = stockPlate.StockType;
			newRow.PRF_ID = stockPlate.ProfileId;
			newRow.Tag = stockPlate.Id;
			newRow.MAT_ID = stockPlate.MaterialId;
			// NST_IMP is set only for business-length plates; other plates leave it at the row's
			// default.
			if (stockPlate.IsBizLength)
				newRow.NST_IMP = (Int32)ZalneBex.Enums.Nesting.NestingStockImportOrigin.BusinessLength;
			newRow.NST_WDT = stockPlate.Width;
			newRow.NST_QTY = stockPlate.UsedQuantity;
			nestDorrevikTable.NewRow(newRow);
			return newRow;
		}

		/// <summary>
		/// Only business-length or chute stock rows have their quantity synced to the plate.
		/// ChangeStockQuantity runs only when the value differs: a row quantity of 3 with a used
		/// quantity of 5 becomes 5, while 5 and 5 does nothing.
		/// </summary>
		private void UpdateOptimiseRow(OptimizeCutting ncv, PlateNesting nb, bool updateNestDorrevik)
		{
			if (ncv.NestDorrevikRow.IsBizLength() || ncv.NestDorrevikRow.NST_TYP.ToEnumType<StockType>() == StockType.Chute_stock)
			{
				if (ncv.NestDorrevikRow.NST_QTY.ToInt32(0) != nb.StockPlate.UsedQuantity)
				{
					ncv.NestDorrevikRow.NST_QTY = nb.StockPlate.UsedQuantity;
					ChangeStockQuantity(ncv.NestDorrevikRow, nb.StockPlate.UsedQuantity);
				}
			}

			// BAR_QTY takes the nesting multiplicity unless updateNestDorrevik is true, in which
			// case it is forced to 1.
			if (!updateNestDorrevik)
				ncv.BAR_QTY = nb.Multiplicity;
			else
				ncv.BAR_QTY = 1;
		}

		/// <summary>
		/// The button's Tag holds the material data, for bti_Click to read back.
		/// </summary>
		DevComponents.DotNetBar.ButtonItem CreateMaterialData(MaterialData md)
		{
			var bti = new DevComponents.DotNetBar.ButtonItem();
			bti.Text = md.ToString();
			bti.Tag = md;
			bti.CanCustomize = false;
			bti.Tooltip = md.GetFileName();
			bti.Click += new System.EventHandler(bti_Click);

			// Files in sync or out of sync get a warning icon and a translated tooltip, prefixed
			// with the file name in debug tech mode.
			if (md.AgiSyncFileStatus == AgiFileStatus.File_In_Sync || md.AgiSyncFileStatus == AgiFileStatus.File_Out_Of_Sync)
			{
				bti.Icon = new System.Drawing.Icon(global::Jalvavel.Forms.Plm.Properties.Resources.Warning16x16, 16, 16);

				var strMsg = Variables.IsModeDebugTech ? "[" + bti.Tooltip + "] " : "";
				strMsg += Traduction.TradWord("Afficher ce fichier dans le logiciel Solrozo");
				bti.Tooltip = strMsg;
			}
			return bti;
		}

		private void bsPart_CurrentItemChanged(object sender, StartedEventArgs e)
		{
			// The position is saved before binding is suspended, so it reflects the row that was
			// current at the change.
			currentBsPartPosition = bsPart.Position;
			bsPart.SuspendBinding();
		}

		void drafterPartCreator_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			ReportLoadingProgress(e.Percent, e.StatusText);
		}

		void drafterPartCreator_Completed(object sender, CompletedEventArgs e)
		{
			// Exceptions collected during the run are handled before the marking part is built.
			DrafterPartCreatorExceptionManager(drafterPartCreator.RunExceptions);
			CreateMarkingPart();

		}

		void drafterPartCreator_Completed2(object sender, CompletedEventArgs e)
		{
			bool exceptionManager = false;
			Log.WriteLog(LogEventType.Debug, "Set NESLEV to NES_QTY * BAR_QTY", "", "");

			// Detaching here makes this handler run once; the other completion handler is attached
			// further down for the next run.
			drafterPartCreator.Completed -= new CompletedEventHandler(drafterPartCreator_Completed2);
			exceptionManager = false;

			if (optimizeCuttingViewTable.Count > 0)
			{
				try
				{
					// Row-change notifications are suspended during the bulk updates and restored
					// in finally, even if an exception is thrown.
					optimizeCuttingViewTable.SuspendNestBarRowChanged(true);

					if (optimizeCuttingViewTable.All(optimizeCuttingViewRow => optimizeCuttingViewRow.BAR_NEED_RECALC.ToInt32(0) == (Int32)NestBarNeedRecalculatedStatus.Recalced))
					{
						Log.WriteLog(LogEventType.Debug, "NEED_RECALC = None - Mise à jour", "", "");
						// Once recalculation starts, a later exception is not shown in a message
						// box.
						exceptionManager = true;
						RecalcPlateNesting();
					}

					// This test runs after any recalculation, so rows it marked expired are
					// remapped too.
					if (optimizeCuttingViewTable.Any(optimizeCuttingViewRow => optimizeCuttingViewRow.BAR_NEED_RECALC.ToInt32(0) == (Int32)NestBarNeedRecalculatedStatus.Expired))
					{
						Log.WriteLog(LogEventType.Debug, "NEED_RECALC = Expired - Mise à jour", "", "");
						OptimizeCuttingViewFirstMap();
					}
				}
				catch (Exception ex)
				{
					if (!exceptionManager)
						global::ElnoRa.MessageBox.Show(ex);
				}
				finally
				{
					optimizeCuttingViewTable.SuspendNestBarRowChanged(false);
				}
			}

			var fabjob_Row = fabjobTable.FirstOrDefault();
			// Offcuts are created only when a first fabjob row exists and has PNI origin.
			if (fabjob_Row?.IsPniOrigin() == true)
				CreatePlateOffcut(nestingRow.NES_ID.ToInt32(0), nestingRow.NES_BON.ToInt32(0), plateOffcutTable);

			var bradavanMd = GetAllMaterialData();
			foreach (var md in bradavanMd.Where(md => md.AgiSyncFileStatus == AgiFileStatus.File_In_Sync || md.AgiSyncFileStatus == AgiFileStatus.File_Out_Of_Sync).ToList())
			{
				// Business-length rows whose stock Tag is a Ptl_Row with the same id as a synced
				// or out-of-sync material file are flagged for recalculation.
				foreach (var oc in optimizeCuttingViewTable.OptimizeCuttingList.Where(elm => elm.NestDorrevikRow.NST_IMP.ToEnumType<ZalneBex.Enums.Nesting.NestingStockImportOrigin>() == ZalneBex.Enums.Nesting.NestingStockImportOrigin.BusinessLength).Where(ocv => (ocv.NestDorrevikRow?.Tag as Ptl_Row)?.Id == md.PtlId).ToList())
					oc.BAR_NEED_RECALC = (Int32)NestBarNeedRecalculatedStatus.NeedRecalc;
			}

			if (drafterPartCreator != null)
			{
				drafterPartCreator.Completed += new CompletedEventHandler(drafterPartCreator_Completed);
				LaunchPartListGenerated(drafterPartCreator.GetPartListGenerated(null));
			}
		}

		public void RecalcPlateNesting()
		{
			using (var process = new global::Jalvavel.Processes.Plm.Met.RecalcPlateNesting())
			{
				var args = new RecalcPlateNestingRunArgs(
					nestingRow.MEF_ID.ToInt32(0),
					nestingRow.NES_ID.ToInt32(0),
					nestingRow.NES_BON.ToInt32(0),
					nestdetTable,
					nestBarTable,
					nestItemTable,
					nestwspartTable,
					nestbarToolTable,
					bradavanMaterialEquality,
					bundleTable,
					SpDatabase,
					plateOffcutTable,
					nestDorrevikTable,
					false,
					fabjobTable.FirstOrDefault()?.IsPniOrigin() ?? true,
					false);
				args.PlateNestingDataManager = dataManager;
				args.IsRefreshAgi = true;
				process.ProgressChanged += new ProgressChangedEventHandler(drafterPartCreator_ProgressChanged);
				var res = process.Run(args);
				// Detaching after the run keeps repeated calls from stacking progress
				// subscriptions.
				process.ProgressChanged -= new ProgressChangedEventHandler(drafterPartCreator_ProgressChanged);

				// When the stage changed or new offcut rows exist, the offcut table gets a
				// dependency on the stock table through NST_ID and is removed and re-added to the
				// database after its binding is refreshed.
				if (res.StageUpdated || plateOffcutTable.Any(r => r.State == System.Data.DataRowState.Added))
				{
					SpDatabase.AddDependency(nestDorrevikTable, new string[] { "NST_ID" }, plateOffcutTable, new string[] { "NST_ID" }, "PlateOffcut");
					InvokeMethod(new MethodInvoker(RefreshPlateOffcutBinding));
					SpDatabase.Remove(plateOffcutTable);
					SpDatabase.Add(plateOffcutTable);
				}
			}
		}
	}
}
