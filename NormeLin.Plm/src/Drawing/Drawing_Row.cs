/*
 * Wraps one drawing record as a typed row object. Most properties read and write named columns
 * through the base row indexer. Weights, machining counts, scheduling bounds and the product flag
 * are kept in plain fields that callers fill by setting the properties. Optional columns are read
 * only when ContainProperty reports them, and DBNull is returned otherwise. Several getters fall
 * back from one column to another, and finally to a value from Drawing_Factory. The row also
 * raises property-change notifications for progress monitoring and late loading, reloads itself
 * from the factory by DWG_ID, and copies fields from a template drawing into child rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using Math = System.Math;

using NormeLin.Base.Feedback;
using NormeLin.Base.Project;

using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.Drawing
{
    [DebuggerDisplay("{this.DWG_ID}, {this.DWG_NAM}, {this.DWG_SRC}, {this.COM_NAM}")]
    public partial class Drawing_Row : Drawing_Base_Row, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading, IRowForFTScheduling, IReadOnlyPropertyObject
    {
        public const int MaxDrawingCount = 9999;

        /// <summary>
        /// A static list of 12 column keys shared by every instance; adding or removing an entry
        /// changes the set for all drawings at once.
        /// </summary>
        public static readonly List<String> TemplatedDrawingProperties = new List<String>()
        {
                lm.a1piri4k9d(0),
                lm.a1pirlm8r1(0 - 0 + 0),
                lm.a1piri4kkq(0 - 0 + 0),
                lm.a1piri4ktm(0),
                lm.a1pirl3pwq(0 - 0 + 0),
                lm.a1pirl3pw7(0 - 0),
                lm.a1pirl3pn3(0),
                lm.a1pirl3pne(0),
                lm.a1pirl3pn5(0 - 0 + 0),
                lm.a1pirml6of(0),
                lm.a1pirml6pd(0 - 0),
                lm.a1pirml6ow(0),

        };

        /// <summary>
        /// Progress data keyed by string, exposed through ProgressMonitor; it stays null until a
        /// caller assigns it.
        /// </summary>
        private Dictionary<String, ProgressMonitorData> _progressMonitor;
        /// <summary>
        /// These values live in fields rather than behind the row indexer, so they are set only
        /// through their properties and start as null.
        /// </summary>
        private object _weight;
        private object _weightPrd;
        private object _area;
        private object _numberOfDrillings;
        private object _numberOfMarkings;
        private object _numberOfCuttings;
        private object _numberOfCopings;
        private object _numberOfScribings;
        private object _numberOfBendings;
        private object _numberOfChamfers;
        /// <summary>
        /// Product flag read by PCE_CHK and PCE_ERR_IMP; it must be set before those getters are
        /// used, or they see it as null.
        /// </summary>
        private object _BOO_PRODUCT;
        private object _schedulingPeriodMin;
        private object _schedulingPeriodMax;
        private Dictionary<string, bool> _loaded;
        private double _partPds;

        public Drawing_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        public Drawing_Row(DataTable dt)
            : base(dt)
        {
        }

        public object COM_CAT_NAM
        {
            get { return this[lm.a1piri4kdc(0 & 0)]; }
        }

        public object COM_CAT_ID
        {
            get { return this[lm.a1piri4k6v(0 & 0)]; }
            set { this[lm.a1piri4k4d(0 ^ 0)] = value; }
        }

        public object DWG_ID
        {
            get { return this[lm.a1piri4k3n(0 - 0 + 0)]; }
        }

        public object DWG_REV
        {
            get { return this[lm.a1piri4k3d(0)]; }
            set { this[lm.a1piri4k7o(0 - 0)] = value; }
        }

        public object LAN_QTY
        {
            get { return this[lm.a1piri4k76(0 ^ 0)]; }
            set { this[lm.a1piri4icn(0 ^ 0)] = value; }
        }

        public object BOO_PRODUCT
        {
            get { return _BOO_PRODUCT; }
            set { _BOO_PRODUCT = value; }
        }
        public object COM_SRC
        {
            get { return this[lm.a1piri4icg(0)]; }
            set { this[lm.a1piri4ic6(0 - 0 + 0)] = value; }
        }
        public object DWG_SRC
        {
            get { return this[lm.a1piri4i9u(0 & 0)]; }
            set { this[lm.a1piri4i8k(0 ^ 0)] = value; }
        }
        public object REV_SRC
        {
            get { return this[lm.a1piri4i9c(0)]; }
            set { this[lm.a1piri4i9m(0)] = value; }
        }

        /// <summary>
        /// Returns DBNull for product rows (BOO_PRODUCT converting to 1), and also when the column
        /// is absent; otherwise returns the stored value.
        /// </summary>
        public object PCE_CHK
        {
            get
            {
                if (BOO_PRODUCT.ToInt32(0) == 1)
                    return DBNull.Value;

                return ContainProperty(lm.a1piri4i7a(0 ^ 0)) ? this[lm.a1piri4i7a(0 - 0)] : DBNull.Value;
            }
        }

        public object PCE_ERR_IMP
        {
            get
            {
                if (BOO_PRODUCT.ToInt32(0) == 1)
                    return DBNull.Value;

                return ContainProperty(lm.a1piri4i6o(0)) ? this[lm.a1piri4i6o(0 & 0)] : DBNull.Value;
            }
        }

        public object CNT_NAM
        {
            get
            {
                return ContainProperty(lm.a1piri4i77(0 ^ 0)) ? this[lm.a1piri4i77(0 - 0)] : DBNull.Value;
            }
        }

        public object CLI_NAM
        {
            get
            {
                return ContainProperty(lm.a1piri4ick(0)) ? this[lm.a1piri4ick(0 & 0)] : DBNull.Value;
            }
        }

        public object COM_FIN
        {
            get
            {
                return ContainProperty(lm.a1piri4igj(0 ^ 0)) ? this[lm.a1piri4igj(0 ^ 0)] : DBNull.Value;
            }
        }

        /// <summary>
        /// Prefers the first column and falls back to the second when the first holds null or
        /// DBNull. The setter writes only the key shown in the setter.
        /// </summary>
        public object DWG_MAJO
        {
            get
            {
                return (CompareFunctions.NullOrDbNull(this[lm.a1piri4idd(0 ^ 0)])) ? this[lm.a1piri4igg(0 - 0)] : this[lm.a1piri4idd(0)];
            }
            set
            {
                this[lm.a1piri4igt(0 & 0)] = value;
            }
        }

        /// <summary>
        /// Falls back to _fam_id when the column is null or DBNull. That field is -1 until
        /// SetComFamId assigns it, so unset rows report -1.
        /// </summary>
        public object FAM_ID
        {
            get
            {
                return (CompareFunctions.NullOrDbNull(this[lm.a1piri4ihn(0 & 0)])) ? _fam_id : this[lm.a1piri4ihn(0 ^ 0)];
            }
            set
            {
                this[lm.a1piri4ihu(0 ^ 0)] = value;
            }
        }

        /// <summary>
        /// Resolves in three steps: the first column if it has a value, then the second, then a
        /// degree computed by Drawing_Factory from DWG_ID. The computed value is cached in
        /// calcDegPrep so the factory is not called on every read. A null result is not cached and
        /// is fetched again on the next read.
        /// </summary>
        public object DWG_DEG_PREP
        {
            get
            {
                if (CompareFunctions.NullOrDbNull(this[lm.a1piri4ij6(0 & 0)]))
                {
                    if (CompareFunctions.NullOrDbNull(this[lm.a1piri4iia(0 - 0 + 0)]))
                    {
                        if (calcDegPrep == null)
                            calcDegPrep = Drawing_Factory.GetDrawingPreparationDegree(DWG_ID.ToInt32(0));

                        return calcDegPrep;
                    }
                    else
                        return this[lm.a1piri4iia(0)];
                }
                else
                    return this[lm.a1piri4ij6(0 ^ 0)];
            }
            set
            {
                this[lm.a1piri4iig(0)] = value;
                // Clearing the cache makes the next read of a computed degree call the factory
                // again instead of returning the old value.
                calcDegPrep = null;
            }
        }

        public object SCE_ID
        {
            get { return this[lm.a1piri4ijd(0)]; }
            set { this[lm.a1piri4ije(0 - 0)] = value; }
        }

        public object DWG_DEB_PROD
        {
            get { return this[lm.a1piri4iju(0 ^ 0)]; }
            set { this[lm.a1piri4iih(0 - 0 + 0)] = value; }
        }

        public object DWG_FIN_PROD
        {
            get { return this[lm.a1piri4ii1(0)]; }
            set { this[lm.a1piri4ihs(0 & 0)] = value; }
        }

        public object COM_MAJO
        {
            get { return this[lm.a1piri4ihe(0)]; }
            set { this[lm.a1piri4ihc(0 & 0)] = value; }
        }

        public object COM_FAM_ID
        {
            get { return this[lm.a1piri4ihj(0)]; }
            set { this[lm.a1piri4ihr(0)] = value; }
        }

        /// <summary>
        /// The setter does nothing when the column is absent, so the assignment is dropped without
        /// any error.
        /// </summary>
        public object COM_NAM
        {
            get
            {
                return ContainProperty(lm.a1piri4igb(0 ^ 0)) ? this[lm.a1piri4igb(0 ^ 0)] : DBNull.Value;
            }
            set
            {
                if (ContainProperty(lm.a1piri4ign(0 - 0 + 0)))
                {
                    this[lm.a1piri4ign(0)] = value;
                }
            }
        }

        public object COM_STD
        {
            get
            {
                return ContainProperty(lm.a1piri4iei(0 - 0)) ? this[lm.a1piri4iei(0)] : DBNull.Value;
            }
            set
            {
                if (ContainProperty(lm.a1piri4ief(0 - 0 + 0)))
                {
                    this[lm.a1piri4ief(0 ^ 0)] = value;
                }
            }
        }

        public object NES_ID
        {
            get
            {
                return ContainProperty(lm.a1piri4ieq(0)) ? this[lm.a1piri4ieq(0)] : DBNull.Value;
            }
        }

        /// <summary>
        /// Both bounds are stored as year times 100 plus week. For example, 123405 splits into year
        /// 1234 by integer division and week 5 by remainder. The null check does not treat DBNull
        /// as missing, so a DBNull bound still goes into the conversion.
        /// </summary>
        public object SCHEDULING_PERIOD
        {
            get
            {
                if (SCHEDULING_PERIOD_MAX_YEARWEEK != null && SCHEDULING_PERIOD_MIN_YEARWEEK != null)
                {
                    int min = SCHEDULING_PERIOD_MIN_YEARWEEK.ToInt32(0 & 0);
                    int max = SCHEDULING_PERIOD_MAX_YEARWEEK.ToInt32(0 - 0);

                    var weekNumberMin = WeekNumber.GetWeekNumber(min / 100, min % 100);
                    var weekNumberMax = WeekNumber.GetWeekNumber(max / 100, max % 100);

                    return FeedbackHelper.GetWeekPeriodLabel(weekNumberMin, weekNumberMax);
                }

                return null;
            }
        }

        public object SCHEDULING_PERIOD_MAX_YEARWEEK
        {
            get { return _schedulingPeriodMax; }
            set { _schedulingPeriodMax = value; }
        }

        public object SCHEDULING_PERIOD_MIN_YEARWEEK
        {
            get { return _schedulingPeriodMin; }
            set { _schedulingPeriodMin = value; }
        }

        /// <summary>
        /// Always returns -1, since 0 ^ 1 is 1.
        /// </summary>
        public int MaxQty
        {
            get
            {
                return -(0 ^ 1);
            }
        }

        /// <summary>
        /// Formats DWG_ID into a key-derived template; LateLoadingJoinExpression returns this same
        /// string.
        /// </summary>
        public string JoinExpression
        {
            get
            {
                return String.Format(lm.a1piri4ied(0 ^ 0), DWG_ID);
            }
        }

        public String Name
        {
            get
            {
                return this[lm.a1piri4iea(0)].ToString();
            }
        }

        public Dictionary<String, ProgressMonitorData> ProgressMonitor
        {
            get { return _progressMonitor; }
            set { _progressMonitor = value; }
        }

        public Dictionary<string, bool> Loaded
        {
            get { return _loaded; }
            set { _loaded = value; }
        }

        /// <summary>
        /// Raises a single change notification so bound views re-read the progress data.
        /// </summary>
        public void UpdateProgressMonitor()
        {
            NotifyPropertyChanged(lm.a1piri4ida(0));
        }

        /// <summary>
        /// Starts at -1 and changes only through ComNbRev.
        /// </summary>
        private int _ngrp = -(0 ^ 1);

        public int ComNbRev
        {
            get { return _ngrp; }
            set { _ngrp = value; }
        }

        /// <summary>
        /// True only when DWG_CATint equals 20, 60 or 70; every other category leaves the row
        /// unlocked.
        /// </summary>
        public bool Locked
        {
            get
            {
                return DWG_CATint == 20 || DWG_CATint == 60 || DWG_CATint == 70;
            }
        }

        public double PART_PDS
        {
            get { return _partPds; }
            set { _partPds = value; }
        }

        /// <summary>
        /// Rounds DWG_PDS to two decimals with midpoints away from zero, so 12.125 becomes 12.13. A
        /// zero weight returns 0 directly.
        /// </summary>
        public double TheoricalWeight
        {
            get
            {
                if (DWG_PDS.ToDouble(0d) == 0d)
                    return 0d;

                return Math.Round(DWG_PDS.ToDouble(0d), 2, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Guarding on the rounded weight also returns empty text for weights that round to zero,
        /// such as 0.004. That avoids dividing by zero or by a tiny value. The division uses the
        /// unrounded DWG_PDS: PART_PDS 1 over DWG_PDS 3 gives 33.333, which rounds to 33.33 before
        /// the suffix is added.
        /// </summary>
        public string WeightRatio
        {
            get
            {
                if (TheoricalWeight == 0d)
                    return String.Empty;

                return Math.Round(100d * PART_PDS / DWG_PDS.ToDouble(0d), 2, MidpointRounding.AwayFromZero).ToString() + lm.iwe(324544);
            }
        }

        public object WEIGHT
        {
            get { return _weight; }
            set { _weight = value; }
        }

        public object WEIGHT_PRD
        {
            get { return _weightPrd; }
            set { _weightPrd = value; }
        }

        public object AREA
        {
            get { return _area; }
            set { _area = value; }
        }

        public object NUMBEROFDRILLINGS
        {
            get { return _numberOfDrillings; }
            set { _numberOfDrillings = value; }
        }

        public object NUMBEROFMARKINGS
        {
            get { return _numberOfMarkings; }
            set { _numberOfMarkings = value; }
        }

        public object NUMBEROFCUTTINGS
        {
            get { return _numberOfCuttings; }
            set { _numberOfCuttings = value; }
        }

        public object NUMBEROFCOPINGS
        {
            get { return _numberOfCopings; }
            set { _numberOfCopings = value; }
        }

        public object NUMBEROFSCRIBINGS
        {
            get { return _numberOfScribings; }
            set { _numberOfScribings = value; }
        }

        public object NUMBEROFBENDINGS
        {
            get { return _numberOfBendings; }
            set { _numberOfBendings = value; }
        }

        public object NUMBEROFCHAMFERS
        {
            get { return _numberOfChamfers; }
            set { _numberOfChamfers = value; }
        }

        /// <summary>
        /// Fills a new row with defaults. DWG_CAT takes the configured default status when
        /// Param.DrawingStatus is set, and 40 otherwise. The creation timestamp is taken from
        /// DateTime.Now at call time.
        /// </summary>
        public override void SetDefaultValue()
        {
            this[lm.iwe(324353)] = 1;
            this[lm.iwe(324335)] = 0;
            this[lm.iwe(324375)] = 0;
            this[lm.iwe(324287)] = -1;

            if (Param.DrawingStatus)
                DWG_CAT = Param.DefDrawingStatus;
            else
                DWG_CAT = 40;

            this[lm.iwe(324278)] = DateTime.Now;

            this[lm.iwe(324250)] = Param.MefDefaultPriority;
            this[lm.iwe(324162)] = 0;
            this[lm.iwe(324238)] = 0;
            // Both assignments go through setters that skip absent columns, so they only take
            // effect when the table has these columns.
            COM_STD = 0;
            COM_NAM = String.Empty;
        }

        public bool IsUpToDate()
        {
            return base.IsUpToDate(lm.a1piri4i76(0), new string[] { lm.a1piri4ihk(0 - 0 + 0) });
        }
        public void UpdateRow()
        {
            this.UpdateRow(ViewMode: false, WithPhaseQuantity: false);
        }
        /// <summary>
        /// Reloads this row's values from the database by DWG_ID. ViewMode selects the project-view
        /// query, and only that query uses WithPhaseQuantity. DWG_ID must hold a value
        /// Convert.ToInt32 accepts, because DBNull makes it throw.
        /// </summary>
        public void UpdateRow(bool ViewMode, bool WithPhaseQuantity)
        {
            int dwgId = Convert.ToInt32(DWG_ID);

            DataRow row;
            if (ViewMode)
                row = Drawing_Factory.GetDataRowForProjectViewByDwgId(dwgId, WithPhaseQuantity);
            else
                row = Drawing_Factory.GetDataRowByDwgId(dwgId);

            UpdateWithDataRow(row, true, null);
        }
        /// <summary>
        /// Hides the base method. It changes the check state only on rows with no pending edits,
        /// then calls AcceptChanges so the change does not leave the row modified. Current values
        /// up to 3 (including null, converted with fallback 0) take the enum value directly, or
        /// DBNull for None. Higher values map Ok to 4, Warning to 5 and Error to 6, and None to 5.
        /// For example, a current value of 6 with state Ok becomes 4.
        /// </summary>
        public new void SetPartCheckState(PartCheckState state)
        {
            if (this.DataRow.RowState == DataRowState.Unchanged)
            {
                int currentState = this[lm.iwe(295167)].ToInt32(0);

                if (state == PartCheckState.None)
                {
                    if (currentState <= 3)
                        this[lm.iwe(295167)] = DBNull.Value;
                    else
                        this[lm.iwe(295167)] = 5;
                }
                else if (currentState <= 3)
                {
                    this[lm.iwe(295167)] = (int)state;
                }
                else
                {
                    // States outside Ok, Warning and Error match no case and leave the column
                    // unchanged.
                    switch (state)
                    {
                        case PartCheckState.Ok:
                            this[lm.iwe(295167)] = 4;
                            break;
                        case PartCheckState.Warning:
                            this[lm.iwe(295167)] = 5;
                            break;
                        case PartCheckState.Error:
                            this[lm.iwe(295167)] = 6;
                            break;
                    }
                }

                DataRow.AcceptChanges();
            }
        }
        /// <summary>
        /// True only when the column exists and holds something other than null or DBNull.
        /// </summary>
        public bool IsAssignedDrawingMajoCoef()
        {
            return (ContainProperty(lm.a1piri4ifj(0)) && !CompareFunctions.NullOrDbNull(this[lm.a1piri4ifj(0 & 0)]));
        }
        public bool IsAssignedDrawingFunctionalFamily()
        {
            return (ContainProperty(lm.a1piri4ifs(0 - 0)) && !CompareFunctions.NullOrDbNull(this[lm.a1piri4ifs(0 ^ 0)]));
        }
        /// <summary>
        /// A null or DBNull COM_STD counts as not a template, which keeps the enum conversion from
        /// running on an empty value.
        /// </summary>
        public bool IsTemplateDrawing()
        {
            if (COM_STD == null || COM_STD == System.DBNull.Value) return false;
            return (COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.TemplateProject);
        }

        /// <summary>
        /// Builds a new list of 12 column entries on every access, so changes to the returned list
        /// are not kept.
        /// </summary>
        public List<LateLoadingInfo> LateLoadingInfos
        {
            get
            {
                return new List<LateLoadingInfo>() { 
                    new LateLoadingInfo { ColumnName = lm.a1piri4iec(0)}, 
                    new LateLoadingInfo { ColumnName = lm.a1pirigdm(0) }, 
                    new LateLoadingInfo { ColumnName = lm.a1pirigc6(0) }, 
                    new LateLoadingInfo { ColumnName = lm.a1pirigdf(0) }, 
                    new LateLoadingInfo { ColumnName = lm.a1pirigci(0 - 0 + 0) },
                    new LateLoadingInfo { ColumnName = lm.a1pirigd2(0 - 0 + 0) },
                    new LateLoadingInfo { ColumnName = lm.a1pirigch(0 ^ 0) },
                    new LateLoadingInfo { ColumnName = lm.a1pirigd7(0) },
                    new LateLoadingInfo { ColumnName = lm.a1pirigcf(0 - 0 + 0) },
                    new LateLoadingInfo { ColumnName = lm.iwe(294967) },
                    new LateLoadingInfo { ColumnName = lm.a1pirigc7(0 - 0 + 0) },
                    new LateLoadingInfo { ColumnName = lm.a1pirigdi(0 & 0) },
                };
            }
        }

        /// <summary>
        /// Raises one change notification per late-loaded column so bound views re-read each one.
        /// </summary>
        public void UpdateLateLoading()
        {
            foreach (LateLoadingInfo info in LateLoadingInfos)
            {
                NotifyPropertyChanged(info.ColumnName);
            }
        }

        public string LateLoadingJoinExpression
        {
            get { return JoinExpression; }
        }

        private int _fam_id = -1;

        public void SetComFamId(int famId)
        {
            _fam_id = famId;
        }

        public object ID
        {
            get
            {
                return this[lm.a1pirigct(0 & 0)];
            }
        }


        public object NAM
        {
            get
            {
                // Joins two column values with a separator; DBNull values become empty text
                // through ToString.
                return this[lm.a1pirigcj(0)].ToString() + lm.a1piri4i8b(0) + this[lm.a1pirigce(0 ^ 0)].ToString();
            }
        }

        public object END_DAT
        {
            get
            {
                return this[lm.a1piri4i98(0)];
            }
        }

        public object Scheduling_ID
        {
            get
            {
                return this[lm.iwe(295851)];
            }
            set
            {
                // This compares the boxed values with Equals, so an equal value in a new box is
                // not written again. The getter reads a different key from the one written here.
                if (!object.Equals(value, this[lm.iwe(295842)]))
                {
                    this[lm.iwe(295842)] = value;
                }
            }
        }

        public object ComCalcProd
        {
            get { return 0; }
        }

        /// <summary>
        /// Only two properties can be editable. The first is editable when Param.bQuantitePlan is
        /// set. The second is editable when the owning table is a Drawing_Table that allows
        /// priority edits. Every other property, and the second one on any other table, is
        /// read-only.
        /// </summary>
        bool IReadOnlyPropertyObject.IsReadOnlyProperty(String a)
        {
            if (a == lm.a1piri4i6c(0))
            {
                return !Param.bQuantitePlan;
            }

            if (a == lm.a1pirlye9q(0))
            {
                Drawing_Table dt = this.Table as Drawing_Table;
                
                if (dt != null)
                    return !dt.CanEditPriorities;
            }

            return true;
        }

        bool IReadOnlyPropertyObject.CanDeleteObject() {
            return true;
        }

        /// <summary>
        /// Copies descriptive fields from the template drawing into this child row. Names are
        /// compared after trimming, so a difference only in surrounding spaces leaves DWG_NAM and
        /// DWG_SRC as they are. When the names differ, DWG_SRC is set to the template's name, not
        /// to the template's DWG_SRC.
        /// </summary>
        public void UpdateChildRow(Drawing_Row templateDrawingRow, Boolean qtyUpdate)
        {
            if (!DWG_NAM.ToString().Trim().Equals(templateDrawingRow.DWG_NAM.ToString().Trim()))
            {
                DWG_NAM = templateDrawingRow.DWG_NAM;
                DWG_SRC = templateDrawingRow.DWG_NAM;
            }
            
            MAT_ID = templateDrawingRow.MAT_ID;

            TRT_ID = templateDrawingRow.TRT_ID;
            PNT_ID = templateDrawingRow.PNT_ID;
            DWG_DES = templateDrawingRow.DWG_DES;
            DWG_RES = templateDrawingRow.DWG_RES;
            DWG_CMT1 = templateDrawingRow.DWG_CMT1;
            DWG_CMT2 = templateDrawingRow.DWG_CMT2;
            DWG_CMT3 = templateDrawingRow.DWG_CMT3;
            DWG_MAJO = templateDrawingRow.DWG_MAJO;
            COM_CAT_ID = templateDrawingRow.COM_CAT_ID;

            // Quantity is copied only on request, so a child row can keep its own quantity while
            // its other fields follow the template.
            if (qtyUpdate)
            {
                this.DWG_QTY = templateDrawingRow.DWG_QTY;
            }
        }
    }
}
