/*
 * Exposes the fields of the wrapped _partRow as bindable properties, returning DBNull.Value, an
 * empty string or another placeholder when amv is set or no row is attached. Setting PRD_ID looks
 * up the product's family dimension count and surcharge values through Product_Factory, clears
 * length or width that the family lacks, and raises change notifications for every dependent
 * column. PCE_MAJO, COMPUTED_MAJO, SumPrdIncrease and QtyWithPceMajo use either the stored piece
 * surcharge or a cached GetMajoration result. They apply it to quantities according to
 * _projectProductsMajorationType. Grouped products skip the piece surcharge and use the separately
 * stored grouped values.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using NormeLin.Base.Enums;
using NormeLin.Base.Product;
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Enums = NormeLin.Base.Enums;
using Tools = ValvoNia.Base.Tools;

namespace NormeLin.Plm.PartView {
    public partial class PartView_Row : INotifyPropertyChanged, IDataErrorInfo, IExpandChildObject, IExpandObject, IExpandParentObject<PartView_Row>, IExpandParentObject, IReadOnlyPropertyObject, IDisposable, IMandatoryPropertyObject, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading {
        #region Properties
        public object PRD_ID {
            // Both a null and a DBNull stored id are returned as DBNull.Value, so callers only
            // need to test for DBNull.
            get { return amv ? DBNull.Value : _partRow == null ? DBNull.Value : _partRow.PRD_ID == DBNull.Value ? DBNull.Value : _partRow.PRD_ID == null ? DBNull.Value : _partRow.PRD_ID; }
            set {
                // Whether the product can be edited is decided by the PRD_NAM column's read-only
                // state, and this check runs before the amv and row guard.
                if (IsReadOnlyProperty(FactColPart.PRD_NAM)) return;
                if (amv || _partRow == null) return;

                _partRow.FAM_DIM_COUNT = 0;
                if (value != DBNull.Value && value != null) {
                    _partRow.PRD_ID = value;
                    // The id is converted with ToInt32, and the first product returned with family
                    // data supplies the dimension count and both surcharge values copied below.
                    Product_Row product_Row = Product_Factory.GetByPrdIdWithFamilyData(_partRow.PRD_ID.ToInt32(), null).GetFirst();
                    _partRow.FAM_DIM_COUNT = product_Row.FAM_DIM_COUNT;
                    _partRow.PRD_MAJO = product_Row.PRD_MAJO;
                    _partRow.FAM_MAJO = product_Row.FAM_MAJO;
                } else {
                    _partRow.FAM_DIM_COUNT = null;
                    _partRow.PRD_MAJO = null;
                    _partRow.FAM_MAJO = null;
                    _partRow.PRD_ID = DBNull.Value;
                }

                // Dimensions beyond the family's count are zeroed: a count of 1 keeps length and
                // zeroes width, while a null or 0 count (read as 0) zeroes both.
                if (_partRow.FAM_DIM_COUNT.ToInt32(0) < 1) _partRow[FactColPart._LEN] = 0;
                if (_partRow.FAM_DIM_COUNT.ToInt32(0) < 2) _partRow[FactColPart._WDT] = 0;
                OnPropertyChanged(FactColPart._FAM_DIM_COUNT);

                // Notifications cover every column whose display depends on the product, including
                // computed properties that are named by string.
                OnPropertyChanged(FactColPart._PRD_ID);
                OnPropertyChanged(FactColPart.PRD_NAM);
                OnPropertyChanged(FactColPart._PRF_PRF);
                OnPropertyChanged(FactColPart._PRF_NAM);
                OnPropertyChanged(FactColPart._LEN);
                OnPropertyChanged(FactColPart._WDT);
                OnPropertyChanged(FactColPart._PCE_LEN_REAL);
                OnPropertyChanged(FactColPart._PCE_WDT_REAL);
                OnPropertyChanged(FactColPart._PCE_LEN_UNP);
                OnPropertyChanged(FactColPart._PCE_WDT_UNP);               
                OnPropertyChanged(FactColPart._FAM_MAJO);
                OnPropertyChanged(FactColPart._PRD_MAJO);
                OnPropertyChanged("PCE_MAJO");
                OnPropertyChanged("COMPUTED_MAJO");
                OnPropertyChanged(FactColPart._QTY_MAX);
                OnPropertyChanged("PRD_QTY_MAJO_GROUPED");
            }
        }
        /// <summary>
        /// Returns KEYR_QTY plus a surcharge amount. For example, KEYR_QTY 250 with a 3 percent
        /// surcharge gives 7.5, which Excess rounds up to 8 for a total of 258. Mixed below the
        /// threshold adds the percentage itself as a count, giving 253.
        /// </summary>
        private double QtyWithPceMajo {
            get {
                Int32 _assId = PartViewTable.GetAssId();
                object _PCE_MAJO;
                // PCE_MAJO already falls back to the cached lookup, so the direct GetMajoration
                // call below is reached only when PCE_MAJO still yields null or DBNull, for
                // example for a grouped product.
                if (_assId > 0) {
                    _PCE_MAJO = PCE_MAJO;
                } else {
                    Int32 _comId = PartViewTable.GetComId();
                    Int32 _dwgId = PartViewTable.GetDwgId();
                    _PCE_MAJO = PCE_MAJO;
                    if (_PCE_MAJO.IsNullOrDbNull()) _PCE_MAJO = GetMajoration(_comId, _dwgId, _assId);
                }

                double _qtyMajo = KEYR_QTY.ToInt32(0) / 100d * _PCE_MAJO.ToDouble(0);
                double _increase = 0;
                // An unknown majoration type throws even when amv is set or no row is attached,
                // because the guard that returns the plain quantity comes after this switch.
                switch (_projectProductsMajorationType) {
                    case ProjectProductsMajorationType.Excess:
                        _increase = Math.Ceiling(_qtyMajo);
                        break;

                    case ProjectProductsMajorationType.Default:
                        _increase = Tools.Math.Round(_qtyMajo, false);
                        break;

                    case ProjectProductsMajorationType.Mixed:
                        if (KEYR_QTY.ToInt32(0) < QtyProjectProductsTypeMajorationMixedThreshold)
                            _increase = _PCE_MAJO.IsNullOrDbNull() ? 0 : Convert.ToInt32(_PCE_MAJO);
                        else
                            _increase = Tools.Math.Round(_qtyMajo, false);
                        break;

                    default:
                        throw new InvalidEnumArgumentException();
                }

                // When amv is set, no row is attached or no surcharge is found, the computed
                // increase is discarded and the plain quantity is returned.
                if (amv || _partRow == null || _PCE_MAJO.IsNullOrDbNull()) return KEYR_QTY.ToInt32(0);
                return KEYR_QTY.ToInt32(0) + _increase;
            }
        }
        /// <summary>
        /// Grouped products return the stored grouped quantity directly. Otherwise _productQtySum
        /// is scaled by one plus the percentage, so 45 at 10 percent gives 49.5, which Excess turns
        /// into 50.
        /// </summary>
        public int SumPrdIncrease {
            get {
                if (amv || _partRow == null) return 0;
                double _value = PCE_MAJO.ToDouble(0);
                double _prdValue = 0;
                if (IsGroupedProduct) {
                    return PRD_QTY_MAJO_GROUPED.ToInt32(0);
                } else                     
                    _prdValue = (_productQtySum * (1 + _value / 100));

                switch (_projectProductsMajorationType) {
                    case ProjectProductsMajorationType.Excess:
                        return (int)Math.Ceiling(_prdValue);

                    case ProjectProductsMajorationType.Default:
                        return (int)Tools.Math.Round(_prdValue, false);

                    case ProjectProductsMajorationType.Mixed:
                        // Below the Mixed threshold the result does not use _productQtySum at all:
                        // it is the percentage value added to KEYR_QTY and truncated, so 2.5 and
                        // 30 give 32.
                        if (KEYR_QTY.ToInt32(0) < PartView_Row.QtyProjectProductsTypeMajorationMixedThreshold)
                            return (int)(_value + KEYR_QTY.ToInt32(0));
                        else               
                            return (int)Tools.Math.Round(_prdValue, false);

                    default:
                        throw new InvalidEnumArgumentException();
                }
            }
        }

        /// <summary>
        /// Reads the stored surcharge directly, so a value that comes only from the GetMajoration
        /// fallback does not count as assigned, and null or DBNull counts as zero.
        /// </summary>
        public bool IsAssignedMajoration {
            get{
                if (_partRow == null || IsGroupedProduct)
                    return false;
                else
                    return !(_partRow.PCE_MAJO.ToDouble(0) == 0);
            }
            
        }

        /// <summary>
        /// A row counts as grouped only when its product id is positive, GetAssId is negative and
        /// _productGroupPceIds is not empty; an id of 0 is never grouped.
        /// </summary>
        public bool IsGroupedProduct {
            get {
                if (this.PRD_ID.ToInt32(0) > 0) {
                    if (!(PartViewTable.GetAssId() >= 0)) {
                        return _productGroupPceIds.Count > 0;
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
        }

        public bool IsNAValuePceMajo { get { return _isNAValueProductMajo; } }

        public object PCE_MAJO {
            get {
                // Grouped rows always report DBNull here, which sends COMPUTED_MAJO and
                // SumPrdIncrease to their grouped values.
                if (amv || _partRow == null || IsGroupedProduct) return DBNull.Value;
                // An empty stored surcharge falls back to a looked-up value, which is computed
                // once and cached in _cachedMajoration until the setter clears _majorationCached.
                if (_partRow.PCE_MAJO.IsNullOrDbNull()) {
                    Int32 comId = PartViewTable.GetComId();
                    int dwgId = PartViewTable.GetDwgId();
                    int assId = PartViewTable.GetAssId();
                    // The ids are read on every call, but the cache is not keyed by them, so a
                    // change of ids alone does not refresh the cached value.
                    if (!_majorationCached) {
                        _cachedMajoration = GetMajoration(comId, dwgId, assId);
                        _majorationCached = true;
                    }
                    return _cachedMajoration;
                }
                return _partRow.PCE_MAJO;
            }
            set {
                if (amv || _partRow == null) return;
                if (IsReadOnlyProperty(FactColPart.PCE_MAJO)) return;
                // Assigning null or DBNull here turns the fallback lookup back on, because
                // clearing the flag forces the next read to call GetMajoration again.
                _partRow.PCE_MAJO = value;
                _majorationCached = false;
                OnPropertyChanged(FactColPart._PCE_MAJO);
                OnPropertyChanged("COMPUTED_MAJO"); 
                OnPropertyChanged("PRD_QTY_MAJO_GROUPED");
            }
        }
  
        public object IsNAValueProductMajo {
            get { return _isNAValueProductMajo; }
            set { _isNAValueProductMajo = value.ToBoolean(false); }
        }
      
        /// <summary>
        /// Formats with "0.0#" and a percent sign, so 3 shows as "3.0 %", 2.5 as "2.5 %" and 1.256
        /// as "1.26 %"; when the N/A flag is set it shows "N/A".
        /// </summary>
        public object COMPUTED_MAJO {
            get {
                if (!_isNAValueProductMajo) {
                    string s = "";
                    if (IsGroupedProduct) { s += PRD_MAJO_GROUPED.ToDouble(0).ToString("0.0#"); } else { s += PCE_MAJO.ToDouble(0).ToString("0.0#"); }
                    s += " %";
                    return s;
                }
                else
                    return "N/A";
            }
        }

        public object PRD_QTY_MAJO_GROUPED {
            get {
                return _prdMajoGrouped;
            }
            set {
                _prdMajoGrouped = value.ToDouble(0);
            }
        }

        /// <summary>
        /// Each isEnable flag is the inverse of its column's read-only state and is recomputed on
        /// every read.
        /// </summary>
        public object PCE_LEN_isEnable {
            get { return !IsReadOnlyProperty(FactColPart.PCE_LEN); }
        }
        public object PCE_WDT_isEnable {
            get { return !IsReadOnlyProperty(FactColPart.PCE_WDT); }
        }
        public object PRF_NAM_isEnable {
            get { return !IsReadOnlyProperty(FactColPart.PRF_NAM); }
        }

        /// <summary>
        /// These getters return an empty string when amv is set and null when no row is attached.
        /// </summary>
        public object COM_SRC { get { return amv ? "" : _partRow == null ? null : _partRow.COM_SRC; } }
        public object PCE_SRC { get { return amv ? "" : _partRow == null ? null : _partRow.PCE_SRC; } }
        public object REV_SRC { get { return amv ? "" : _partRow == null ? null : _partRow.REV_SRC; } }
        public object PCE_CHK { get { return amv ? "" : _partRow == null ? null : _partRow.PCE_CHK; } }
        public object TOL_NAM_LIST { get { return amv ? "" : _partRow == null ? null : _partRow.TOL_NAM_LIST; } }
        public object PCE_ERR_IMP { get { return amv ? "" : (_partRow == null ? null : _partRow.PCE_ERR_IMP); } }
        public object PCE_DORREVIK {
            get {
                return amv ? "N/A" : _partRow == null ? (object)0 : _partRow.PCE_DORREVIK;
            }
            set {
                if (amv || _partRow == null) return;
                // The operator == on two object operands compares references, so an equal value in
                // a different box does not count as unchanged and still reaches UpdateParttool.
                if (value == _partRow.PCE_DORREVIK) return;

                _partRow.PCE_DORREVIK = value;
                // The setter raises no property change of its own and relies on
                // UpdateParttool(true) after storing the value.
                UpdateParttool(true);
            }
        }
        public object PCE_REF {
            get {
                return amv ? DBNull.Value : _partRow == null ? null : _partRow.PCE_REF;
            }
            set {
                // Unlike PRD_ID, this getter returns null rather than DBNull when no row is
                // attached.
                if (IsReadOnlyProperty(FactColPart.PCE_REF)) return;
                if (amv || _partRow == null) return;
                _partRow.PCE_REF = value;
                OnPropertyChanged(FactColPart._PCE_REF);
            }
        }

        /// <summary>
        /// Returns -1 when QTY_MAX is null or DBNull, and also when ToInt32(-1) cannot convert it.
        /// </summary>
        public int MaxQty {
            get {
                if (!Tools.CompareFunctions.NullOrDbNull(QTY_MAX))
                    return QTY_MAX.ToInt32(-1);
                else
                    return -1;
            }
        }

        public string JoinExpression { get { return _partRow == null ? null : _partRow.JoinExpression; } }

        public string Name { get { return _partRow == null ? null : _partRow.Name; } }

        #endregion //Properties

        #region ProgressMonitor
        /// <summary>
        /// The getter returns null when no row is attached, but the setter writes straight to
        /// _partRow, so a row must be attached before the setter is called.
        /// </summary>
        public Dictionary<string, ProgressMonitorData> ProgressMonitor { get { return _partRow == null ? null : _partRow.ProgressMonitor; } set { _partRow.ProgressMonitor = value; } }
        #endregion //ProgressMonitor
    }
}
