/*
 * Builds production entities from the nesting tables held in processProductionData: parts from
 * nest detail rows, bars from nest bar rows, packets and bundles from bundle rows, stock entities
 * from storage rows, and bundle items from bundle nest items. Bar entities must exist before the
 * bundle and stock steps, because those steps look bars up by BAR_ID and sum their unit counts and
 * weights. For each bar with a nest id, BradavanWsId is refilled with workstation ids taken from
 * its valid ways. The remaining types hold way quantities with two sort orders, and event or
 * calculation arguments that the manager passes out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Production
{
	public partial class ProcessProductionManager
	{
		/// <summary>
		/// Pairs a production entity with a quantity and adds no logic of its own.
		/// </summary>
		public class CoupleProductionEntityQty
		{
			public Production.ProductionEntity PE { get; set; }
			public int PeQty { get; set; }

			public CoupleProductionEntityQty(Production.ProductionEntity pe, int qty)
			{
				this.PE = pe;
				this.PeQty = qty;
			}
		}

		/// <summary>
		/// Plain holder for a workstation id and a tooling id, visible only inside the assembly.
		/// </summary>
		internal class ToolingRemovedWs
		{
			public int WsId { get; set; }
			public int TolId { get; set; }

			public ToolingRemovedWs(int wsId, int tolId)
			{
				this.WsId = wsId;
				this.TolId = tolId;
			}
		}

		/// <summary>
		/// The order of the regions matters: the packet, bundle and stock steps call
		/// GetProductionEntityRow for bar entities, which the Nestbar loop creates first.
		/// </summary>
		private void CreateProductionEntityForPlateOrProfile()
		{
			#region Nestdet
			// Nest detail rows are optional here, so a null table simply produces no part
			// entities.
			if (this.processProductionData.NestdetTable != null)
			{
				foreach (NormeLin.Plm.Nestdet.Nestdet_Row nestdetRow in this.processProductionData.NestdetTable)
				{
					this.processProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Part, nestdetRow, processProductionData);
				}
			}
			#endregion Nestdet

			// Holds the bar entity last looked up in the packet branch and is overwritten on each
			// linked bar row.
			ProductionEntity parProductionEntity = null;

			#region Nestbar

			foreach (NormeLin.Plm.NestBar.NestBar_Row nestbarRow in this.processProductionData.NestbarTable)
			{
				ProductionEntity productionEntity = this.processProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Bar, nestbarRow, processProductionData);
				// The list is cleared first so that running this again rebuilds it instead of
				// appending to an old list.
				nestbarRow.BradavanWsId.Clear();

				// Bars without a nest id keep an empty workstation list.
				if (nestbarRow.NST_ID != DBNull.Value)
				{
					// Stays at 1 when the bar has no WS_ID or no valid way row is found for that
					// workstation.
					int realWayCur = 1;

					if (!ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(nestbarRow.WS_ID))
					{
						// Valid way rows for the bar's workstation are sorted by way ascending, so
						// the lowest way wins; rows with ways 2 and 4 give realWayCur 2.
						DataRow[] dr = productionEntity.WayValidTable.SelectDataRows(NormeLin.Plm.Grp_Ws_Way.WayValid_Table.WS_ID_FIELD + "=" + (nestbarRow.WS_ID == null ? null : nestbarRow.WS_ID.ToString()), NormeLin.Plm.Grp_Ws_Way.WayValid_Table.WAY_FIELD);
						if (dr.Length == 0)
						{
							// The fallback lookup runs only when NewProdMod is off; otherwise an
							// empty result keeps the default of 1.
							if (!ValvoNia.Base.Param.NewProdMod)
							{
								dr = productionEntity.SelectWayValidRowsForWs(nestbarRow.WS_ID.ToString(), false);
							}
						}
						if (dr.Length > 0)
						{
							// A null or unconvertible way converts to 0, which skips building the
							// workstation list below.
							realWayCur = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((dr[0])[NormeLin.Plm.Grp_Ws_Way.WayValid_Table.WAY_FIELD], 0);
						}
					}

					if (realWayCur > 0)
					{

						// The filter reads "realWayCur<=WAY", so only ways at or above realWayCur
						// are kept, highest first.
						NormeLin.Plm.Grp_Ws_Way.WayValid_Row[] drs = productionEntity.WayValidTable.Select(string.Format("{0}<=" + NormeLin.Plm.Grp_Ws_Way.WayValid_Table.WAY_FIELD, realWayCur), NormeLin.Plm.Grp_Ws_Way.WayValid_Table.WAY_FIELD + " Desc");

						// Walks from the highest way down and stops after the bar's own
						// workstation. With ways 5, 3 and 2 on workstations 10, 11 and 12 and the
						// bar on 11, the list becomes [10, 11]. If the bar's workstation never
						// appears, every selected workstation is added.
						for (int i = 0; i < drs.Length; i++)
						{
							var row = drs[i];
							// The IndexOf check keeps each workstation id in the list only once.
							if (nestbarRow.BradavanWsId.IndexOf(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.WS_ID, 0)) < 0)
							{
								nestbarRow.BradavanWsId.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.WS_ID, 0));
							}

							if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.WS_ID, 0) == ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestbarRow.WS_ID, 0))
							{
								break;
							}
						}
					}
				}
			}
			#endregion Nestbar

			#region Bundle
			// The creator runs only when bundle rows already exist, and Generate, Validate and
			// Dispose are called in that order.
			if (this.processProductionData.BundleTable.Count > 0)
			{
				NormeLin.Plm.LinearNesting.BundleCreator bundleCreator = new Plm.LinearNesting.BundleCreator(processProductionData.OptimizeCuttingViewTable, NormeLin.Plm.Ws.Ws_Factory.GetShotBlastingBeforeCutting(), NormeLin.Plm.Ws.Ws_Factory.GetStorageForWsCut(),
					NormeLin.Base.Painting.Painting_Factory.GetAll().GetLotUnit(), this.processProductionData.BundleTable, (NormeLin.Base.Storage.Storage_Factory.GetForCompany(ValvoNia.Base.CurrentCompany.ID).Count > 0), true, true);
				bundleCreator.Generate();
				bundleCreator.Validate();
				bundleCreator.Dispose();
			}


			foreach (NormeLin.Plm.Bundle.Bundle_Row bundleRow in this.processProductionData.BundleTable)
			{
				#region PartAssembled
				// BDL_TYP 0 or 1 gives a Packet entity and the check further down gives a Bundle
				// entity for 1 or more, so type 1 gets both; a null type converts to 0 and gets
				// only a packet.
				if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(bundleRow.BDL_TYP, 0) < 2)
				{
					ProductionEntity productionEntity = this.processProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Packet, bundleRow, processProductionData);
					// Finds the nest bar rows that belong to this bundle through BDL_ID.
					DataRow[] drs = this.processProductionData.NestbarTable.SelectDataRows(string.Format(NormeLin.Plm.NestBar.NestBar_Table.BDL_ID_FIELD + "={0}", bundleRow.BDL_ID));
					if (drs != null)
					{
						foreach (DataRow dataRow in drs)
						{
							NormeLin.Plm.NestBar.NestBar_Row nestBarRow = dataRow.ToSpRow<NormeLin.Plm.NestBar.NestBar_Row>();
							// Reads the result's ProductionEntity without a check, so the bar
							// entity for BAR_ID must already have been created by the Nestbar
							// loop.
							parProductionEntity = this.processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestBarRow.BAR_ID, 0)).ProductionEntity;
							// Unit counts and weights are summed per bar here, weighted by
							// BAR_QTY. For example, a 2-unit part with quantity 3 adds 6.
							productionEntity.PDE_NB_PART_UNI = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(productionEntity.PDE_NB_PART_UNI, 0.0) + ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(parProductionEntity.PDE_NB_PART_UNI, 0.0) * ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestBarRow.BAR_QTY, 0);
							productionEntity.PDE_PDS = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(productionEntity.PDE_PDS, 0.0) + ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(parProductionEntity.PDE_PDS, 0.0) * ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestBarRow.BAR_QTY, 0);
						}
					}
				}
				#endregion PartAssembled

				#region Plate
				if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(bundleRow.BDL_TYP, 0) >= 1)
				{
					// Same per-bar summation as the packet branch, but the totals go into the
					// Bundle entity.
					ProductionEntity productionEntity = this.processProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Bundle, bundleRow, processProductionData);
					DataRow[] drs = this.processProductionData.NestbarTable.SelectDataRows(string.Format(NormeLin.Plm.NestBar.NestBar_Table.BDL_ID_FIELD + "={0}", bundleRow.BDL_ID));
					if (drs != null)
					{
						foreach (DataRow dataRow in drs)
						{
							NormeLin.Plm.NestBar.NestBar_Row nestBarRow = dataRow.ToSpRow<NormeLin.Plm.NestBar.NestBar_Row>();
							ProductionEntity parProductionEntity2 = this.processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestBarRow.BAR_ID, 0)).ProductionEntity;
							productionEntity.PDE_NB_PART_UNI = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(productionEntity.PDE_NB_PART_UNI, 0.0) + ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(parProductionEntity2.PDE_NB_PART_UNI, 0.0) * ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestBarRow.BAR_QTY, 0);
							productionEntity.PDE_PDS = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(productionEntity.PDE_PDS, 0.0) + ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(parProductionEntity2.PDE_PDS, 0.0) * ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestBarRow.BAR_QTY, 0);
						}
					}
				}
				#endregion Plate
			}
			#endregion Bundle

			#region NestDorrevik

			if (this.processProductionData.NestbarTable.Count > 0)
			{
				// Stock entities are built only when storage is managed and at least one nest bar
				// exists.
				if (this.ProcessProductionData.GestStorage)
				{
					// The field name itself is used as the filter expression for storage rows.
					DataRow[] drs = processProductionData.NestDorrevikTable.SelectDataRows(NormeLin.Plm.Neststk.Neststk_Table.IS_FIELD);
					if (drs != null)
					{
						foreach (DataRow dataRow in drs)
						{
							NormeLin.Plm.Neststk.Neststk_Row neststkRow = dataRow.ToSpRow<NormeLin.Plm.Neststk.Neststk_Row>();
							DataRow[] drNestBar = processProductionData.NestbarTable.SelectDataRows(string.Format(NormeLin.Plm.NestBar.NestBar_Table.NST_ID_FIELD + " = {0}", neststkRow.NST_ID));
							if (drNestBar != null)
							{
								// A stock entity is created only when its NST_ID has at least one
								// nest bar row.
								if (drNestBar.Length > 0)
								{
									ProductionEntity productionEntity = this.processProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Stock, neststkRow, processProductionData);

									// Both totals are reset so they hold only the sums taken from
									// the linked bars.
									productionEntity.PDE_QTY = 0;
									productionEntity.PDE_NB_PART_UNI = 0;

									foreach (DataRow dr in drNestBar)
									{
										// Quantity adds BAR_QTY and unit count adds BAR_QTY times
										// the bar's unit count; bars with quantities 2 and 3 and
										// unit counts 4 and 1 give PDE_QTY 5 and PDE_NB_PART_UNI
										// 11.
										productionEntity.PDE_QTY = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(productionEntity.PDE_QTY, 0) + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr[NormeLin.Plm.NestBar.NestBar_Table.BAR_QTY_FIELD], 0);

										Production_Entity_Row productionEntityNestBar = this.processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr[NormeLin.Plm.NestBar.NestBar_Table.BAR_ID_FIELD], 0));
										productionEntity.PDE_NB_PART_UNI = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(productionEntity.PDE_NB_PART_UNI, 0) + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dr[NormeLin.Plm.NestBar.NestBar_Table.BAR_QTY_FIELD], 0) * ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(productionEntityNestBar.PDE_NB_PART_UNI, 0);
									}

								}
							}

						}
					}
				}
			}
			#endregion NestDorrevik

			#region BundleNestItem
			if (this.processProductionData.BundleNestitemTable.Count > 0)
			{
				// Sorting by NES_ID and then BNE_NUM puts equal pairs next to each other, so the
				// change check below makes one BundleItem per distinct pair; (7,1), (7,1), (7,2)
				// gives two entities.
				NormeLin.Plm.Bundle_Nestitem.Bundle_Nestitem_Row[] drBundleNestItems = this.processProductionData.BundleNestitemTable.Select(string.Empty, NormeLin.Plm.Bundle_Nestitem.Bundle_Nestitem_Table.NES_ID_FIELD + ", " + NormeLin.Plm.Bundle_Nestitem.Bundle_Nestitem_Table.BNE_NUM_FIELD);

				// Both markers start at -1 so the first row always counts as a new pair, unless
				// its ids convert to -1.
				int currentNestId = -1;
				int currentBundleNestId = -1;
				int countPeProducedAndInherited = 0;

				foreach (NormeLin.Plm.Bundle_Nestitem.Bundle_Nestitem_Row drBundleNestItem in drBundleNestItems)
				{
					if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(drBundleNestItem.NES_ID, 0) != currentNestId || ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(drBundleNestItem.BNE_NUM, 0) != currentBundleNestId)
					{
						currentNestId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(drBundleNestItem.NES_ID, 0);
						currentBundleNestId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(drBundleNestItem.BNE_NUM, 0);
						this.processProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.BundleItem, drBundleNestItem, processProductionData);
					}
				}
			}
			#endregion BundleNestItem
		}

		/// <summary>
		/// The event is raised only when there are subscribers and the list of row ids is not
		/// empty.
		/// </summary>
		private void OnProductionEntityBarQtyChanged(List<int> bradavanNestBarRowID)
		{
			if (this.ProductionEntityBarQtyChanged != null)
			{
				if (bradavanNestBarRowID.Count > 0)
				{
					this.ProductionEntityBarQtyChanged(this, new ProductionEntityBarQtyChangedEventArgs(bradavanNestBarRowID));
				}
			}
		}

		/// <summary>
		/// Passes the nest bar update on with the manager as sender in place of the original sender
		/// o.
		/// </summary>
		private void OnNestbarUpdated(object o, NestbarUpdateEventArgs e)
		{
			if (this.NestbarUpdated != null)
			{
				this.NestbarUpdated(this, e);
			}
		}
	}


	public partial class WayQuantity
	{
		#region Properties
		/// <summary>
		/// WayQuantity holds a quantity per way; QtyUse records how much of Quantity is already
		/// used.
		/// </summary>
		private int m_Id;
		public int Id
		{
			get
			{
				return this.m_Id;
			}
			set
			{
				this.m_Id = value;
			}
		}

		private int m_Way;
		public int Way
		{
			get
			{
				return this.m_Way;
			}
			set
			{
				this.m_Way = value;
			}
		}

		private int m_Quantity;
		public int Quantity
		{
			get
			{
				return this.m_Quantity;
			}
			set
			{
				this.m_Quantity = value;
			}
		}

		private List<int> m_BradavanInt = new List<int>();
		public List<int> BradavanInt
		{
			get
			{
				return this.m_BradavanInt;
			}
			set
			{
				this.m_BradavanInt = value;
			}
		}

		/// <summary>
		/// Defaults to -1 until a cut workstation id is assigned.
		/// </summary>
		private int m_WsCutId = -1;
		public int WsCutId
		{
			get
			{
				return this.m_WsCutId;
			}
			set
			{
				this.m_WsCutId = value;
			}
		}

		/// <summary>
		/// Defaults to -1 until an index is assigned.
		/// </summary>
		private int m_Index = -1;
		public int Index
		{
			get
			{
				return this.m_Index;
			}
			set
			{
				this.m_Index = value;
			}
		}

		private object m_PcsIdSrc;

		public object PcsIdSrc
		{
			get
			{
				return m_PcsIdSrc;
			}
			set
			{
				m_PcsIdSrc = value;
			}
		}

		private int m_QtyUse;

		public int QtyUse
		{
			get
			{
				return m_QtyUse;
			}
			set
			{
				m_QtyUse = value;
			}
		}




		#endregion

		/// <summary>
		/// Not clamped, so it becomes negative when QtyUse is larger than Quantity; quantity 10
		/// with 4 used gives 6.
		/// </summary>
		public int RemainingQty
		{
			get
			{
				return this.m_Quantity - this.m_QtyUse;
			}
		}

		public WayQuantity() { }

		public WayQuantity(int id, int qty)
		{
			this.m_Id = id;
			this.m_Quantity = qty;
		}

		#region Clone

		/// <summary>
		/// MemberwiseClone would share BradavanInt between the two objects, so the list is copied.
		/// PcsIdSrc is still shared by reference.
		/// </summary>
		public object Clone()
		{
			WayQuantity clone = (WayQuantity)this.MemberwiseClone();
			clone.BradavanInt = new List<int>(this.m_BradavanInt);
			return clone;
		}

		#endregion Clone
	}

	public class WayQuantityByWayDesc : IComparer<WayQuantity>
	{
		#region IComparer<WayQuantity> Members

		/// <summary>
		/// Orders by Way descending; equal ways compare as 0, so List.Sort may leave them in any
		/// order.
		/// </summary>
		public int Compare(WayQuantity x, WayQuantity y)
		{
			if (x.Way > y.Way)
			{
				return -1;
			}
			else if (x.Way < y.Way)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}

		#endregion IComparer<WayQuantity> Members
	}

	/// <summary>
	/// Orders by Way ascending, but when pcsId is set, items whose PcsIdSrc equals pcsId come
	/// before all the others.
	/// </summary>
	public class WayQuantityByWay : IComparer<WayQuantity>
	{
		public int PcsId
		{
			get
			{
				return this.pcsId;
			}
			set
			{
				this.pcsId = value;
			}
		}

		/// <summary>
		/// Public field that backs PcsId; the default -1 turns off the pcsId preference.
		/// </summary>
		public int pcsId = -1;

		#region IComparer<WayQuantity> Members

		public int Compare(WayQuantity x, WayQuantity y)
		{
			// With pcsId 4, an item whose source is 4 on way 9 sorts before an item whose source
			// is 2 on way 1. A null PcsIdSrc converts to 0.
			if (this.pcsId > -1)
			{
				if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(x.PcsIdSrc, 0) == this.pcsId && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(y.PcsIdSrc, 0) != this.pcsId)
				{
					return -1;
				}
			}

			// When both or neither item matches pcsId, the order falls through to the way
			// comparison below.
			if (this.pcsId > -1 && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(y.PcsIdSrc, 0) == this.pcsId && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(x.PcsIdSrc, 0) != this.pcsId)
			{
				return 1;
			}
			if (x.Way > y.Way)
			{
				return 1;
			}
			else if (x.Way < y.Way)
			{
				return -1;
			}
			else
			{
				return 0;
			}
		}

		#endregion IComparer<WayQuantity> Members
	}

	/// <summary>
	/// Keeps the caller's list itself rather than a copy, so later changes to that list show
	/// through BradavanNestBarRowID.
	/// </summary>
	public class ProductionEntityBarQtyChangedEventArgs
	{
		private List<int> m_BradavanNestBarRowID;
		public List<int> BradavanNestBarRowID
		{
			get
			{
				return this.m_BradavanNestBarRowID;
			}
		}

		public ProductionEntityBarQtyChangedEventArgs(List<int> bradavanNestBarID)
		{
			this.m_BradavanNestBarRowID = bradavanNestBarID;
		}
	}

	/// <summary>
	/// Carries the production entity named in a delete notification.
	/// </summary>
	public class ProductionEntityDeleteEventArgs
	{
		private ProductionEntity m_ProductionEntity;
		public ProductionEntity ProductionEntity
		{
			get
			{
				return this.m_ProductionEntity;
			}
		}

		public ProductionEntityDeleteEventArgs(ProductionEntity productionEntity)
		{
			this.m_ProductionEntity = productionEntity;
		}
	}



	/// <summary>
	/// Groups the inputs for one processing time calculation: the entity, its processing row, a
	/// quantity and the gap settings.
	/// </summary>
	public class ProcessingTimeCalculationArgs
	{
		private ProductionEntity m_ProductionEntity;
		public ProductionEntity ProductionEntity
		{
			get
			{
				return this.m_ProductionEntity;
			}
			set
			{
				this.m_ProductionEntity = value;
			}
		}

		private NormeLin.Plm.Production.Processing_Row m_ProcessingRow;
		public NormeLin.Plm.Production.Processing_Row ProcessingRow
		{
			get
			{
				return this.m_ProcessingRow;
			}
			set
			{
				this.m_ProcessingRow = value;
			}
		}

		private int m_Quantity;
		public int Quantity
		{
			get
			{
				return this.m_Quantity;
			}
			set
			{
				this.m_Quantity = value;
			}
		}

		private bool m_ComputeTimeGap;
		public bool ComputeTimeGap
		{
			get
			{
				return this.m_ComputeTimeGap;
			}
			set
			{
				this.m_ComputeTimeGap = value;
			}
		}

		private double? m_WorkstationGap;
		public double? WorkstationGap
		{
			get
			{
				return this.m_WorkstationGap;
			}
			set
			{
				this.m_WorkstationGap = value;
			}
		}
	}
}
