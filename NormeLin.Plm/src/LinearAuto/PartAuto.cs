/*
 * Wraps one nesting-detail row as a part for automatic linear nesting, and tracks how many pieces
 * are still to place against how many are used. Most break, macro, tooling and name values are
 * read straight from the row; the no-cut flag and the category per bar length are worked out once
 * and cached. Cut pieces are added, chosen shortest first, and removed, and each change moves
 * QtyUse. AddPartAuto groups further rows under this part, adding their open quantity to its own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cn;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using PartBreakType = NormeLin.Plm.LinearNesting.PartBreakType;

namespace NormeLin.Plm.LinearAuto
{
	[DebuggerDisplay("{this.NestdetRow.GetDisplayName()}")]
	public class PartAuto : ICloneable
	{
		public WsAuto WsAutoSec {
			get {
				return this.wsAutoSec;
			}
			set {
				this.wsAutoSec = value;
			}
		}
		public Nestdet_Row NestdetRow {
			get {
				return this.nestdetRow;
			}
		}
		public int Quantity {
			get {
				return this.quantity;
			}
			set {
				this.quantity = value;
			}
		}
		public int QtyUse {
			get {
				return this.qtyUse;
			}
			set {
				this.qtyUse = value;
			}
		}
		public LinearNestingBreakTooling FrontBreak {
			get {
				return this.nestdetRow.FrontBreak;
			}
		}
		public LinearNestingBreakTooling BackBreak {
			get {
				return this.nestdetRow.BackBreak;
			}
		}
		public int RemainingQty {
			get {
				return this.quantity - this.qtyUse;
			}
		}
		/// <summary>
		/// Worked out on first read and then cached in noCut, so later changes to the row's breaks
		/// are not seen; true only when neither break is of Description type and all four flange
		/// and web angles are below 0.1 in absolute value.
		/// </summary>
		public bool NoCut {
			get {
				Nullable<bool> nullable = this.noCut;
				bool has = nullable.HasValue;
				if (!has) {
					bool result;
					if (this.nestdetRow.BackBreak.Type != PartBreakType.Description && this.nestdetRow.FrontBreak.Type != PartBreakType.Description && Math.Abs(this.nestdetRow.BackBreak.FlangeAngle) < 0.1 && Math.Abs(this.nestdetRow.BackBreak.WebAngle) < 0.1 && Math.Abs(this.nestdetRow.FrontBreak.FlangeAngle) < 0.1) {
						result = (Math.Abs(this.nestdetRow.FrontBreak.WebAngle) < 0.1);
					} else {
						result = false;
					}
					nullable = (this.noCut = new bool?(result));
				}
				return nullable.Value;
			}
		}
		public int NbMacroOxycoupage {
			get {
				return this.nestdetRow.NbMacroOxycoupage;
			}
		}
		public int NbMacroPlasma {
			get {
				return this.nestdetRow.NbMacroPlasma;
			}
		}
		public int NbMacroIndetermine {
			get {
				return this.nestdetRow.NbMacroIndetermine;
			}
		}
		public string COM_NAM {
			get {
				return this.nestdetRow.COM_NAM.ToString();
			}
		}
		public string PCE_NAM {
			get {
				return this.nestdetRow.PCE_NAM.ToString();
			}
		}
		public double PCE_LEN {
			get {
				return this.nestdetRow.PCE_LEN.ToDouble(0.0);
			}
		}
		public NotchToolList BradavanNotchTool(int wsId)
		{
			return this.nestdetRow.BradavanNotchTool(wsId);
		}
		public HoleToolList BradavanWebDiameters(int wsId)
		{
			return this.nestdetRow.BradavanWebDiameters(wsId);
		}
		public HoleToolList BradavanBackWebDiameters(int wsId)
		{
			return this.nestdetRow.BradavanBackWebDiameters(wsId);
		}
		public HoleToolList BradavanTopFlangeDiameters(int wsId)
		{
			return this.nestdetRow.BradavanTopFlangeDiameters(wsId);
		}
		public HoleToolList BradavanBottomFlangeDiameters(int wsId)
		{
			return this.nestdetRow.BradavanBottomFlangeDiameters(wsId);
		}
		/// <summary>
		/// Merges the web, bottom flange, top flange and back web hole lists, each copied with
		/// PartPlane.Web passed as the plane, into one new list built with CustomUnionWith.
		/// </summary>
		public HoleToolList GetToolList(int wsId)
		{
			HoleToolList holeToolList = new HoleToolList();
			holeToolList.CustomUnionWith(this.BradavanWebDiameters(wsId).Copy(new PartPlane?(PartPlane.Web), null, null));
			holeToolList.CustomUnionWith(this.BradavanBottomFlangeDiameters(wsId).Copy(new PartPlane?(PartPlane.Web), null, null));
			holeToolList.CustomUnionWith(this.BradavanTopFlangeDiameters(wsId).Copy(new PartPlane?(PartPlane.Web), null, null));
			holeToolList.CustomUnionWith(this.BradavanBackWebDiameters(wsId).Copy(new PartPlane?(PartPlane.Web), null, null));
			return holeToolList;
		}
		public bool IsValid {
			get {
				return this.nestdetRow.IsValid;
			}
		}
		public int PartFinished {
			get {
				return this.partFinished;
			}
			set {
				this.partFinished = value;
			}
		}
		public bool ProfileOrigAppro {
			get {
				return this.profileOrigAppro;
			}
			set {
				this.profileOrigAppro = value;
			}
		}
		/// <summary>
		/// The back flange angle must exceed 0.01, while any nonzero front flange, back web or
		/// front web angle is enough.
		/// </summary>
		public bool HaveCutAngle {
			get {
				LinearNestingBreakTooling inf = this.BackBreak;
				return Math.Abs(inf.FlangeAngle) > 0.01 || Math.Abs((inf = this.FrontBreak).FlangeAngle) > 0.0 || Math.Abs((inf = this.BackBreak).WebAngle) > 0.0 || Math.Abs((inf = this.FrontBreak).WebAngle) > 0.0;
			}
		}
		public List<PartAuto> BradavanPartAuto {
			get {
				return this.bradavanPartAuto;
			}
		}
		public bool SymXYAngleForced {
			get {
				return this.symXYAngleForced;
			}
			set {
				this.symXYAngleForced = value;
			}
		}
		/// <summary>
		/// An explicit value above 0 wins; otherwise the row's NED_PRIORITY is used, with -1 as its
		/// default.
		/// </summary>
		public int Priority {
			get {
				if (this.priority > 0) {
					return this.priority;
				}
				return this.nestdetRow.NED_PRIORITY.ToInt32(-1);
			}
			set {
				this.priority = value;
			}
		}
		/// <summary>
		/// The starting quantity is the row's open count, NED_QTY minus QTY_USE, each read with 0
		/// as its default; for example, 10 ordered with 3 used gives 7.
		/// </summary>
		public PartAuto(Nestdet_Row nestdetRow)
		{
			this.isT = nestdetRow.IsT();
			this.nestdetRow = nestdetRow;
			this.quantity = this.nestdetRow.NED_QTY.ToInt32(0) - this.nestdetRow.QTY_USE.ToInt32(0);
			this.nestdetRow.SetInfosCamMacro();
		}
		public bool IsT()
		{
			return this.isT;
		}
		public ITrusquinsDiameterPart GetTrusquinsDiameterPart(int wsId)
		{
			return new TrusquinsDiameterPart(this.BradavanNotchTool(wsId), this.BradavanWebDiameters(wsId), this.BradavanBackWebDiameters(wsId), this.BradavanTopFlangeDiameters(wsId), this.BradavanBottomFlangeDiameters(wsId));
		}
		/// <summary>
		/// The first cut piece leaves QtyUse as it is, and each later one raises it by one; the
		/// item's nesting item is also kept in linearNestingItems.
		/// </summary>
		public void AddAvailableCutPart(CutLinearNestingItemAuto item)
		{
			if (this.availableCutParts.Count > 0) {
				this.QtyUse++;
			}
			this.availableCutParts.Add(item);
			this.linearNestingItems.Add(item.LinearNestingItemAuto);
		}
		public bool HaveCutPart {
			get {
				return this.availableCutParts.Count > 0;
			}
		}
		/// <summary>
		/// Pieces still waiting as cut pieces are taken off RemainingQty, so 7 remaining with 2 cut
		/// pieces gives 5.
		/// </summary>
		public int WholeRemainingQty()
		{
			return this.RemainingQty - this.availableCutParts.Count;
		}
		/// <summary>
		/// Returns the cut piece with the smallest Length, keeping the first one on ties, or null
		/// when there are none.
		/// </summary>
		public CutLinearNestingItemAuto GetAvailableCutPart()
		{
			CutLinearNestingItemAuto cutLinearNestingItemAuto = null;
			foreach (CutLinearNestingItemAuto item in this.availableCutParts) {
				if (cutLinearNestingItemAuto == null || cutLinearNestingItemAuto.Length > item.Length) {
					cutLinearNestingItemAuto = item;
				}
			}
			return cutLinearNestingItemAuto;
		}
		/// <summary>
		/// Items not in the list are ignored. QtyUse drops by one only if decreaseQuantity is set
		/// and some cut pieces still remain after the removal, the mirror of how
		/// AddAvailableCutPart counts.
		/// </summary>
		public void RemoveAvailableCutPart(CutLinearNestingItemAuto item, bool decreaseQuantity = true)
		{
			if (this.availableCutParts.Contains(item)) {
				this.availableCutParts.Remove(item);
				if (decreaseQuantity) {
					int qtyUse = this.QtyUse;
					if (this.availableCutParts.Count > 0) {
						this.QtyUse = qtyUse - 1;
					}
				}
			}
		}
		/// <summary>
		/// On the first call a clone of this part is put first in the list, so the group holds the
		/// original too. The clone is taken before the quantity grows and shares the same list
		/// reference.
		/// </summary>
		public void AddPartAuto(PartAuto partAuto)
		{
			if (this.bradavanPartAuto == null) {
				this.bradavanPartAuto = new List<PartAuto>();
				PartAuto partAuto2 = (PartAuto)this.Clone();
				this.bradavanPartAuto.Add(partAuto2);
			}
			this.bradavanPartAuto.Add(partAuto);
			this.quantity += partAuto.NestdetRow.NED_QTY.ToInt32(0) - partAuto.NestdetRow.QTY_USE.ToInt32(0);
		}
		/// <summary>
		/// Cached per bar length. A bar that holds the part fewer than twice gives 9; otherwise the
		/// leftover fraction of pieces per bar picks 1 (below 0.2), 2 (below 0.5) or 3. For
		/// example, 12000 / 5000 = 2.4 gives a fraction of 0.4 and so 2, while 12000 / 7000 ≈ 1.71
		/// gives 9. A length of 0 makes the ratio infinite and the fraction NaN, which fails both
		/// tests and gives 3.
		/// </summary>
		public int GetCategory(double lengthBar)
		{
			int result = -1;
			if (!this.categories.TryGetValue(lengthBar, out result)) {
				double num = lengthBar / this.nestdetRow.PCE_LEN.ToDouble(0.0);
				if (num < 2.0) {
					result = 9;
				} else {
					double num2 = num - Math.Truncate(num);
					if (num2 < 0.2) {
						result = 1;
					} else if (num2 < 0.5) {
						result = 2;
					} else {
						result = 3;
					}
				}
				this.categories.Add(lengthBar, result);
			}
			return result;
		}
		/// <summary>
		/// Shallow copy: the categories cache, the cut-piece lists, bradavanPartAuto and the row are
		/// shared with the original.
		/// </summary>
		public object Clone()
		{
			PartAuto partAuto = (PartAuto)base.MemberwiseClone();
			partAuto.WsAutoSec = this.WsAutoSec;
			return partAuto;
		}
		private bool isT;
		private Nestdet_Row nestdetRow;
		private int qtyUse;
		private int partFinished;
		private int quantity;
		private bool profileOrigAppro = true;
		/// <summary>
		/// Maps each bar length to the category GetCategory found for it.
		/// </summary>
		private Dictionary<double, int> categories = new Dictionary<double, int>();
		private List<PartAuto> bradavanPartAuto;
		private bool symXYAngleForced;
		private int priority = -1;
		private List<LinearNestingItemAuto> linearNestingItems = new List<LinearNestingItemAuto>();
		/// <summary>
		/// Cut pieces offered for this part; the count feeds QtyUse, HaveCutPart and
		/// WholeRemainingQty.
		/// </summary>
		private List<CutLinearNestingItemAuto> availableCutParts = new List<CutLinearNestingItemAuto>();
		private WsAuto wsAutoSec;
		private bool? noCut;
	}
}
