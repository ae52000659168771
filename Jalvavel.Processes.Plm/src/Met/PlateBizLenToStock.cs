/*
 * Turns a company's table of plate sizes into stock plates attached to each material to be
 * processed. OnRun loads the size table, loads the exclusion rows for the workstations found among
 * the materials, and filters the sizes once per workstation. For each material it then keeps the
 * sizes of matching thickness that are not excluded, looks up profile and material ids in the
 * nesting table, and adds a stock plate with gaps taken from the workstation gap table.
 * Cancellation is checked before each material, and the two loaded tables are dropped when the run
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.PlateBizLen;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WsPlateBizLenExcl;
using NormeLin.Plm.WsPlateGap;

namespace Jalvavel.Processes.Plm.Met
{
	public class PlateBizLenToStock : ApplicationProcess, IDisposable
	{
		/// <summary>
		/// Each new stock plate takes the negative of this counter as its Id before it is
		/// incremented, giving -1, -2, -3 and so on. BeginProcess does not reset it, so a second
		/// run on the same instance carries on from where the first run stopped.
		/// </summary>
		private int _stockPlateNegativeBaseId = 1;

		private PlateBizLen_Table _plateBizLenTable;

		private WsPlateBizLenExcl_Table _wsPlateBizLenExclTable;

		private WsPlateGap_Table _wsplateGapTable;

		private List<PlateBizLen_Row> _excludedPlateBizLengths;

		private List<MaterialData> _materialDataToProcess;

		private Nestdet_Table _nestdetTable;

		private StockType _defaultStockType;

		public override string Name
		{
			get
			{
				return $"PlateBizLenToStock";
			}
		}

		public override string Text
		{
			get
			{
				return $"Update stock chapes";
			}
		}

		public List<MaterialData> MaterialDataToProcess
		{
			get
			{
				return _materialDataToProcess;
			}
			private set
			{
				_materialDataToProcess = value;
			}
		}

		public Nestdet_Table NestdetTable
		{
			get
			{
				return _nestdetTable;
			}
			private set
			{
				_nestdetTable = value;
			}
		}

		public StockType DefaultStockType
		{
			get
			{
				return _defaultStockType;
			}
			private set
			{
				_defaultStockType = value;
			}
		}

		/// <summary>
		/// Only stores the inputs, and nothing is loaded here. A null gap table is allowed, because
		/// UpdateStockPlateGap loads one on first use.
		/// </summary>
		public PlateBizLenToStock(List<MaterialData> bradavanMaterialData, Nestdet_Table nestdetTable, WsPlateGap_Table wspgTable, List<PlateBizLen_Row> excludedPlateBizLengths = null, StockType defaultStockType = StockType.Standard)
		{
			base.CanCancel = true;
			DefaultStockType = defaultStockType;
			MaterialDataToProcess = bradavanMaterialData;
			_excludedPlateBizLengths = excludedPlateBizLengths;
			NestdetTable = nestdetTable;
			_wsplateGapTable = wspgTable;
			base.TradStatus = false;
		}

		/// <summary>
		/// When this returns true it has already logged the cancellation and raised the cancelled
		/// event, so the caller must return at once.
		/// </summary>
		private bool CheckThenCancel()
		{
			if (!base.Cancel)
			{
				return false;
			}
			OnLog(LogEventType.Information, Text + $" was cancelled by user.");
			OnCancelled();
			return true;
		}

		private int[] GetWorkstationIds()
		{
			if (MaterialDataToProcess == null)
			{
				return null;
			}
			// Duplicates are removed, so materials on workstations 3, 3 and 5 give the array [3,
			// 5].
			return MaterialDataToProcess.Select((MaterialData md) => md.WsId).Distinct().ToArray();
		}

		/// <summary>
		/// Needs BeginProcess first, since it reads the loaded size table. Setting Filter narrows
		/// Count to this workstation's exclusion rows, and that filter stays set on the shared
		/// table after the call. With no exclusion rows every size is returned; otherwise a size is
		/// kept only when there is no (wsId, PLBL_ID) key for it.
		/// </summary>
		private List<PlateBizLen_Row> FilterExcludedWorkstations(int wsId)
		{
			if (_wsPlateBizLenExclTable != null)
			{
				_wsPlateBizLenExclTable.Filter = $"WS_ID = " + wsId;
				if (_wsPlateBizLenExclTable.Count > 0)
				{
					return _plateBizLenTable.Where(delegate(PlateBizLen_Row pbl)
					{
						return _wsPlateBizLenExclTable.FindPrimaryKey(new object[] { wsId, pbl.PLBL_ID }) == null;
					}).ToList();
				}
			}
			return _plateBizLenTable.ToList();
		}

		private void BeginProcess()
		{
			base.NbProcessed = 0;
			_plateBizLenTable = PlateBizLen_Factory.GetByCpyId(CurrentCompany.ID);
		}

		private void UpdateStockPlateGap(MaterialData materialData, StockPlate stockPlate)
		{
			if (_wsplateGapTable == null)
			{
				// When no gap table was passed in, one is loaded for the company and kept for
				// later plates and later runs.
				_wsplateGapTable = WsPlateGap_Factory.GetByCpyIdWithMatCod(CurrentCompany.ID, -1, 0);
			}
			if (_wsplateGapTable == null)
			{
				return;
			}
			// The first row wins when it has the same workstation, a thickness within the
			// tolerance and exactly the same material code. If no row matches, the plate keeps
			// whatever gaps it already had.
			WsPlateGap_Row wsPlateGap_Row = _wsplateGapTable.FirstOrDefault(delegate(WsPlateGap_Row wspgRow)
			{
				bool result;
				if (wspgRow.WS_ID.ToInt32(0) == materialData.WsId && Math.Abs(wspgRow.MCTH_THK.ToDouble(0.0) - materialData.Thickness) < Param.ProfileThicknessTolerance)
				{
					string stringValue = wspgRow.MAT_COD_NAM.ToStringValue(null);
					string materialCode = materialData.MaterialCode;
					result = stringValue == materialCode;
				}
				else
				{
					result = false;
				}
				return result;
			});
			if (wsPlateGap_Row != null)
			{
				stockPlate.GapTop = wsPlateGap_Row.WSPG_TOP.ToDouble(0.0);
				stockPlate.GapBottom = wsPlateGap_Row.WSPG_BOTTOM.ToDouble(0.0);
				stockPlate.GapLeft = wsPlateGap_Row.WSPG_LEFT.ToDouble(0.0);
				stockPlate.GapRight = wsPlateGap_Row.WSPG_RIGHT.ToDouble(0.0);
			}
		}

		/// <summary>
		/// Length, width and thickness are compared with exact equality. An excluded 3000 by 1500
		/// row at thickness 10 therefore removes that size only for materials 10 thick.
		/// </summary>
		private bool IsExcluded(PlateBizLen_Row pblRow, double materialDataThickness)
		{
			if (_excludedPlateBizLengths == null)
			{
				return false;
			}
			return _excludedPlateBizLengths.Find(delegate(PlateBizLen_Row match)
			{
				bool result;
				if (match.PLBL_LEN.ToDouble(0.0) == pblRow.PLBL_LEN.ToDouble(0.0) && match.PLBL_WDT.ToDouble(0.0) == pblRow.PLBL_WDT.ToDouble(0.0))
				{
					result = match.PLBL_THK.ToDouble(0.0) == materialDataThickness;
				}
				else
				{
					result = false;
				}
				return result;
			}) != null;
		}

		protected override void OnRun(RunParam<object, object> param)
		{
			OnLog(LogEventType.Trace, this.Text + $" run started.");
			OnStarted(Traduction.TradWord($"Début du calcul du stock"));
			try
			{
				OnInitializing(Traduction.TradWord($"Initialisation du calcul du Stock"));
				if (MaterialDataToProcess == null || NestdetTable == null)
				{
					// This exception is caught below, so missing inputs abort the run instead of
					// escaping it.
					throw new ArgumentNullException();
				}
				BeginProcess();
				OnProgressChanged(-1, Traduction.TradWord(Text), null);
				OnLog(LogEventType.Debug, $"MaterialsData to process is: " + string.Join("\n", from md in MaterialDataToProcess
					select string.Format("{0}", md)));
				int[] workstationIds = GetWorkstationIds();
				OnLog(LogEventType.Debug, $"Work station ids are: " + string.Join($",", workstationIds));
				_wsPlateBizLenExclTable = WsPlateBizLenExcl_Factory.GetByWsIds(workstationIds);
				// The per-workstation lists are built here once, so the exclusion lookup is not
				// repeated for every material.
				Dictionary<int, List<PlateBizLen_Row>> dictionary = new Dictionary<int, List<PlateBizLen_Row>>();
				foreach (int wsId in workstationIds)
				{
					dictionary[wsId] = FilterExcludedWorkstations(wsId);
				}
				base.NbTotal = MaterialDataToProcess.Count;
				int? profileId = null;
				int? materialId = null;
				foreach (MaterialData materialData in MaterialDataToProcess)
				{
					if (CheckThenCancel())
					{
						return;
					}
					// The material's own thickness is the conversion fallback, so a row whose
					// thickness falls back passes the equality test.
					List<PlateBizLen_Row> list = dictionary[materialData.WsId].Where((PlateBizLen_Row pbl) => !IsExcluded(pbl, materialData.Thickness) && pbl.PLBL_THK.ToDouble(materialData.Thickness) == materialData.Thickness).ToList();
					if (list.Count > 0)
					{
						if (materialData.StockPlates == null)
						{
							materialData.StockPlates = new List<StockPlate>();
						}
						foreach (PlateBizLen_Row pblRow in list)
						{
							string materialName = null;
							// profileId and materialId live outside the loop; each call sets them
							// afresh (out arguments) for this material.
							NestingExtensions.GetPrfAndMat(NestdetTable, materialData, out profileId, out materialId, out materialName);
							// A size is skipped when no profile is found. materialId is read with
							// .Value whenever profileId has a value.
							if (profileId.HasValue)
							{
								StockPlate stockPlate = new StockPlate
								{
									StockType = DefaultStockType,
									Id = _stockPlateNegativeBaseId++ * -1,
									Length = pblRow.PLBL_LEN.ToDouble(0.0),
									Width = pblRow.PLBL_WDT.ToDouble(0.0),
									Quantity = 9999,
									UsedQuantity = 0,
									ProfileId = profileId.Value,
									MaterialId = materialId.Value,
									MaterialName = materialName,
									Thickness = materialData.Thickness,
									MaterialCode = materialData.MaterialCode,
									IsBizLength = true
								};
								UpdateStockPlateGap(materialData, stockPlate);
								// The plate is added only when the list holds no plate equal to it
								// under StockPlate's own equality.
								if (!materialData.StockPlates.Contains(stockPlate))
								{
									materialData.StockPlates.Add(stockPlate);
									OnLog(LogEventType.Debug, $"Add new Stock: " + stockPlate);
								}
							}
						}
					}
					// The counter is advanced here, outside the size loop, so a material with no
					// matching sizes still counts toward the total.
					OnProgressChanged(-1, string.Format("Processing {0}: {1}/{2}", materialData, ++base.NbProcessed, base.NbTotal), null);
				}
				OnLog(LogEventType.Trace, this.Text + $" run compleded.");
				OnCompleted(Traduction.TradWord($"Le calcul du stock est fini"));
			}
			catch (Exception ex)
			{
				// Any failure, including missing inputs, is logged and reported as an abort rather
				// than rethrown.
				OnLog(ex, $"Something went wrong during process " + Text + $": ");
				OnAborted(ex);
			}
			finally
			{
				// Only the per-run tables are cleared here, so the next run reloads them. The gap
				// table and the id counter stay as they are.
				_plateBizLenTable = null;
				_wsPlateBizLenExclTable = null;
			}
		}
	}
}
