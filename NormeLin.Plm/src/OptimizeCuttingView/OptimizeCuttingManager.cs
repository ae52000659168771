/*
 * Keeps running scrap totals for a table of cutting rows: the manager listens to the table's
 * ListChanged events and, for any change that can alter the sums, rebuilds every total from
 * scratch. RefreshValues walks the rows, turns each OptimizeCutting row into a ScrapInfo scaled by
 * its bar quantity, and adds it into a grand total plus three groupings keyed by profile category,
 * profile id and stock type. The new totals replace the old ones only once the walk is done, and
 * then ValuesUpdated is raised. ScrapInfo is an immutable value holder whose percentages are
 * derived in its constructor, so sums made with its operators always carry percentages consistent
 * with their summed amounts.
 */
using System;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System.Collections.Generic;
using System.ComponentModel;
using ValvoNia.Base;

namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// Consumers read the totals through the read-only properties after ValuesUpdated fires; each
    /// refresh swaps in new dictionary instances, so a dictionary reference kept from before a
    /// refresh keeps the older figures.
    /// </summary>
    public class OptimizeCuttingManager : INotifyPropertyChanged
    {
        public event EventHandler ValuesUpdated;
        public event PropertyChangedEventHandler PropertyChanged;

        private OptimizeCuttingViewTable _OptimizeCuttingViewTable;

        private ScrapInfo _GeneralTotal;
        private Dictionary<ValvoNia.Base.Enums.Profile_Category, ScrapInfo> _ProfileCatTotal;
        private Dictionary<int, ScrapInfo> _ProfileTotal;
        private Dictionary<ValvoNia.Base.Enums.StockType, ScrapInfo> _StockTypeTotal;

        private bool _Suspend;
        private bool _NeedRefreshsuspend;
        /// <summary>
        /// Writing Suspend, whatever the value, also clears NeedRefreshsuspend.
        /// </summary>
        public bool Suspend { get { return _Suspend; } set { _Suspend = value; _NeedRefreshsuspend = false; } }
        public bool NeedRefreshsuspend { get { return _NeedRefreshsuspend; } set { _NeedRefreshsuspend = value; } }

        public ScrapInfo GeneralTotal { get { return _GeneralTotal; } }
        public Dictionary<ValvoNia.Base.Enums.Profile_Category, ScrapInfo> ProfileCatTotal { get { return _ProfileCatTotal; } }
        public Dictionary<int, ScrapInfo> ProfileTotal { get { return _ProfileTotal; } }
        public Dictionary<ValvoNia.Base.Enums.StockType, ScrapInfo> StockTypeTotal { get { return _StockTypeTotal; } }
        public OptimizeCuttingViewTable OptimizeCuttingViewTable
        {
            get { return _OptimizeCuttingViewTable; }
            set
            {
                if (_OptimizeCuttingViewTable != value)
                {
                    // The old table is unsubscribed before the field is replaced, so it can no
                    // longer trigger refreshes of this manager.
                    if (_OptimizeCuttingViewTable != null) _OptimizeCuttingViewTable.ListChanged -= _OptimizeCuttingViewTable_ListChanged;
                    _OptimizeCuttingViewTable = value;
                    OnPropertyChanged("OptimizeCuttingViewTable");
                    // Totals are rebuilt before the new table is subscribed; assigning null leaves
                    // a zero grand total and empty groupings.
                    RefreshValues();
                    if (_OptimizeCuttingViewTable != null) _OptimizeCuttingViewTable.ListChanged += _OptimizeCuttingViewTable_ListChanged;
                }
            }
        }

        public OptimizeCuttingManager()
        {
            // Starts with zero totals and empty groupings, so the properties are never null before
            // a table is assigned.
            _GeneralTotal = new ScrapInfo(0, 0, 0, 0, 0, 0, 0);
            _ProfileCatTotal = new System.Collections.Generic.Dictionary<ValvoNia.Base.Enums.Profile_Category, ScrapInfo>();
            _ProfileTotal = new System.Collections.Generic.Dictionary<int, ScrapInfo>();
            _StockTypeTotal = new System.Collections.Generic.Dictionary<ValvoNia.Base.Enums.StockType, ScrapInfo>();
        }

        /// <summary>
        /// Builds into local dictionaries and a local total and assigns the fields only at the end,
        /// so readers never see half-built groupings.
        /// </summary>
        private void RefreshValues()
        {
            System.Collections.Generic.Dictionary<ValvoNia.Base.Enums.Profile_Category, ScrapInfo> tmpProfileCat = new System.Collections.Generic.Dictionary<ValvoNia.Base.Enums.Profile_Category, ScrapInfo>();
            System.Collections.Generic.Dictionary<int, ScrapInfo> tmpProfileId = new System.Collections.Generic.Dictionary<int, ScrapInfo>();
            System.Collections.Generic.Dictionary<ValvoNia.Base.Enums.StockType, ScrapInfo> tmpStockType = new System.Collections.Generic.Dictionary<ValvoNia.Base.Enums.StockType, ScrapInfo>();
            ScrapInfo tmpScrapGeneralTotal = new ScrapInfo(0, 0, 0, 0, 0, 0, 0);
            if (OptimizeCuttingViewTable != null)
            {
                // cumul des valeurs pour les groupes
                for (int i = 0; i < _OptimizeCuttingViewTable.Count; i++)
                {
                    // Rows that are not OptimizeCutting are skipped and add nothing to any total.
                    var tmpRow = (OptimizeCuttingViewTable[i] as OptimizeCutting);
                    if (tmpRow != null)
                    {
                        int tmpPrfId = ObjectExtensions.ToInt32(tmpRow.PRF_ID, 0);
                        ValvoNia.Base.Enums.Profile_Category tmpProfileCatValue = tmpRow.ProfileCategorie;
                        int tmpQty = ObjectExtensions.ToInt32(tmpRow.BAR_QTY, 0);
                        // Every per-bar amount is multiplied by BAR_QTY, e.g. NST_LEN 6000 with
                        // BAR_QTY 3 gives length 18000, and BAR_CHU 500 then gives recoverable
                        // length 1500, which is 8.33 % of 18000.
                        double tmpLen = ObjectExtensions.ToDouble(tmpRow.NST_LEN, 0) * ObjectExtensions.ToDouble(tmpRow.BAR_QTY, 0);
                        double tmpRecChop = ObjectExtensions.ToDouble(tmpRow.BAR_CHU, 0) * ObjectExtensions.ToDouble(tmpRow.BAR_QTY, 0);
                        double tmpScrapChop = ObjectExtensions.ToDouble(tmpRow.BAR_RIB, 0) * ObjectExtensions.ToDouble(tmpRow.BAR_QTY, 0);
                        double tmpWgt = ObjectExtensions.ToDouble(tmpRow.BarWeight, 0) * ObjectExtensions.ToDouble(tmpRow.BAR_QTY, 0);
                        double tmpRecWgt = tmpRow.BarRecoveryScrapWeight * ObjectExtensions.ToDouble(tmpRow.BAR_QTY, 0);
                        double tmpScrapWgt = ObjectExtensions.ToDouble(tmpRow.BarScrapWeight, 0) * ObjectExtensions.ToDouble(tmpRow.BAR_QTY, 0);

                        // Argument order follows the ScrapInfo constructor: quantity, then the
                        // three lengths, then the three weights.
                        ScrapInfo tmpScrap = new ScrapInfo(
                        tmpQty,
                        tmpLen,
                        tmpRecChop,
                        tmpScrapChop,
                        tmpWgt,
                        tmpRecWgt,
                        tmpScrapWgt);

                        // The first row of a group stores this instance directly; later rows
                        // replace it with the new object built by +, so sharing one instance
                        // across the three dictionaries and the total never mixes their sums.
                        if (tmpProfileCat.ContainsKey(tmpProfileCatValue) == false) tmpProfileCat.Add(tmpProfileCatValue, tmpScrap);
                        else tmpProfileCat[tmpProfileCatValue] += tmpScrap;
                        if (tmpProfileId.ContainsKey(tmpPrfId) == false) tmpProfileId.Add(tmpPrfId, tmpScrap);
                        else tmpProfileId[tmpPrfId] += tmpScrap;
                        if (tmpStockType.ContainsKey(tmpRow.StockType) == false) tmpStockType.Add(tmpRow.StockType, tmpScrap);
                        else tmpStockType[tmpRow.StockType] += tmpScrap;

                        // The grand total's percentages come from the summed lengths and weights,
                        // not from averaging row percentages.
                        tmpScrapGeneralTotal += tmpScrap;
                    }
                }
            }
            _GeneralTotal = tmpScrapGeneralTotal;
            _ProfileCatTotal = tmpProfileCat;
            _ProfileTotal = tmpProfileId;
            _StockTypeTotal = tmpStockType;
            // Raised after every rebuild, including when there is no table.
            OnValuesUpdated();
        }

        /// <summary>
        /// Decides from the kind of list change whether a full rebuild is needed; every accepted
        /// case recomputes all totals rather than adjusting them.
        /// </summary>
        void _OptimizeCuttingViewTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset: RefreshValues(); break;
                case ListChangedType.ItemAdded:
                    if (_OptimizeCuttingViewTable.AddedItem is OptimizeCutting == false) return;
                    RefreshValues(); break;
                // Moving a row changes no sum, so no rebuild is done.
                case ListChangedType.ItemMoved: break;
                case ListChangedType.ItemDeleted:
                    if (_OptimizeCuttingViewTable.RemovedItem is OptimizeCutting == false) return;
                    RefreshValues(); break;
                case ListChangedType.ItemChanged:
                    if (_OptimizeCuttingViewTable[e.NewIndex] is OptimizeCutting == false) return;
                    // An ItemChanged without a property descriptor is ignored.
                    if (e.PropertyDescriptor == null) return;
                    // Only edits to NST_LEN, RECUPERABLE, RebutPerdu or BAR_QTY trigger a rebuild;
                    // changes to any other property leave the totals as they were.
                    if (!e.PropertyDescriptor.Name.Equals("NST_LEN")
                        && !e.PropertyDescriptor.Name.Equals("RECUPERABLE")
                        && !e.PropertyDescriptor.Name.Equals("RebutPerdu")
                        && !e.PropertyDescriptor.Name.Equals("BAR_QTY"))
                        return;
                    RefreshValues(); break;
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnValuesUpdated()
        {
            if (ValuesUpdated != null) ValuesUpdated(this, new EventArgs());
        }

        /// <summary>
        /// Lets callers force a full rebuild from the current table contents, raising ValuesUpdated
        /// as usual.
        /// </summary>
        public void Refresh() { RefreshValues(); }

    }

    /// <summary>
    /// Holds a quantity with a total, recoverable and scrap amount for both length and weight, plus
    /// the recoverable and scrap shares as percentages of the total; nothing can change after
    /// construction.
    /// </summary>
    public class ScrapInfo
    {
        private int _Quantity;
        private double _Length;
        private double _Weight;
        private double _RecoverableScrapLength;
        private double _RecoverableScrapWeight;
        private double _RecoverableScrapLengthPercentage;
        private double _RecoverableScrapWeightPercentage;
        private double _ScrapLength;
        private double _ScrapWeight;
        private double _ScrapLengthPercentage;
        private double _ScrapWeightPercentage;

        public int Quantity { get { return _Quantity; } }
        public double Length { get { return _Length; } }
        public double Weight { get { return _Weight; } }
        public double RecoverableScrapLength { get { return _RecoverableScrapLength; } }
        public double RecoverableScrapWeight { get { return _RecoverableScrapWeight; } }
        public double RecoverableScrapLengthPercentage { get { return _RecoverableScrapLengthPercentage; } }
        public double RecoverableScrapWeightPercentage { get { return _RecoverableScrapWeightPercentage; } }
        public double ScrapLength { get { return _ScrapLength; } }
        public double ScrapWeight { get { return _ScrapWeight; } }
        public double ScrapLengthPercentage { get { return _ScrapLengthPercentage; } }
        public double ScrapWeightPercentage { get { return _ScrapWeightPercentage; } }

        /// <summary>
        /// Percentages are recoverable or scrap divided by the total times 100, e.g. length 18000
        /// with scrap length 900 gives 5; a zero length or weight yields 0 percentages for that
        /// dimension instead of a division by zero.
        /// </summary>
        public ScrapInfo(int quantity, double length, double recoverableScrapLength, double scrapLength, double weight, double recoverableScrapWeight, double scrapWeight)
        {
            _Quantity = quantity;
            _Length = length;
            _RecoverableScrapLength = recoverableScrapLength;
            _ScrapLength = scrapLength;
            if (_Length != 0)
            {
                _RecoverableScrapLengthPercentage = _RecoverableScrapLength / _Length * 100;
                _ScrapLengthPercentage = _ScrapLength / _Length * 100;
            }
            else
            {
                _RecoverableScrapLengthPercentage = 0;
                _ScrapLengthPercentage = 0;
            }
            _Weight = weight;
            _RecoverableScrapWeight = recoverableScrapWeight;
            _ScrapWeight = scrapWeight;
            if (_Weight != 0)
            {
                _RecoverableScrapWeightPercentage = _RecoverableScrapWeight / _Weight * 100;
                _ScrapWeightPercentage = _ScrapWeight / _Weight * 100;
            }
            else
            {
                _RecoverableScrapWeightPercentage = 0;
                _ScrapWeightPercentage = 0;
            }
        }

        public override bool Equals(object obj)
        {
            // The cast call binds to the private static two-argument Equals below, so only the
            // three length values are compared.
            if (obj is ScrapInfo == false) return false;
            else return (Equals(this, (ScrapInfo)obj));
        }

        /// <summary>
        /// Equals compares only the three length values, and the hash is built from the same
        /// three values.
        /// </summary>
        public override int GetHashCode() { unchecked { return (Length.GetHashCode() * 397 ^ RecoverableScrapLength.GetHashCode()) * 397 ^ ScrapLength.GetHashCode(); } }

        public override string ToString()
        {
            // Shows only the total length and recoverable length, formatted with
            // Variables.Culture, e.g. "18000 / 1500 mm".
            return Length.ToString(Variables.Culture) + " / " + RecoverableScrapLength.ToString(Variables.Culture) + " mm";
        }


        /// <summary>
        /// Two nulls are equal and one null is unequal to any instance; otherwise the three lengths
        /// must match exactly as doubles, with quantity and weights ignored.
        /// </summary>
        static bool Equals(ScrapInfo a, ScrapInfo b)
        {
            if ((object)a == null && (object)b == null) return true;
            if ((object)a != null && (object)b == null) return false;
            if ((object)a == null && (object)b != null) return false;

            return
                a.Length == b.Length
                &&
                a.RecoverableScrapLength == b.RecoverableScrapLength
                &&
                a.ScrapLength == b.ScrapLength;
        }

        /// <summary>
        /// Goes through the null-aware static Equals, so comparing with null does not dereference
        /// either side.
        /// </summary>
        public static bool operator ==(ScrapInfo left, ScrapInfo right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ScrapInfo left, ScrapInfo right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Adds each of the seven stored amounts and lets the constructor recompute percentages
        /// from the sums; both operands must be non-null, as their properties are read directly.
        /// </summary>
        public static ScrapInfo operator +(ScrapInfo left, ScrapInfo right)
        {
            return new ScrapInfo(
                left.Quantity + right.Quantity,
                left.Length + right.Length,
                left.RecoverableScrapLength + right.RecoverableScrapLength,
                left.ScrapLength + right.ScrapLength,
                left.Weight + right.Weight,
                left.RecoverableScrapWeight + right.RecoverableScrapWeight,
                left.ScrapWeight + right.ScrapWeight);
        }

        /// <summary>
        /// Subtracts each amount and recomputes percentages, so results can be negative if the
        /// right side exceeds the left.
        /// </summary>
        public static ScrapInfo operator -(ScrapInfo left, ScrapInfo right)
        {
            return new ScrapInfo(
                left.Quantity - right.Quantity,
                left.Length - right.Length,
                left.RecoverableScrapLength - right.RecoverableScrapLength,
                left.ScrapLength - right.ScrapLength,
                left.Weight - right.Weight,
                left.RecoverableScrapWeight - right.RecoverableScrapWeight,
                left.ScrapWeight - right.ScrapWeight);
        }
    }
}
