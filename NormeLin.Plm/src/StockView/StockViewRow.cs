/*
 * Wraps one Neststk_Row as a bindable stock-view row. Nearly every property goes through the
 * string indexer, which forwards to the wrapped row and drops writes to columns that
 * IsReadOnlyProperty locks, unless IgnoreReadOnlyProperty is set. The constructor ties the row to
 * its StockViewTable, fills PRF_CAT, subscribes to the row's PropertyChanged and computes the
 * cached weight. Each later row change is re-raised, refreshes PRF_CAT when PRF_ID changes, and
 * recomputes the weight. Grid validation runs through IDataErrorInfo, and IsMandatoryField
 * describes the same columns. Dispose unhooks the row, after which indexer reads return
 * DBNull.Value and writes throw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Profile;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.PlateNesting;

namespace NormeLin.Plm.StockView
{
    public abstract partial class StockViewRow : IDisposable,
        IMandatoryPropertyObject, INotifyPropertyChanged, IReadOnlyPropertyObject,
        IExpandObject, IDataErrorInfo
    {
        /// <summary>
        /// Set by Dispose. Once true, the indexer getter returns DBNull.Value instead of throwing,
        /// and the setter throws InvalidOperationException.
        /// </summary>
        bool _disposed = false;

        /// <summary>
        /// Assigned once by the constructor, which rejects null, and cleared by Dispose. PRF_CAT,
        /// NST_TYP_ICON and UpdateProfileCatColumn use it directly rather than through the indexer.
        /// </summary>
        Neststk_Row _nestDorrevikRow = null;

        /// <summary>
        /// Owning table that supplies display unit, profile, material and equality tables, nesting
        /// type and link settings. The constructor rejects null, so members that test it for null
        /// only fall back defensively.
        /// </summary>
        StockViewTable _nestDorrevikViewTable;

        /// <summary>
        /// Columns that stay writable when IsReadOnlyProperty applies the NST_IMP 1/3 link lock;
        /// every other column becomes read-only in that case. NST_TYP is listed as a literal, the
        /// rest as column constants.
        /// </summary>
        readonly string[] _linkedEditableColumns = new string[]
        {
            "NST_TYP",
            Neststk_Row.NestDorrevikCol.PLO_ID,
            Neststk_Row.NestDorrevikCol.PLO_WEIGHT,
            Neststk_Row.NestDorrevikCol.NST_RAB,
            Neststk_Row.NestDorrevikCol.NST_COD,
            Neststk_Row.NestDorrevikCol.NST_LEN,
            Neststk_Row.NestDorrevikCol.NST_HEI,
            Neststk_Row.NestDorrevikCol.NST_WDT,
            Neststk_Row.NestDorrevikCol.NST_FIL,
            Neststk_Row.NestDorrevikCol.NST_DEN,
            Neststk_Row.NestDorrevikCol.NST_W01,
            Neststk_Row.NestDorrevikCol.NST_W02,
            Neststk_Row.NestDorrevikCol.NST_WEI,
        };

        /// <summary>
        /// Cached result of UpdateWeight, returned by NST_PDS. It starts at 0, so a first
        /// computation that also yields 0 raises no NST_PDS notification.
        /// </summary>
        double _weight = 0;

        public abstract object Expand { get; set; }

        /// <summary>
        /// Read-only through this property; IsReadOnlyProperty also locks NST_CTL for indexer
        /// writes.
        /// </summary>
        public object NST_CTL => this["NST_CTL"];

        /// <summary>
        /// For RaboutageElement rows the getter returns a trimmed string, or "" when the column is
        /// null or DBNull. Every other row type returns the raw stored value, so callers may
        /// receive either a string or the column's own type.
        /// </summary>
        public object PRF_ID
        {
            get
            {
                if (Type == StockViewRowType.RaboutageElement)
                {
                    if (!CompareFunctions.NullOrDbNull(
                            this[Neststk_Row.NestDorrevikCol.PRF_ID]))
                    {
                        // Trailing blanks are removed, for example "12  " becomes "12".
                        return this[Neststk_Row.NestDorrevikCol.PRF_ID].ToString()
                            .TrimEnd();
                    }

                    return "";
                }

                return this[Neststk_Row.NestDorrevikCol.PRF_ID];
            }
            set { this[Neststk_Row.NestDorrevikCol.PRF_ID] = value; }
        }

        /// <summary>
        /// Item1 is the profile id to display and Item2 is the unit it was resolved for.
        /// OnPropertyChanged("PRF_ID") clears it so that the next read recomputes.
        /// </summary>
        Tuple<int, Unite> _prfDisplayCache;

        public object PRF_ID_DISPLAY
        {
            // Recomputes when there is no cache or Item2 differs from the table's DisplayUnit.
            // When an equivalent profile is found, Item2 holds that profile's own unit, so the
            // cache is reused on later reads only if that unit equals DisplayUnit.
            get
            {
                if (_nestDorrevikViewTable != null)
                {
                    if (_prfDisplayCache == null ||
                        _prfDisplayCache.Item2 != _nestDorrevikViewTable.DisplayUnit)
                    {
                        if (_nestDorrevikViewTable.DisplayUnit != Unite.not_spc)
                        {
                            // Reset here so that the fallback below fires whenever no equivalent
                            // profile is found.
                            _prfDisplayCache = null;
                            Profile_Row profileRow =
                                _nestDorrevikViewTable.ProfileTable.FindPrimaryKey(PRF_ID);
                            // Conversion is attempted only when the profile exists and its PRF_UNI
                            // differs from the display unit. Example: PRF_ID 40 is stored in unit
                            // A, the display unit is B, and FindEquality(40) returns 55, so
                            // profile 55 is shown.
                            if (profileRow != null &&
                                profileRow.PRF_UNI.ToEnumType<Unite>() !=
                                _nestDorrevikViewTable.DisplayUnit)
                            {
                                int? prfDisplayIdNulable = _nestDorrevikViewTable
                                    .ProfileEqualityTable
                                    .FindEquality(PRF_ID.ToInt32());
                                if (prfDisplayIdNulable.HasValue)
                                {
                                    Profile_Row drow =
                                        _nestDorrevikViewTable.ProfileTable.FindPrimaryKey(
                                            prfDisplayIdNulable.Value);
                                    _prfDisplayCache = new Tuple<int, Unite>(
                                        drow.PRF_ID.ToInt32(),
                                        drow.PRF_UNI.ToEnumType<Unite>());
                                }
                            }

                            // Fallback when the profile is unknown, already in the display unit,
                            // or has no equivalent: the row's own PRF_ID is shown and tagged with
                            // DisplayUnit.
                            if (_prfDisplayCache == null)
                            {
                                _prfDisplayCache = new Tuple<int, Unite>(PRF_ID.ToInt32(),
                                    _nestDorrevikViewTable.DisplayUnit);
                            }
                        }
                        else
                        {
                            // With no display unit chosen, no conversion is done. The entry is
                            // cached under not_spc, so reads stay cached while the unit remains
                            // not_spc.
                            _prfDisplayCache = new Tuple<int, Unite>(PRF_ID.ToInt32(),
                                Unite.not_spc);
                        }
                    }

                    // An id of 0 or below is shown as an empty cell, not as a number.
                    return _prfDisplayCache.Item1 <= 0 ? DBNull.Value : (object)_prfDisplayCache.Item1;
                }

                return DBNull.Value;
            }
            // The getter never reads this column; it always computes. IsReadOnlyProperty reports
            // PRF_ID_DISPLAY as read-only in every branch, so this write reaches the row only
            // while IgnoreReadOnlyProperty is true.
            set { this[Neststk_Row.NestDorrevikCol.PRF_ID_DISPLAY] = value; }
        }

        public object MAT_ID
        {
            get { return this[Neststk_Row.NestDorrevikCol.MAT_ID]; }
            set { this[Neststk_Row.NestDorrevikCol.MAT_ID] = value; }
        }

        public object TRT_ID
        {
            get { return this[Neststk_Row.NestDorrevikCol.TRT_ID]; }
            set { this[Neststk_Row.NestDorrevikCol.TRT_ID] = value; }
        }

        public object NST_LEN
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_LEN]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_LEN] = value; }
        }

        public object NST_WDT
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_WDT]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_WDT] = value; }
        }

        public object NST_QTY
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_QTY]; }
            // Out-of-range values are ignored silently, with no error. Example: with NST_USED_QTY
            // 3, setting 2 or -1 leaves the value unchanged, while 5 is stored as the int 5.
            set
            {
                int tmp = value.ToInt32();

                if (tmp >= 0 && (tmp >= NST_USED_QTY.ToInt32()))
                {
                    this[Neststk_Row.NestDorrevikCol.NST_QTY] = tmp;
                }
            }
        }

        public int NST_TYP
        {
            get
            {
                if (this[Neststk_Row.NestDorrevikCol.NST_TYP] != DBNull.Value &&
                    this[Neststk_Row.NestDorrevikCol.NST_TYP] != null)
                {
                    return this[Neststk_Row.NestDorrevikCol.NST_TYP].ToInt32();
                }

                // The getter reports 0 when the column is empty. The setter maps -1 to DBNull.
                return 0;
            }

            set
            {
                this[Neststk_Row.NestDorrevikCol.NST_TYP] = value != -1
                    ? (object)value.ToInt32()
                    : DBNull.Value;
            }
        }

        public object NST_LCK
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_LCK]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_LCK] = value; }
        }

        /// <summary>
        /// Read-only. It sets the lower bound in the NST_QTY setter and triggers the used-quantity
        /// branch of IsReadOnlyProperty.
        /// </summary>
        public object NST_USED_QTY =>
            this[Neststk_Row.NestDorrevikCol.NST_USED_QTY];

        public object COM_ID
        {
            get { return this[Neststk_Row.NestDorrevikCol.COM_ID]; }
            set { this[Neststk_Row.NestDorrevikCol.COM_ID] = value; }
        }

        public object DWG_ID
        {
            get { return this[Neststk_Row.NestDorrevikCol.DWG_ID]; }

            // After storing the drawing id, the setter fills COM_ID from that drawing when COM_ID
            // is DBNull.Value; a null COM_ID does not match that test. The lookup reads DWG_ID
            // back from the row, so if the write was blocked as read-only, the previously stored
            // id is used.
            set
            {
                this[Neststk_Row.NestDorrevikCol.DWG_ID] = value;

                if (COM_ID == DBNull.Value)
                {
                    Drawing_Row drawingRow = null;
                    drawingRow = Drawing_Factory
                        .GetById(this["DWG_ID"].ToInt32(), false)
                        .GetFirst();
                    if (drawingRow != null)
                    {
                        // This goes through the COM_ID setter and indexer, so the read-only rules
                        // apply to this derived write too.
                        COM_ID = drawingRow.COM_ID;
                    }
                }
            }
        }

        public object NST_IMP
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_IMP]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_IMP] = value; }
        }

        public object NST_LOC
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_LOC]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_LOC] = value; }
        }

        public object NST_CST
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_CST]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_CST] = value; }
        }

        public object NST_STR
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_STR]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_STR] = value; }
        }

        public object STR_ID
        {
            get { return this[Neststk_Row.NestDorrevikCol.STR_ID]; }
            set { this[Neststk_Row.NestDorrevikCol.STR_ID] = value; }
        }

        public object STR_NAM
        {
            get { return this[Neststk_Row.NestDorrevikCol.STR_NAM]; }
            set { this[Neststk_Row.NestDorrevikCol.STR_NAM] = value; }
        }

        public object LOC_ID
        {
            get { return this[Neststk_Row.NestDorrevikCol.LOC_ID]; }
            set { this[Neststk_Row.NestDorrevikCol.LOC_ID] = value; }
        }

        public object LOC_NAM
        {
            get { return this[Neststk_Row.NestDorrevikCol.LOC_NAM]; }
            set { this[Neststk_Row.NestDorrevikCol.LOC_NAM] = value; }
        }

        public object NST_CMT1
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_CMT1]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_CMT1] = value; }
        }

        public object NST_CMT2
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_CMT2]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_CMT2] = value; }
        }

        public object NST_CMT3
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_CMT3]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_CMT3] = value; }
        }

        public object NST_TOL
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_TOL]; }
            // Writes are kept only for Raboutage rows, meaning a StockItem with a non-empty
            // NestDorrevikRabViewRowList. Writes on other rows are dropped silently.
            set
            {
                if (Type == StockViewRowType.Raboutage)
                {
                    this[Neststk_Row.NestDorrevikCol.NST_TOL] = value;
                }
            }
        }

        public object NST_UNI
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_UNI]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_UNI] = value; }
        }

        public object NST_UNI_DISPLAY
        {
            // Reports the table's DisplayUnit as an int once a display unit is defined. Otherwise
            // it shows the row's own stored NST_UNI.
            get
            {
                if (_nestDorrevikViewTable != null &&
                    _nestDorrevikViewTable.IsDisplayUnitDefined())
                {
                    return (int)_nestDorrevikViewTable.DisplayUnit;
                }


                return this[Neststk_Row.NestDorrevikCol.NST_UNI];
            }
        }

        public object NST_CHK
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_CHK]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_CHK] = value; }
        }

        /// <summary>
        /// Read-only. It is compared with the table's LnkIdBranoLia in IsReadOnlyProperty and
        /// CanExplode, with -1 as the conversion default.
        /// </summary>
        public object LNK_ID
        {
            get { return this[Neststk_Row.NestDorrevikCol.LNK_ID]; }
        }

        public object NST_STD_GAP
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_STD_GAP]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_STD_GAP] = value; }
        }

        public object NST_GAP_TOP
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_GAP_TOP]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_GAP_TOP] = value; }
        }

        public object NST_GAP_BOTTOM
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_GAP_BOTTOM]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_GAP_BOTTOM] = value; }
        }

        public object NST_GAP_LEFT
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_GAP_LEFT]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_GAP_LEFT] = value; }
        }

        public object NST_GAP_RIGHT
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_GAP_RIGHT]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_GAP_RIGHT] = value; }
        }

        public object NST_GUID
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_GUID]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_GUID] = value; }
        }

        public object NST_FILENAME
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_FILENAME]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_FILENAME] = value; }
        }

        public object NST_DATE_LIV
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_DATE_LIV]; }
            // A null value, or one that converts to DateTime.MinValue, is stored as DBNull.Value.
            // Any other value is stored as passed, not in its converted form.
            set
            {
                if (value != null &&
                    value.ToDateTime(true) != DateTime.MinValue)
                {
                    this[Neststk_Row.NestDorrevikCol.NST_DATE_LIV] = value;
                }
                else
                {
                    this[Neststk_Row.NestDorrevikCol.NST_DATE_LIV] = DBNull.Value;
                }
            }
        }

        public object NST_NEXT_DATE_LIV
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_NEXT_DATE_LIV]; }
            // Same clearing rule as NST_DATE_LIV: a null or MinValue date becomes DBNull.Value.
            set
            {
                if (value != null &&
                    value.ToDateTime(true) != DateTime.MinValue)
                {
                    this[Neststk_Row.NestDorrevikCol.NST_NEXT_DATE_LIV] = value;
                }
                else
                {
                    this[Neststk_Row.NestDorrevikCol.NST_NEXT_DATE_LIV] = DBNull.Value;
                }
            }
        }

        public object NST_ORD
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_ORD]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_ORD] = value; }
        }

        public object NST_SUP
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_SUP]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_SUP] = value; }
        }

        public object NST_CER
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_CER]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_CER] = value; }
        }

        public object NST_REF
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_REF]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_REF] = value; }
        }

        public object NST_DRE
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_DRE]; }
            // Same clearing rule as NST_DATE_LIV: a null or MinValue date becomes DBNull.Value.
            set
            {
                if (value != null &&
                    value.ToDateTime(true) != DateTime.MinValue)
                {
                    this[Neststk_Row.NestDorrevikCol.NST_DRE] = value;
                }
                else
                {
                    this[Neststk_Row.NestDorrevikCol.NST_DRE] = DBNull.Value;
                }
            }
        }

        public object CTY_ID
        {
            get { return this[Neststk_Row.NestDorrevikCol.CTY_ID]; }
            set { this[Neststk_Row.NestDorrevikCol.CTY_ID] = value; }
        }

        public object NST_ROT
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_ROT]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_ROT] = value; }
        }

        public object NST_LEX
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_LEX]; }
            set { this[Neststk_Row.NestDorrevikCol.NST_LEX] = value; }
        }

        public object NST_PDS
        {
            // Returns the boxed cached weight instead of a column. It changes only when
            // UpdateWeight runs.
            get { return _weight; }
        }

        public object PRF_CAT
        {
            // Reads the row directly, bypassing the indexer, so after Dispose this throws rather
            // than returning DBNull.Value. UpdateProfileCatColumn keeps the value current.
            get
            {
                if (_nestDorrevikRow == null)
                {
                    throw new InvalidOperationException();
                }

                return _nestDorrevikRow.PRF_CAT;
            }
        }

        public object NST_CLEIMP => this[Neststk_Row.NestDorrevikCol.NST_CLEIMP];

        public object DATM => this[Neststk_Row.NestDorrevikCol.DATM];

        public object NST_PRI
        {
            get { return this[Neststk_Row.NestDorrevikCol.NST_PRI]; }
            // Zero or negative priorities are stored as DBNull.Value, for example 0 becomes empty
            // and 3 is kept. IsReadOnlyProperty always locks NST_PRI, so either write lands only
            // with IgnoreReadOnlyProperty set.
            set
            {
                if (value.ToInt32() <= 0)
                {
                    this[Neststk_Row.NestDorrevikCol.NST_PRI] = DBNull.Value;
                }
                else
                {
                    this[Neststk_Row.NestDorrevikCol.NST_PRI] = value;
                }
            }
        }

        public object CNT_NAM
        {
            get { return this[Neststk_Row.NestDorrevikCol.CNT_NAM]; }
            set { this[Neststk_Row.NestDorrevikCol.CNT_NAM] = value; }
        }

        public object COM_NAM
        {
            get { return this[Neststk_Row.NestDorrevikCol.COM_NAM]; }
            set { this[Neststk_Row.NestDorrevikCol.COM_NAM] = value; }
        }

        public object OTHER_CNT_ID
        {
            get { return this[Neststk_Row.NestDorrevikCol.OTHER_CNT_ID]; }
            set { this[Neststk_Row.NestDorrevikCol.OTHER_CNT_ID] = value; }
        }

        public object OTHER_COM_ID
        {
            get { return this[Neststk_Row.NestDorrevikCol.OTHER_COM_ID]; }
            set { this[Neststk_Row.NestDorrevikCol.OTHER_COM_ID] = value; }
        }

        public object OTHER_NES_ID
        {
            get { return this[Neststk_Row.NestDorrevikCol.OTHER_NES_ID]; }
            set { this[Neststk_Row.NestDorrevikCol.OTHER_NES_ID] = value; }
        }

        public object OTHER_NES_BON
        {
            get { return this[Neststk_Row.NestDorrevikCol.OTHER_NES_BON]; }
            set { this[Neststk_Row.NestDorrevikCol.OTHER_NES_BON] = value; }
        }

        public object OTHER_NES_STA
        {
            get { return this[Neststk_Row.NestDorrevikCol.OTHER_NES_STA]; }
            set { this[Neststk_Row.NestDorrevikCol.OTHER_NES_STA] = value; }
        }

        public object OTHER_NES_MEF_DAT_PROD
        {
            get { return this[Neststk_Row.NestDorrevikCol.OTHER_NES_MEF_DAT_PROD]; }
            set
            {
                this[Neststk_Row.NestDorrevikCol.OTHER_NES_MEF_DAT_PROD] = value;
            }
        }

        public object OTHER_CPY_ID
        {
            get { return this[Neststk_Row.NestDorrevikCol.OTHER_CPY_ID]; }
            set { this[Neststk_Row.NestDorrevikCol.OTHER_CPY_ID] = value; }
        }

        public object OTHER_CPY_NAM
        {
            get { return this[Neststk_Row.NestDorrevikCol.OTHER_CPY_NAM]; }
            set { this[Neststk_Row.NestDorrevikCol.OTHER_CPY_NAM] = value; }
        }

        /// <summary>
        /// Every typed property funnels through here. Reads on a disposed row return DBNull.Value.
        /// Writes check the read-only rules first and drop blocked values without an exception or a
        /// notification.
        /// </summary>
        public virtual object this[string propertyName]
        {
            get
            {
                if (_disposed)
                {
                    return DBNull.Value;
                }

                if (_nestDorrevikRow == null)
                {
                    throw new InvalidOperationException();
                }

                return _nestDorrevikRow[propertyName];
            }

            set
            {
                if (_nestDorrevikRow == null || _disposed)
                {
                    throw new InvalidOperationException();
                }

                // IgnoreReadOnlyProperty bypasses IsReadOnlyProperty completely, letting internal
                // code write columns that users cannot edit.
                if (IgnoreReadOnlyProperty ||
                    !IsReadOnlyProperty(propertyName))
                {
                    _nestDorrevikRow[propertyName] = value;
                }
            }
        }

        public object NST_TYP_ICON
        {
            get
            {
                // The row chooses the icon from this row's Type. An empty result is shown as an
                // empty cell.
                string iconPath = _nestDorrevikRow.GetNstTypIconStringNumber(Type);
                if (iconPath != string.Empty)
                {
                    return iconPath;
                }

                return DBNull.Value;
            }
        }

        string IDataErrorInfo.Error
        {
            // Any failing field check on PRF_ID, MAT_ID, NST_LEN, NST_WDT or NST_QTY produces the
            // generic translated message. Otherwise the row-level error is the NST_COD text, with
            // an empty string reported as no error.
            get
            {
                IDataErrorInfo iDataErrorInfo = this;

                if (iDataErrorInfo[Neststk_Row.NestDorrevikCol.PRF_ID] != null ||
                    iDataErrorInfo[Neststk_Row.NestDorrevikCol.MAT_ID] != null ||
                    iDataErrorInfo[Neststk_Row.NestDorrevikCol.NST_LEN] != null ||
                    iDataErrorInfo[Neststk_Row.NestDorrevikCol.NST_WDT] != null ||
                    iDataErrorInfo[Neststk_Row.NestDorrevikCol.NST_QTY] != null)
                {
                    return Traduction.TradWord("Autres erreurs");
                }

                string retValue =
                    iDataErrorInfo[Neststk_Row.NestDorrevikCol.NST_COD];
                return string.IsNullOrEmpty(retValue) ? null : retValue;
            }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                // A column is flagged when its value is required and missing or non-positive. Only
                // NST_COD carries a non-mandatory message. Example: NST_QTY of 0 returns the
                // translated "Veuillez saisir une valeur".
                bool isMandatory = false;
                switch (columnName)
                {
                    case "PRF_ID":
                        isMandatory = PRF_ID == DBNull.Value ||
                                      PRF_ID == null ||
                                      PRF_ID.ToInt32() <= 0;
                        break;
                    case "MAT_ID":
                        // MAT_ID is required only when the table uses DistinctMaterial.
                        isMandatory = _nestDorrevikViewTable.DistinctMaterial &&
                                      (MAT_ID == DBNull.Value ||
                                       MAT_ID == null ||
                                       MAT_ID.ToInt32() <= 0);
                        break;
                    case "NST_LEN":
                        // Because && binds tighter than ||, a DBNull length is always flagged. A
                        // length of 0 or below is flagged only when the trimmed PRF_CAT is not
                        // "OTH". Example: a length of 0 with category "OTH" passes.
                        isMandatory = NST_LEN == DBNull.Value ||
                                      Convert.ToDouble(NST_LEN) <= 0 &&
                                      PRF_CAT.ToString().Trim() != "OTH";
                        break;
                    case "NST_WDT":
                        // Width is required only for rectangle nesting; for other nesting types it
                        // is never flagged.
                        isMandatory =
                            _nestDorrevikViewTable.NestingType == NestingType.RectangleNesting &&
                            (NST_WDT == DBNull.Value ||
                             Convert.ToDouble(NST_WDT) <= 0);
                        break;
                    case "NST_QTY":
                        isMandatory = NST_QTY == DBNull.Value ||
                                      NST_QTY.ToInt32() <= 0;
                        break;
                    default:
                        isMandatory = false;
                        break;
                }

                if (isMandatory)
                {
                    return Traduction.TradWord("Veuillez saisir une valeur");
                }

                if (columnName == "NST_COD")
                {
                    // NST_COD has no mandatory rule. It returns the row's NST_ERR text, or null
                    // when there is no row or no error.
                    Neststk_Row tRow = _nestDorrevikRow;
                    return tRow?.NST_ERR?.ToString();
                }

                return null;
            }
        }

        public StockViewTable NestDorrevikViewTable => _nestDorrevikViewTable;

        public StockViewRowType Type
        {
            // Computed on every read, so adding the first element to a StockItem's
            // NestDorrevikRabViewRowList turns it from Standard into Raboutage. That also changes
            // what PRF_ID and NST_TOL accept. A subclass that is neither StockItem nor
            // StockItemRab throws.
            get
            {
                if (this is StockItem)
                {
                    if (((StockItem)this).NestDorrevikRabViewRowList != null && ((StockItem)this).NestDorrevikRabViewRowList.Count > 0)
                    {
                        return StockViewRowType.Raboutage;
                    }

                    return StockViewRowType.Standard;
                }

                if (this is StockItemRab)
                {
                    return StockViewRowType.RaboutageElement;
                }

                throw new InvalidOperationException();
            }
        }

        public Neststk_Row NestDorrevikRow => _nestDorrevikRow;

        public bool ProfileFilterRequired { get; set; }

        public bool MaterialFilterRequired { get; set; }

        /// <summary>
        /// When true, the indexer setter skips IsReadOnlyProperty. It defaults to false.
        /// </summary>
        public bool IgnoreReadOnlyProperty { get; set; } = false;

        object _prfIdOriginPart;

        public object PRF_ID_ORIGIN_PART
        {
            // Returns the explicitly stored origin profile when one is set, otherwise the current
            // PRF_ID. Assigning null or DBNull.Value restores the fallback.
            get
            {
                if (CompareFunctions.NullOrDbNull(_prfIdOriginPart))
                {
                    return PRF_ID;
                }
                else
                {
                    return _prfIdOriginPart;
                }
            }

            set { _prfIdOriginPart = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public StockViewRow(StockViewTable nestDorrevikViewTable,
            Neststk_Row nestDorrevikRow)
        {
            // Either argument being null throws before any state is touched.
            if (nestDorrevikRow == null ||
                nestDorrevikViewTable == null)
            {
                throw new ArgumentNullException();
            }

            // Both references must be assigned before UpdateProfileCatColumn and UpdateWeight,
            // which read the table's profile and material tables.
            _nestDorrevikViewTable = nestDorrevikViewTable;
            _nestDorrevikRow = nestDorrevikRow;
            UpdateProfileCatColumn();
            ProfileFilterRequired = true;
            MaterialFilterRequired = true;
            // The subscription makes each later row change flow through
            // NestDorrevikViewRowPropertyChanged. Dispose removes it.
            _nestDorrevikRow.PropertyChanged +=
                NestDorrevikViewRowPropertyChanged;
            // This runs last, so the initial weight reflects the PRF_CAT just set. At this point
            // there are normally no subscribers for its NST_PDS notification.
            UpdateWeight();
        }

        public virtual void Dispose()
        {
            // The flag is set before the row is cleared, so indexer reads return DBNull.Value
            // rather than throwing. Removing the handler stops the row from calling back into this
            // object. A second call does nothing more.
            _disposed = true;
            if (_nestDorrevikRow != null)
            {
                _nestDorrevikRow.PropertyChanged -=
                    NestDorrevikViewRowPropertyChanged;
                _nestDorrevikRow = null;
            }
        }

        public virtual bool IsMandatoryField(string columnName)
        {
            // Reports whether a column is required in principle, whatever its current value. It
            // uses the same columns and table-dependent conditions for MAT_ID and NST_WDT as the
            // IDataErrorInfo indexer.
            switch (columnName)
            {
                case "PRF_ID":
                    return true;
                case "MAT_ID":
                    return _nestDorrevikViewTable.DistinctMaterial;
                case "NST_LEN":
                    return true;
                case "NST_WDT":
                    return _nestDorrevikViewTable.NestingType == NestingType.RectangleNesting;
                case "NST_QTY":
                    return true;
                default:
                    return false;
            }
        }

        public void UpdateDisplayUnit()
        {
            // The PRF_ID notification also clears _prfDisplayCache and raises PRF_ID_DISPLAY
            // inside OnPropertyChanged. PRF_ID_DISPLAY is therefore announced twice, and the next
            // read recomputes it.
            OnPropertyChanged("PRF_ID");
            OnPropertyChanged("PRF_ID_DISPLAY");
        }

        public virtual bool IsReadOnlyProperty(string PropertyName)
        {
            // Rules are tested in order and the first one that decides wins. NST_CTL and NST_PRI
            // are always locked.
            if (PropertyName == "NST_CTL" || PropertyName == "NST_PRI")
            {
                return true;
            }

            // With a table link id set, NST_COD is locked on rows whose NST_TYP is 0, which
            // includes an empty NST_TYP column because the getter reports 0 for it.
            if (_nestDorrevikViewTable.LnkIdBranoLia > 0 &&
                NST_TYP.ToInt32() == 0 &&
                PropertyName == Neststk_Row.NestDorrevikCol.NST_COD)
            {
                return true;
            }

            // For NST_IMP 1 or 3, when link updating is off or the row is linked to the table's
            // LnkIdBranoLia, only _linkedEditableColumns stay writable and the answer is final.
            // Example: with updating off and NST_IMP 3, NST_LEN is writable but MAT_ID is locked.
            // Otherwise the checks continue.
            if ((NST_IMP.ToInt32() == 1) || (NST_IMP.ToInt32() == 3))
            {
                if (Param.UpdateDorrevikNestingLink == false ||
                    (_nestDorrevikViewTable.LnkIdBranoLia > 0 &&
                     LNK_ID.ToInt32(-1) == _nestDorrevikViewTable.LnkIdBranoLia))
                {
                    return !Enumerable.Contains(_linkedEditableColumns, PropertyName);
                }
            }

            // Once some quantity is used, the answer is final. NST_QTY stays writable. NST_LEN and
            // NST_WDT stay writable unless the table uses GestStorage. NST_COD, CTY_ID, CNT_NAM,
            // COM_ID and COM_NAM stay writable. NST_TYP is writable only while it equals
            // StockType.Stock, and every other column is locked. The NST_TYP rules for length and
            // width below are skipped.
            if (NST_USED_QTY.ToInt32() > 0)
            {
                if (PropertyName != Neststk_Row.NestDorrevikCol.NST_QTY &&
                    (_nestDorrevikViewTable.GestStorage ||
                     (PropertyName != Neststk_Row.NestDorrevikCol.NST_LEN &&
                      PropertyName != Neststk_Row.NestDorrevikCol.NST_WDT)))
                {
                    if (PropertyName != Neststk_Row.NestDorrevikCol.NST_COD &&
                        PropertyName != Neststk_Row.NestDorrevikCol.CTY_ID &&
                        PropertyName != Neststk_Row.NestDorrevikCol.CNT_NAM &&
                        PropertyName != Neststk_Row.NestDorrevikCol.COM_ID &&
                        PropertyName != Neststk_Row.NestDorrevikCol.COM_NAM)
                    {
                        return
                            PropertyName != Neststk_Row.NestDorrevikCol.NST_TYP ||
                            NST_TYP.ToEnumType<StockType>() !=
                            StockType.Stock;
                    }
                }

                return false;
            }

            // NST_LEN is writable only for NST_TYP 4, 5, 6, 10, 11 or 12. Any other type,
            // including 0, locks it.
            if (PropertyName == Neststk_Row.NestDorrevikCol.NST_LEN &&
                NST_TYP.ToInt32() != 5)
            {
                switch (NST_TYP.ToInt32())
                {
                    case 4:
                    case 6:
                    case 10:
                    case 11:
                    case 12:
                        break;
                    default:
                        return true;
                }
            }

            // NST_WDT is writable only for NST_TYP 10, 11 or 12.
            if (PropertyName == Neststk_Row.NestDorrevikCol.NST_WDT &&
                NST_TYP.ToInt32() != 10 &&
                NST_TYP.ToInt32() != 12 &&
                NST_TYP.ToInt32() != 11)
            {
                return true;
            }

            // These columns are locked whenever none of the earlier branches has already decided.
            if (PropertyName == Neststk_Row.NestDorrevikCol.NST_NOM ||
                PropertyName == Neststk_Row.NestDorrevikCol.CTY_NOM ||
                PropertyName == Neststk_Row.NestDorrevikCol.NST_TYP ||
                PropertyName == Neststk_Row.NestDorrevikCol.PRF_ID_DISPLAY ||
                PropertyName == "NST_CTL")
            {
                return true;
            }

            // These columns lock as soon as PLO_ID holds anything other than DBNull.Value, and
            // stay writable while it is DBNull.
            if (PropertyName == Neststk_Row.NestDorrevikCol.STA_ID ||
                PropertyName == Neststk_Row.NestDorrevikCol.STA_NOM ||
                PropertyName == Neststk_Row.NestDorrevikCol.MAT_ID ||
                PropertyName == Neststk_Row.NestDorrevikCol.NST_QTY ||
                PropertyName == Neststk_Row.NestDorrevikCol.MAT_NOM ||
                PropertyName == Neststk_Row.NestDorrevikCol.TRT_ID ||
                PropertyName == Neststk_Row.NestDorrevikCol.NST_CHK)
            {
                return _nestDorrevikRow.PLO_ID != DBNull.Value;
            }

            return false;
        }

        public virtual bool CanDeleteObject()
        {
            // The base class allows deletion of every row; subclasses may override this.
            return true;
        }

        public string GetFilter(string propertyName)
        {
            // Only the three key columns are accepted; any other name throws.
            if (propertyName != Neststk_Row.NestDorrevikCol.PRF_ID &&
                propertyName != Neststk_Row.NestDorrevikCol.MAT_ID &&
                propertyName != Neststk_Row.NestDorrevikCol.TRT_ID)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Builds a row-filter expression from PRF_ID, MAT_ID and TRT_ID, leaving out the
            // requested column and any empty one. Example: GetFilter("MAT_ID") with PRF_ID 12 and
            // TRT_ID 3 gives "PRF_ID = 12 AND TRT_ID = 3". When all are empty, the result is "".
            // Values are appended unquoted via ToString.
            string retValue = "";
            // Tracks whether a clause has been written yet, so " AND " goes only between clauses.
            bool first = true;
            if (!CompareFunctions.NullOrDbNull(PRF_ID) &&
                PRF_ID.ToString() != string.Empty &&
                propertyName != Neststk_Row.NestDorrevikCol.PRF_ID)
            {
                retValue += "PRF_ID = " + PRF_ID;
                first = false;
            }

            if (!CompareFunctions.NullOrDbNull(MAT_ID) &&
                MAT_ID.ToString() != string.Empty &&
                propertyName != Neststk_Row.NestDorrevikCol.MAT_ID)
            {
                if (!first)
                {
                    retValue += " AND ";
                }

                retValue += "MAT_ID = " + MAT_ID;
                first = false;
            }

            if (!CompareFunctions.NullOrDbNull(TRT_ID) &&
                TRT_ID.ToString() != string.Empty &&
                propertyName != Neststk_Row.NestDorrevikCol.TRT_ID)
            {
                if (!first)
                {
                    retValue += " AND ";
                }

                retValue += "TRT_ID = " + TRT_ID;

                first = false;
            }

            return retValue;
        }

        /// <summary>
        /// Retourne la liste des des contenu des colonnes propertyName d'une table 
        /// Nestdet filtrée a partir de les colonnes PRF_ID, MAT_ID, TRT_ID 
        /// </summary>
        public HashSet<string> GetFilterId(Nestdet_Table nestDetTable,
            string propertyName)
        {
            // The checks run in order: a null table throws ArgumentNullException; a column missing
            // from the table, or any column other than PRF_ID, MAT_ID or TRT_ID, throws
            // ArgumentOutOfRangeException.
            if (nestDetTable == null)
            {
                throw new ArgumentNullException();
            }
            else
            {
                if (!nestDetTable.GetTable().Columns.Contains(propertyName))
                {
                    throw new ArgumentOutOfRangeException();
                }
                else
                {
                    if (propertyName != Neststk_Row.NestDorrevikCol.PRF_ID &&
                        propertyName != Neststk_Row.NestDorrevikCol.MAT_ID &&
                        propertyName != Neststk_Row.NestDorrevikCol.TRT_ID)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    else
                    {
                        // The filter omits the requested column itself, so the result lists every
                        // value of that column compatible with the row's other two keys.
                        string filter = GetFilter(propertyName);
                        DataRow[] rows = nestDetTable.SelectDataRows(filter);
                        HashSet<string> retValue = new HashSet<string>();
                        for (int i = 0; i < rows.Length; i++)
                        {
                            // Values are trimmed before being added, so "5" and "5 " count once,
                            // and blank values are skipped.
                            string str = rows[i][propertyName].ToString()
                                .Trim();
                            if (str != string.Empty)
                            {
                                retValue.Add(str);
                            }
                        }

                        return retValue;
                    }
                }
            }
        }

        /// <summary>
        /// This mirrors the NST_IMP lock in IsReadOnlyProperty. Imported rows (1 or 3) can explode
        /// only when stock-link updating is on and the row is not tied to the table's LnkIdBranoLia.
        /// All other rows can always explode.
        /// </summary>
        public bool CanExplode()
        {
            if (NST_IMP.ToInt32() == 1 ||
                NST_IMP.ToInt32() == 3) // stock ou stock bon achat
            {
                if (Param.UpdateDorrevikNestingLink)
                {
                    if (_nestDorrevikViewTable.LnkIdBranoLia <= 0 ||
                        LNK_ID.ToInt32(-1) != _nestDorrevikViewTable.LnkIdBranoLia)
                    {
                        return true;
                    }
                }

                return false;
            }

            return true;
        }

        public bool IsDisplayUnitDefined()
        {
            // Answers false when there is no table; otherwise it uses the table's own answer.
            return _nestDorrevikViewTable != null && _nestDorrevikViewTable.IsDisplayUnitDefined();
        }

        /// <summary>
        /// PRF_CAT is written straight to the row, not through the indexer, so the read-only rules
        /// and IgnoreReadOnlyProperty do not apply. A positive PRF_ID must exist in ProfileTable,
        /// because the row found there is used directly.
        /// </summary>
        void UpdateProfileCatColumn()
        {
            // colonne calculée
            if (_nestDorrevikRow.PRF_ID.ToInt32() > 0)
            {
                _nestDorrevikRow.PRF_CAT =
                    _nestDorrevikViewTable.ProfileTable.FindPrimaryKey(_nestDorrevikRow.PRF_ID).PRF_CAT;
            }
            else
            {
                // A missing or non-positive profile id clears the category.
                _nestDorrevikRow.PRF_CAT = DBNull.Value;
            }
        }

        public void UpdateWeight()
        {
            // Computes the row's weight from its profile, material density, length and width, and
            // raises NST_PDS only when the value changes. With no wrapped row or no matching
            // profile, the weight is 0.
            double weight = 0;
            Profile_Row prfRow = null;
            if (_nestDorrevikRow != null &&
                (prfRow = _nestDorrevikViewTable.ProfileTable.FindPrimaryKey(_nestDorrevikRow.PRF_ID)) != null)
            {
                double densite = 7.85; // acier
                // When a material is set, its MAT_DENS replaces the default density. That material
                // must exist in MaterialTable.
                if (!_nestDorrevikRow.MAT_ID.IsNullOrDbNull())
                {
                    densite = _nestDorrevikViewTable.MaterialTable.FindPrimaryKey(_nestDorrevikRow.MAT_ID)
                        .MAT_DENS.ToDouble();
                }

                Profile_Category category =
                    prfRow.PRF_CAT.ToEnumType<Profile_Category>();
                if (category == Profile_Category.Sheet ||
                    category == Profile_Category.Plate ||
                    category == Profile_Category.Panel)
                {
                    // Flat categories prefer the stored PLO_PDS when both PLO_ID and PLO_PDS are
                    // set. Otherwise GetPlateWeight receives the density, the profile's PRF_A and
                    // the area NST_LEN × NST_WDT, for example 2000 × 1000 gives 2,000,000.
                    if (!_nestDorrevikRow.PLO_ID.IsNullOrDbNull() &&
                        !_nestDorrevikRow.PLO_PDS.IsNullOrDbNull())
                    {
                        weight = _nestDorrevikRow.PLO_PDS.ToDouble();
                    }
                    else
                    {
                        weight = PlateNestingHelper.GetPlateWeight(densite,
                            prfRow.PRF_A.ToDouble(),
                            _nestDorrevikRow.NST_LEN.ToDouble() * _nestDorrevikRow.NST_WDT.ToDouble());
                    }
                }
                else
                {
                    // Every other category delegates to the profile row, passing length, width and
                    // density.
                    weight = prfRow.GetWeight(_nestDorrevikRow.NST_LEN.ToDouble(),
                        _nestDorrevikRow.NST_WDT.ToDouble(), densite);
                }
            }

            // This is an exact double comparison, so recomputing an unchanged weight raises
            // nothing. That matters because this runs after every row change.
            if (_weight != weight)
            {
                _weight = weight;
                OnPropertyChanged("NST_PDS");
            }
        }

        protected virtual void NestDorrevikViewRowPropertyChanged(object sender,
            PropertyChangedEventArgs e)
        {
            // Each row change is re-raised under the same name, so bindings on this wrapper follow
            // the row.
            OnPropertyChanged(e.PropertyName);

            if (e.PropertyName == Neststk_Row.NestDorrevikCol.PRF_ID)
            {
                // The PRF_CAT notification goes out before UpdateProfileCatColumn writes the new
                // category, so a listener reading PRF_CAT in that callback still sees the previous
                // value.
                OnPropertyChanged(Neststk_Row.NestDorrevikCol.PRF_CAT);
            }

            if (e.PropertyName == Neststk_Row.NestDorrevikCol.PRF_ID)
            {
                UpdateProfileCatColumn();
            }

            // Runs on every change, not only on PRF_ID, MAT_ID, NST_LEN or NST_WDT; the change
            // check inside keeps it from raising NST_PDS spuriously.
            UpdateWeight();
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Raises the event, then, for PRF_ID only, clears the display cache and raises
            // PRF_ID_DISPLAY. The recursion stops there because that name is not PRF_ID.
            if (PropertyChanged != null)
            {
                PropertyChanged(this,
                    new PropertyChangedEventArgs(propertyName));
            }

            // Subscribers to the PRF_ID event run before the cache is cleared, so they may read
            // the old PRF_ID_DISPLAY. The follow-up notification signals when the fresh value is
            // available.
            if (propertyName == "PRF_ID")
            {
                _prfDisplayCache = null;
                OnPropertyChanged(Neststk_Row.NestDorrevikCol.PRF_ID_DISPLAY);
            }
        }
    }
}
