/*
 * Turns production entities and nesting rows into the serialization model: it names tree entries,
 * creates parts and bars, expands bundle items into indexed bar parts, and sums tooling times by
 * machining type. All methods share static state on the partial class: the production manager's
 * tables, a lazily loaded fabdet list, a profile lookup, and counters for negative ids, batch ids
 * and transform numbers. CreatePart registers each part in the project under its PCE_ID text, and
 * GetProductionEntityBarParts later finds parts by that same text. ResetData puts the counters and
 * the _mefId back to their start values.
 */
using Newtonsoft.Json;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Tooling;
using Usinage = ValvoNia.Base.Enums.Usinage;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Production;
using Jalvavel.Fnc.Entity;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Processes.Plm.ProductionTree.Legacy
{
	public static partial class ProductionTreeHelperV1
	{
		#region Methods

		private static string GetProductionEntityName(ProductionEntity item)
		{
			// Bar, BundleItem and Stock use one key each. Any other type falls to the piece
			// format, which uses both keys.
			switch (item.PDE_TYP.ToEnumType<ProductionEntityType>())
			{
				case ProductionEntityType.Bar:// bar
					return string.Format(user.Plm.ProductionTree.BarTreeDescription, item.PDE_KEY_1);
				case ProductionEntityType.BundleItem:// item
					return string.Format(user.Plm.ProductionTree.ItemTreeDescription, item.PDE_KEY_1);
				case ProductionEntityType.Stock:
					return string.Format(user.Plm.ProductionTree.NestDorrevikTreeDescription, item.PDE_KEY_1);
				default://piece
					return string.Format(user.Plm.ProductionTree.PieceTreeDescription, item.PDE_KEY_1, item.PDE_KEY_2);
			}
		}

		private static List<Serialization.BarPart> GetProductionEntityBarParts(ProductionEntity item, Serialization.Project prj)
		{
			var parts = new List<Serialization.BarPart>();
			var type = item.PDE_TYP.ToEnumType<ProductionEntityType>();
			Serialization.Part part = null;
			// A bar entity gives exactly one BarPart at index 0, found by its second key.
			if (type == ProductionEntityType.Bar)
			{
				part = prj.Parts.GetById(item.PDE_KEY_2.ToString());
				parts.Add(new Serialization.BarPart(part, 0, ""));
			}
			else if (type == ProductionEntityType.BundleItem)
			{
				var rows = item.BradavanPENestdetRow;
				// A bundle item with a null or empty row list throws, and so does any type other
				// than Bar or BundleItem.
				if (rows?.Count > 0)
				{
					int index = 0;
					foreach (var row in item.BradavanPENestdetRow)
					{
						var qty = row.Qty;
						part = prj.Parts.GetById(row.NestdetRow.PCE_ID.ToString());
						if (part != null)
							for (var i = 0; i < qty; i++)
							{
								parts.Add(new Serialization.BarPart(part, index, ""));
								++index;
							}
					}
				}
				else
					throw new Exception("string issue !!");
			}
			else
			{
				throw new Exception("string issue !!");
			}
			return parts;
		}

		private static string GetHandlingName(NestBar_Row row)
		{
			return _productionManager.GetHandlingNameForPE(row);
		}

		private static string GetHandlingNameWithContainer(ProductionEntity_Bar item, ProductionEntity cnt, int i)
		{
			return _productionManager.GetHandlingNameForPE(item.ProductionEntityRow, cnt.ProductionEntityRow, i);
		}

		private static void GetProcessingTimes(IEnumerable<Processing_Tooling_Row> prodtool, out double paddingTime, out double traitementSurfaceTime, out double arcAirTime, out double dtcTime, out double unknownSurfaceTime)
		{
			// Every output starts at zero. Tooling rows whose TOL_ID is not in the tooling table
			// are skipped.
			paddingTime = traitementSurfaceTime = dtcTime = unknownSurfaceTime = arcAirTime = 0.0;
			foreach (var ligne in prodtool)
			{
				var tool = _productionManager.ProcessProductionData.ToolingTable.FindPrimaryKey(ligne.TOL_ID);
				if (tool != null)
				{
					// A row with a positive PCT_TIM adds that time, so 12.5 adds 12.5. A zero,
					// negative or unreadable time adds -1.0 to its bucket instead.
					var tmp = ligne.PCT_TIM.ToDouble(0) > 0 ? ligne.PCT_TIM.ToDouble(0) : -1.0;
					var corrtool = (Usinage)tool.TOL_COR.ToInt32(0);
					// UnKnown, TracDS and TracUI are counted nowhere. Machining types not listed
					// in the switch are also ignored, because there is no default case.
					switch (corrtool)
					{
						case Usinage.UnKnown:
						case Usinage.TracDS:
						case Usinage.TracUI:
							break;
						case Usinage.ParageAileDt:
						case Usinage.Padding:
							paddingTime += tmp;
							break;
						case Usinage.Defonce:
						case Usinage.Dtc:
							dtcTime += tmp;
							break;
						case Usinage.TraitSurface:
							unknownSurfaceTime += tmp;
							break;
						case Usinage.Ceda:
						case Usinage.ArcAir:
							arcAirTime += tmp;
							break;
						case Usinage.PlanDecoup:
						case Usinage.Plasma:
						case Usinage.OpFo:
						case Usinage.Gorge:
							traitementSurfaceTime += tmp;
							break;
					}
				}
			}
		}

		private static Serialization.Part CreatePart(
		  Serialization.Project prj,
		  NestItem_Row nitem,
		  Nestdet_Row ndr)
		{
			Serialization.Part part = new Serialization.Part();
			//1 - first way
			part = new Serialization.Part(ndr.PCE_ID.ToString(), ndr.PCE_NAM.ToString());
			part.Angles.FlangeStartCut = ndr.FrontFlangeAngle;
			part.Angles.FlangeEndCut = ndr.BackFlangeAngle;
			part.Angles.WebStartCut = ndr.FrontWebAngle;
			part.Angles.WebEndCut = ndr.BackWebAngle;
			part.GrpId = ndr.GRP_ID.ToInt32(0);
			part.Length = ndr.PCE_LEN.ToDouble(0.0);
			// PCE_PDS is scaled by 1000, so 0.25 becomes 250.
			part.Weight = ndr.PCE_PDS.ToDouble(0.0) * 1000.0;
			part.Quantity = nitem.ITM_QTY.ToInt32(0);
			part.Contract = ndr.COM_NAM.ToString();
			part.GetToolings(profileGroupToolings);
			//2 - second way
			if (_fabdets == null)
			{
				// The fabdet list is loaded for the current _mefId on the first call only, and
				// every later call reuses it.
				_fabdets = Fabdet_Factory.GetByMefId(_mefId);
			}
			var linesFiltered = _fabdets.AsEnumerable().Where(c => c.PCE_ID == ndr.PCE_ID);
			if (linesFiltered.Count() > 0)
			{
				// When several fabdet lines share the PCE_ID, only the first one supplies the
				// dates and the customer.
				var line = linesFiltered.First();
				part.SupplyChainInfo.DeliveryDate = line.LMF_DAT_DLV.ToString().IsNullOrDbNull() || line.LMF_DAT_DLV.ToString().Length <= 0 ? DateTime.Now : line.LMF_DAT_DLV.ToDateTime(true);
				part.SupplyChainInfo.ProductionDate = line.LMF_DAT_PRD.IsNullOrDbNull() || line.LMF_DAT_PRD.ToString().Length <= 0 ? DateTime.Now : line.LMF_DAT_PRD.ToDateTime(true);
				// The comment text is trimmed, and a blank value becomes "UNKNOWN".
				part.SupplyChainInfo.CustomerId = line.LMF_CMT.ToString().Trim().Length > 0 ? line.LMF_CMT.ToString().Trim() : "UNKNOWN";
			}
			else // default
			{
				part.SupplyChainInfo.DeliveryDate = DateTime.Now;
				part.SupplyChainInfo.ProductionDate = DateTime.Now;
				part.SupplyChainInfo.CustomerId = "UNKNOWN";
			}
			part.SupplyChainInfo.TruckId = ndr.NED_PRIORITY.ToInt32(0);
			// Registering the part here lets GetProductionEntityBarParts find it later by PCE_ID.
			prj.Parts.Add(part);
			return part;
		}

		private static Serialization.Bar CreateBar(
		  Serialization.Project prj,
		  Serialization.Batch batch,
		  int index,
		  NestBar_Row nbr)
		{
			// The second id joins the position and BAR_IDT, so index 3 with BAR_IDT "B12" gives
			// "3_B12".
			var bar = new Serialization.Bar(nbr.BAR_ID.ToString(), index.ToString() + "_" + nbr.BAR_IDT.ToString(), "");
			var profile = prj.Profiles.GetById(nbr["PRF_ID"].ToInt32(0).ToString());
			bar.PrfId = nbr["PRF_ID"].ToInt32(0);
			// Only one profile definition is added per PRF_ID, and later bars with the same
			// profile reuse it.
			if (profile == null)
			{
				var definition = new Serialization.Profile
				{
					PrfName = nbr["BAR_NAM"].ToString().Trim(),
					PrfId = bar.PrfId.ToString(),
					FncProfile = _prfById[nbr["PRF_ID"].ToInt32(0)]
				};
				prj.Profiles.Add(definition);
			}

			var neststk = _productionManager.ProcessProductionData.NestDorrevikTable.FindPrimaryKey(nbr.NST_ID);
			// Length is only assigned when the nest stock row is found. Weight is per unit length
			// times that length, so 0.02 × 6000 gives 120.
			if (neststk != null)
				bar.Length = neststk.NST_LEN.ToDouble(0);
			bar.Weight = nbr["BAR_WEIGHT"].ToDouble(0) * bar.Length;
			bar.HiddenHeadCut = nbr.BAR_SC.ToDouble(0);
			bar.HiddenTailCut = nbr.BAR_CHU.ToDouble(0);
			bar.HiddenProduceOnFlange = nbr.BAR_R90.ToInt32(0);
			batch.AllBars.Add(bar);
			// The bar is stored in AllBars and is also referenced as a root bar of the batch.
			batch.RootBars.Add(new Serialization.BarRef(bar, false));
			// The handling name is looked up only when the project is not in workload mode.
			if (!prj.Workload)
				bar.Handling = GetHandlingName(nbr);
			return bar;
		}

		private static string GetRetouchLabel(NestItem_Row nitem)
		{
			if (nitem == null) return "";
			var isSpecial = "";
			int ret;
			// Values 1 and 2 give the special label and 3 gives the unknown label. Every other
			// value, including -1, returns an empty string.
			if ((ret = (nitem.ITM_RET.ToInt32(0))) != -1)
			{
				switch (ret)
				{
					case 1:
					case 2:
						isSpecial = user.Plm.ProductionTree.SpecialRetouch;
						break;
					case 3:
						isSpecial = user.Plm.ProductionTree.UnknownRetouch;
						break;
				}
			}
			return isSpecial;
		}

		private static void RaiseReportProgress(ProgressArgType type, int id, string message)
		{
			// Nothing is built when no progress handler is set. The id is passed as the
			// progress-percentage argument, with a null sender.
			if (_reportProgress != null)
			{
				// The current time is prefixed, so "Start" becomes "<time>:-Start".
				message = $"{DateTime.Now}:-" + message;
				_reportProgress(null, new System.ComponentModel.ProgressChangedEventArgs(id, new ProgressArg(type, message)));
			}
		}

		private static void ResetData()
		{
			profileGroupToolings = null;
			nextNegativeId = -1;
			nextTransformNumber = 1;
			nextBatchId = 1;
			_mefId = -1;
		}

		/// <summary>
		/// The value is returned before it is decremented, giving -1, -2, -3 after a reset.
		/// </summary>
		private static int NextNegativeIndex() => nextNegativeId--;
		/// <summary>
		/// This returns 1, 2, 3 after a reset. NextSecondaryIndex counts the same way on its own
		/// counter.
		/// </summary>
		private static int NextIndex()
		{
			return nextBatchId++;
		}
		private static int NextSecondaryIndex()
		{
			return nextTransformNumber++;
		}

		#endregion Methods

	}
}
