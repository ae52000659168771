/*
 * Builds and describes one bar of a linear nesting layout: the pieces it holds, its stock source,
 * its CNC options and its chain of parent bars. Most CNC properties read through
 * WsAutoInternalList and fall back to 0.0 or false when it is null. Other properties aggregate
 * over the item list or pick a value from the stock source type. The simplest constructor creates
 * the cache manager and the item list, and every other constructor chains into it before setting a
 * parent, workstations or copied items. SetItemDeltas then walks the items in order and passes
 * each one, with its neighbours, to LinearNestingBreakTooling.SetDelta.
 */
namespace NormeLin.Plm.LinearAuto {
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin.Plm.LinearNesting;
    using NormeLin.Plm.Nestdet;
    using NormeLin.Plm.OptimizeCuttingView;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    
    public partial class LinearNestingBarAuto : ILinearNestingBar, ILinearNestingProfile, INotifyPropertyChanged, IDisposable, ICacheObject {
        private readonly Guid guid = Guid.NewGuid();

        private int sequence = 1;

        private NotchToolList notchTools = new NotchToolList();

        /// <summary>
        /// The four hole tool lists and the notch list each start empty for every new bar.
        /// </summary>
        private HoleToolList holeTools1 = new HoleToolList();

        private HoleToolList holeTools2 = new HoleToolList();

        private HoleToolList holeTools3 = new HoleToolList();

        private HoleToolList holeTools4 = new HoleToolList();

        /// <summary>
        /// The three check flags start enabled until something changes them.
        /// </summary>
        private bool checkNotch = true;

        private bool checkHole = true;

        private bool checkTooling = true;

        private List<SetupWorkstation> setupPossible = new List<SetupWorkstation>();

        /// <summary>
        /// Caps the quantity at 9999 until MaxQty is assigned.
        /// </summary>
        private int maxQty = 9999;

        /// <summary>
        /// Reused by the Arbo getter, which clears and refills it on every read, so a list obtained
        /// earlier changes under its holder on the next read.
        /// </summary>
        private LinearNestingBarAutoCollection arbo = new LinearNestingBarAutoCollection();

        /// <summary>
        /// Holds -1 until NbDistinctPartRemaining is assigned; category below follows the same
        /// pattern.
        /// </summary>
        private int nbDistinctPartRemaining = -1;

        private int category = -1;
        
        /// <summary>
        /// Lock-free subscribe: it combines the handler into the delegate it read and stores the
        /// result only if the field still holds that same delegate. Otherwise it retries with the
        /// value another thread stored, so concurrent subscriptions are not lost.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged {
            add {
                PropertyChangedEventHandler current = this._propertyChanged;
                PropertyChangedEventHandler original;
                do {
                    original = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler) Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref this._propertyChanged, combined, original);
                } while (!ReferenceEquals(current, original));
            }
            // Same retry loop for unsubscribing; removing a handler that was never added leaves
            // the delegate unchanged and the loop ends on its first pass.
            remove {
                PropertyChangedEventHandler current = this._propertyChanged;
                PropertyChangedEventHandler original;
                do {
                    original = current;
                    PropertyChangedEventHandler remaining = (PropertyChangedEventHandler) Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref this._propertyChanged, remaining, original);
                } while (!ReferenceEquals(current, original));
            }
        }

        /// <summary>
        /// Each CNC_* property below forwards to WsAutoInternalList; numeric ones give 0.0 and
        /// boolean ones give false when it is null.
        /// </summary>
        public double CNC_NOTCH_GEN1353 {
            get {
                if (this.WsAutoInternalList != null) {
                    return this.WsAutoInternalList.CNC_NOTCH_GEN1353;
                }
                return 0.0;
            }
        }

        public bool CNC_NOTCH_ANGLE_CUTTING {
            get {
                return this.WsAutoInternalList != null && this.WsAutoInternalList.CNC_NOTCH_ANGLE_CUTTING;
            }
        }

        public bool CNC_NOTCH_504PS {
            get {
                return this.WsAutoInternalList != null && this.WsAutoInternalList.CNC_NOTCH_504PS;
            }
        }

        public bool CNC_NOTCH_TIPOD {
            get {
                return this.WsAutoInternalList != null && this.WsAutoInternalList.CNC_NOTCH_TIPOD;
            }
        }

        /// <summary>
        /// Stops at the first item on the lower flange; an empty item list gives false.
        /// </summary>
        public bool ItemOnAileInf {
            get {
                foreach (LinearNestingItemAuto item in this.Items) {
                    if (item.Flange == Flange.Lower) {
                        return true;
                    }
                }
                return false;
            }
        }

        public double CNC_DIST_MACRO_MILLING {
            get {
                if (this.WsAutoInternalList != null) {
                    return this.WsAutoInternalList.CNC_DIST_MACRO_MILLING;
                }
                return 0.0;
            }
        }

        public double CNC_LEN_GRP_MACRO_MILLING {
            get {
                if (this.WsAutoInternalList != null) {
                    return this.WsAutoInternalList.CNC_LEN_GRP_MACRO_MILLING;
                }
                return 0.0;
            }
        }

        public bool CNC_2_2_MACRO_NESTING {
            get {
                return this.WsAutoInternalList != null && this.WsAutoInternalList.CNC_2_2_MACRO_NESTING;
            }
        }

        public List<SetupWorkstation> SetupPossible {
            get {
                return this.setupPossible;
            }
        }

        public bool SetupKO {
            get {
                return this._flag1;
            }
        }

        /// <summary>
        /// Gives 0 when Riblon is at least Scrap, otherwise 1; e.g. Riblon 120 and Scrap 80 give 0.
        /// </summary>
        public int State {
            get {
                if (this.Riblon >= this.Scrap) {
                    return 0;
                }
                return 1;
            }
        }

        public int Category {
            get {
                return this.category;
            }
            set {
                this.category = value;
            }
        }

        public double MaxLengthItem {
            get {
                double maxLength = 0.0;
                foreach (LinearNestingItemAuto item in this._items) {
                    if (ObjectExtensions.ToDouble(item.PartAuto.NestdetRow.PCE_LEN, 0.0) - maxLength > 0.01) {
                        maxLength = ObjectExtensions.ToDouble(item.PartAuto.NestdetRow.PCE_LEN, 0.0);
                    }
                }
                return maxLength;
            }
        }

        /// <summary>
        /// Counts pieces, not items: two items with quantities 3 and 2 give 5, and an empty list
        /// gives 0.
        /// </summary>
        public int NbPart {
            get {
                int count = 0;
                foreach (LinearNestingItemAuto item in this._items) {
                    count += item.Quantity;
                }
                return count;
            }
        }

        public int MaxQty {
            get {
                return this.maxQty;
            }
            set {
                this.maxQty = value;
            }
        }

        /// <summary>
        /// Lists this bar first, then each ancestor up to the root; bar C with parent B, whose
        /// parent is A, gives C, B, A.
        /// </summary>
        public LinearNestingBarAutoCollection Arbo {
            get {
                this.arbo.Clear();
                this.arbo.Add(this);
                for (LinearNestingBarAuto bar = this._parent; bar != null; bar = bar.Parent) {
                    this.arbo.Add(bar);
                }
                return this.arbo;
            }
        }

        public List<int> NbBarAvailablePacket {
            get {
                return this._indexList;
            }
            set {
                this._indexList = value;
            }
        }

        public bool IsOKPacket {
            get {
                return this._flag2;
            }
            set {
                this._flag2 = value;
            }
        }

        public ProfileAuto ProfileAuto {
            get {
                return this._profileAuto;
            }
        }

        /// <summary>
        /// The stock type follows the source: a commercial length is always Bar, and a stock row
        /// supplies its NST_TYP. A manual bar reads NST_TYP only when its view row is an
        /// OptimizeCutting; any other case stays None.
        /// </summary>
        public StockType StockType {
            get {
                StockType stockType = StockType.None;
                if (this._nestDorrevikAuto.Type == NestDorrevikAuto_Type.Longueur_Commerciale) {
                    stockType = StockType.Bar;
                } else if (this._nestDorrevikAuto.Type == NestDorrevikAuto_Type.NestDorrevikRow) {
                    stockType = ObjectExtensions.ToEnumType<StockType>(this._nestDorrevikAuto.NeststkRow.NST_TYP);
                } else if (this._nestDorrevikAuto.Type == NestDorrevikAuto_Type.Barre_Manuelle) {
                    OptimizeCutting row = this._nestDorrevikAuto.OptimizecuttingViewRow as OptimizeCutting;
                    if (row != null) {
                        stockType = ObjectExtensions.ToEnumType<StockType>(row.NestDorrevikRow.NST_TYP);
                    }
                }
                return stockType;
            }
        }

        /// <summary>
        /// GetPriority runs through the cache manager under a fixed key, so repeated reads can
        /// return the cached list rather than recompute it.
        /// </summary>
        public List<int> Priority {
            get {
                return this._cacheManager.Get<List<int>>(new Func<List<int>>(this.GetPriority), lm.iwe(638553));
            }
        }

        public bool DecreaseQty {
            get {
                return this._flag3;
            }
            set {
                this._flag3 = value;
            }
        }

        public int NbDistinctPartRemaining {
            get {
                return this.nbDistinctPartRemaining;
            }
            set {
                this.nbDistinctPartRemaining = value;
            }
        }

        public bool NeedIncreaseQty {
            get {
                return this._flag4;
            }
            set {
                this._flag4 = value;
            }
        }
        
        /// <summary>
        /// The item list is created with this bar as its owner, and its ListChanged event is wired
        /// to OnItemsListChanged so item edits reach the bar. Every other constructor chains here
        /// first.
        /// </summary>
        public LinearNestingBarAuto(ProfileAuto profileAuto, NestDorrevikAuto neststkauto) {
            this._cacheManager = new CacheManager(this);
            this._items = new LinearNestingList<LinearNestingItemAuto>(this);
            this._items.ListChanged += this.OnItemsListChanged;
            this._nestDorrevikAuto = neststkauto;
            this._profileAuto = profileAuto;
        }

        /// <summary>
        /// Sets the parent only after the base setup, so the item list and cache already exist.
        /// </summary>
        public LinearNestingBarAuto(ProfileAuto profileAuto, LinearNestingBarAuto parent, NestDorrevikAuto neststkauto) : this(profileAuto, neststkauto) {
            this.SetParent(parent);
        }

        /// <summary>
        /// Copies bar settings from row b into parameters a, throwing ArgumentNullException if
        /// either is null. The eight values in the block are copied only when BAR_FORC_PRM converts
        /// to 1. UManagement, which defaults to Normal, and MachineType are always copied.
        /// </summary>
        private static void TreatSecondaryWorkshop(LinearNestingParameters a, OptimizeCuttingView.OptimizeCutting b) {
            if (a == null) {
                throw new ArgumentNullException(lm.iwe(638514));
            }
            if (b == null) {
                throw new ArgumentNullException(lm.iwe(638492));
            }
            if (ObjectExtensions.ToInt32(b.BAR_FORC_PRM, 0) == 1) {
                a.Sl = ObjectExtensions.ToDouble(b.BAR_SL, 0.0);
                a.R90 = ObjectExtensions.ToInt32(b.BAR_R90, 0) == 1;
                a.Sp = ObjectExtensions.ToDouble(b.BAR_SP, 0.0);
                a.Asl = ObjectExtensions.ToInt32(b.BAR_ASL, 0) == 1;
                a.Srs = ObjectExtensions.ToDouble(b.BAR_SRS, 0.0);
                a.Sc = ObjectExtensions.ToDouble(b.BAR_SC, 0.0);
                // BAR_TEC is read as an integer and cast straight to the enum.
                a.Tec = (LinearNestingTec) ObjectExtensions.ToInt32(b.BAR_TEC, 0);
                a.DistMacroMilling = ObjectExtensions.ToDouble(b.CNC_DIST_MACRO_MILLING, 0.0);
            }
            a.UManagement = ObjectExtensions.ToEnumType<ValvoNia.Base.Enums.UManagement>(b.BAR_U_MGT, ValvoNia.Base.Enums.UManagement.Normal);
            a.MachineType = b.CncMachineType;
        }

		/// <summary>
		/// Only a manual bar starts with content: it takes the source bar's BAR_QTY and a copy of
		/// each source item owned by this bar. Every other source type leaves the bar empty.
		/// </summary>
		public LinearNestingBarAuto(ProfileAuto profileAuto, NestDorrevikAuto neststkauto, WsAuto wsAuto, WsAuto wsAutoSec) : this(profileAuto, neststkauto) {
            this.WsAuto = wsAuto;
            this.WsAutoSec = wsAutoSec;
            if (this._nestDorrevikAuto.Type == NestDorrevikAuto_Type.Barre_Manuelle) {
                this.BAR_QTY = this._nestDorrevikAuto.LinearNestingBar.BAR_QTY;
                // The enumerator is disposed in finally when it implements IDisposable, just as a
                // foreach would do.
                IEnumerator enumerator = this._nestDorrevikAuto.LinearNestingBar.Items.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        LinearNestingItemAuto current = (LinearNestingItemAuto) enumerator.Current;
                        this._items.Add(new LinearNestingItemAuto(this, current));
                        // The last index is the item just added, so SetTrusquinsDiametre runs once
                        // for each copied item with the primary workstation.
                        this.SetTrusquinsDiametre(this.Items[this.Items.Count - 1], wsAuto);
                    }
                } finally {
                    if (enumerator is IDisposable) {
                        (enumerator as IDisposable).Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Chains to the workstation constructor, so manual-bar items are copied before the parent
        /// is set.
        /// </summary>
        public LinearNestingBarAuto(ProfileAuto profileAuto, LinearNestingBarAuto parent, NestDorrevikAuto neststkauto, WsAuto wsAuto, WsAuto wsAutoSec) : this(profileAuto, neststkauto, wsAuto, wsAutoSec) {
            this.SetParent(parent);
        }

        /// <summary>
        /// Where the two differ, the item list's parameters win over the bar's field, so the list's
        /// Parameters end up used in every case.
        /// </summary>
        private void SetItemDeltas() {
            int num = 0;
            LinearNestingParameters parameters = this._linearNestingParameters;
            if (!ReferenceEquals(this._items.Parameters, parameters)) {
                parameters = this._items.Parameters;
            }
            // Always applies to the last item first, with only its previous item, if any, as a
            // neighbour, so a bar with a single part still gets its end adjustment. Throws if the
            // item list is empty, because the index becomes -1.
            LinearNestingBreakTooling.SetDelta(this, null, this._items[this._items.Count - 1], this._items.Count > 1 ? this._items[this._items.Count - 2] : null, parameters, this.WsAutoInternalList.CNC_SAWING_MACO, ObjectExtensions.ToInt32(this.WsAutoInternalList.CNC_NOTCH, 0), true);
            // SetDelta appears to take next, current and previous in that order. Each item gets
            // exactly one call: with 4 items the order is index 3, then 0, then 1 and 2 from the
            // loop. With 2 items the loop does not run, and with 1 item only the call above runs.
            if (this._items.Count > 1) {
                LinearNestingBreakTooling.SetDelta(this, this._items[1], this._items[0], null, parameters, this.WsAutoInternalList.CNC_SAWING_MACO, ObjectExtensions.ToInt32(this.WsAutoInternalList.CNC_NOTCH, 0), true);
                num = 1;
                // Middle items from index 1 up to Count - 2 get both neighbours.
                while (num < (this._items.Count - 1)) {
                    LinearNestingBreakTooling.SetDelta(this, this._items[num + 1], this._items[num], this._items[num - 1], parameters, this.WsAutoInternalList.CNC_SAWING_MACO, ObjectExtensions.ToInt32(this.WsAutoInternalList.CNC_NOTCH, 0), true);
                    num++;
                }
            }
        }
	}
}
