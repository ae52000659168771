/*
 * Wraps one planning-project data row as typed properties, each reading or writing a column
 * through the base indexer with a key from lm.iwe. Some properties are derived rather than stored:
 * PLP_TIM converts between PLP_PDS and PLP_PROD_CAPACITY, PLP_MODE and BindingType classify the
 * row by which foreign ids are set, and PLP_STATE compares two dates against
 * Param.PlanProjectCriticalDuration. NotifyPropertyChanged forwards change notices between related
 * names, and the fillLocked field stops two of those names from re-notifying each other without
 * end. The two interface methods tell callers which field is mandatory and which are read-only,
 * with read-only state depending on PLP_STD, CNT_ID and COM_ID.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Plan.PlanningProject
{
    public class  PlanningProject_Row : Row, IMandatoryPropertyObject, IReadOnlyPropertyObject
    {
        #region Db properties

        public object  PLP_ID
        {
            get { return this[lm.iwe(1194070)]; }
            set { this[lm.iwe(1194044)] = value; }
        }

        public object  PLP_NAM
        {
            get
            {
                return this[lm.iwe(1194859)];
            }
            set
            {
                this[lm.iwe(1194828)] = value;
            }
        }

        public object CPY_ID
        {
            get
            {
                return this[lm.iwe(1194820)];
            }
            set
            {
                this[lm.iwe(1194843)] = value;
            }
        }

        public object CNT_ID
        {
            get
            {
                return this[lm.iwe(1194834)];
            }
            set
            {
                this[lm.iwe(1194793)] = value;
            }
        }

        public object COM_ID
        {
            get
            {
                return this[lm.iwe(1194784)];
            }
            set
            {
                this[lm.iwe(1194791)] = value;
            }
        }

        public object MEF_ID
        {
            get
            {
                return this[lm.iwe(1194814)];
            }
            set
            {
                this[lm.iwe(1194805)] = value;
            }
        }

        public object NES_ID
        {
            get
            {
                return this[lm.iwe(1194764)];
            }
            set
            {
                this[lm.iwe(1194779)] = value;
            }
        }

        public object PLP_DES
        {
            get
            {
                return this[lm.iwe(1195456)];
            }
            set
            {
                this[lm.iwe(1195476)] = value;
            }
        }

        public object PLP_CMT1
        {
            get
            {
                return this[lm.iwe(1195436)];
            }
            set
            {
                this[lm.iwe(1195557)] = value;
            }
        }

        public object PLP_CMT2
        {
            get
            {
                return this[lm.iwe(1195529)];
            }
            set
            {
                this[lm.iwe(1195522)] = value;
            }
        }

        public object PLP_CMT3
        {
            get
            {
                return this[lm.iwe(1195547)];
            }
            set
            {
                this[lm.iwe(1195540)] = value;
            }
        }

        public object PLP_PDS
        {
            get
            {
                return this[lm.iwe(1229293)];
            }
            set
            {
                this[lm.iwe(1229252)] = value;
            }
        }

        /// <summary>
        /// Derived, not stored: reads PLP_PDS divided by PLP_PROD_CAPACITY, e.g. PLP_PDS 7 with no
        /// stored capacity gives 7 / 3.5 = 2. A zero capacity yields DBNull instead of dividing by
        /// zero.
        /// </summary>
        public object PLP_TIM
        {
            get
            {
                if (PLP_PROD_CAPACITY.ToDouble() == 0)
                    return DBNull.Value;
                else
                    return PLP_PDS.ToDouble() / PLP_PROD_CAPACITY.ToDouble();
            }
            // Inverse of the getter: the value is multiplied by the capacity and written into
            // PLP_PDS, e.g. 4 with capacity 3.5 stores 14. With zero capacity PLP_PDS is cleared
            // to DBNull.
            set
            {
                if (PLP_PROD_CAPACITY.ToDouble() == 0)
                    PLP_PDS = DBNull.Value;
                else
                    PLP_PDS = value.ToDouble() * PLP_PROD_CAPACITY.ToDouble();
            }
        }

        public object PLP_STD
        {
            get
            {
                return this[lm.iwe(1229227)];
            }
            set
            {
                this[lm.iwe(1229241)] = value;
            }
        }

        public object PLP_CHK
        {
            get
            {
                return this[lm.iwe(1229233)];
            }
            set
            {
                this[lm.iwe(1229193)] = value;
            }
        }

        /// <summary>
        /// A DBNull column reads as the fixed fallback 3.5, so PLP_TIM always has a divisor when
        /// the column is empty.
        /// </summary>
        public object PLP_PROD_CAPACITY
        {
            get
            {
                if (this[lm.iwe(1229185)] == DBNull.Value)
                    return 3.5;
                return this[lm.iwe(1229185)];
            }
            set
            {
                this[lm.iwe(1229203)] = value;
            }
        }

        public object PLP_LOCK
        {
            get
            {
                return this[lm.iwe(1229157)];
            }
            set
            {
                this[lm.iwe(1229182)] = value;
            }
        }

        /// <summary>
        /// Returns DBNull when the loaded data does not contain this column, so rows filled without
        /// it can still be read. COM_NAM_LIST, PLP_START and PLP_FINISH follow the same pattern.
        /// </summary>
        public object CNT_NAM_LIST
        {
            get
            {
                if (ContainProperty(lm.iwe(1229175)))
                    return this[lm.iwe(1229175)];
                return DBNull.Value;
            }
        }

        public object COM_NAM_LIST
        {
            get
            {
                if (ContainProperty(lm.iwe(1229124)))
                    return this[lm.iwe(1229124)];
                return DBNull.Value;
            }
        }

        public object PLP_START
        {
            get
            {
                if (ContainProperty(lm.iwe(1229102)))
                    return this[lm.iwe(1229102)];
                return DBNull.Value;
            }
        }

        public object PLP_FINISH
        {
            get
            {
                if (ContainProperty(lm.iwe(1229071)))
                    return this[lm.iwe(1229071)];
                return DBNull.Value;
            }
        }

        public object HAS_TASK_ITEM
        {
            get
            {
                return this[lm.iwe(1229043)];
            }
        }

        /// <summary>
        /// 0 when neither MEF_ID nor NES_ID is set, otherwise 1. CNT_ID and COM_ID play no part in
        /// this value.
        /// </summary>
        public object PLP_MODE
        {
            get
            {
                if (MEF_ID.IsNullOrDbNull() && NES_ID.IsNullOrDbNull())
                    return 0;
                return 1;
            }
        }

        /// <summary>
        /// Undefined unless the reference-date column exists and holds a value. Otherwise
        /// PLP_FINISH is compared with that date: at or after it gives critical, within the
        /// critical window just before it gives alert, and earlier gives normal.
        /// </summary>
        public object PLP_STATE
        {
            get
            {
                if (ContainProperty(lm.iwe(1228993)) && !this[lm.iwe(1228993)].IsNullOrDbNull())
                {
                    var nCriticalDuration = Param.PlanProjectCriticalDuration;

                    // A negative setting is treated as zero, which leaves no alert window, so only
                    // normal or critical can result.
                    if (nCriticalDuration < 0)
                        nCriticalDuration = 0;

                    var dtNow       = PLP_FINISH.ToDateTime();
                    var dtFinished  = this[lm.iwe(1228993)].ToDateTime();
                    var dtCritical  = dtFinished - TimeSpan.FromDays(nCriticalDuration);

                    // Example: with a duration of 5, a reference date D and a finish of D minus 2
                    // days, finish is at or after D minus 5 but before D, so the state is alert.
                    if (dtNow >= dtCritical)
                    {
                        if (dtNow < dtFinished)
                            return Enums.planningProjectState.alert;
                        else
                            return Enums.planningProjectState.critical;
                    }

                    return Enums.planningProjectState.normal;
                }

                return Enums.planningProjectState.undefined;
            }
        }

        /// <summary>
        /// True when its backing column holds any value other than DBNull.
        /// </summary>
        public bool CustomProductionCapacity
        {
            get
            {
                return (this[lm.iwe(1229976)] != DBNull.Value);
            }
        }


        #endregion

        #region Col get
        /// <summary>
        /// The ids are tested in a fixed order, so the first one set wins: a row with both COM_ID
        /// and CNT_ID reports Project. Null means none of the four ids is set.
        /// </summary>
        public PlanningProjectBindingType BindingType
        {
            get
            {
                if (!COM_ID.IsNullOrDbNull())
                    return PlanningProjectBindingType.Project;
                if (!CNT_ID.IsNullOrDbNull())
                    return PlanningProjectBindingType.Contract;
                if (!MEF_ID.IsNullOrDbNull())
                    return PlanningProjectBindingType.FabJob;
                if (!NES_ID.IsNullOrDbNull())
                    return PlanningProjectBindingType.Nesting;
                return PlanningProjectBindingType.Null;
            }
        }

        public PlanningProjectMode Mode
        {
            get
            {
                return (PlanningProjectMode)PLP_MODE;
            }
        }

        /// <summary>
        /// Enabled is the negation of the row's own read-only check for the name this uses;
        /// ComIdIsEnabled works the same way with its own name.
        /// </summary>
        public bool CntIdIsEnabled
        {
            get
            {
                return !((IReadOnlyPropertyObject)this).IsReadOnlyProperty(lm.iwe(1229947));
            }
        }

        public bool ComIdIsEnabled
        {
            get
            {
                return !((IReadOnlyPropertyObject)this).IsReadOnlyProperty(lm.iwe(1229938));
            }
        }

        #endregion

        #region private fields
        /// <summary>
        /// Starts true so change notices cascade. It is cleared only while one of the two
        /// cross-linked names notifies its partner, which stops the partner from sending the notice
        /// straight back.
        /// </summary>
        private bool fillLocked = true;
        #endregion

        #region constructors
        public PlanningProject_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        public PlanningProject_Row(DataTable dt)
            : base(dt)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initial values for a new row: an empty name and zero for PLP_STD, PLP_CHK and PLP_LOCK.
        /// </summary>
        public override void SetDefaultValue()
        {
            PLP_NAM = "";
            PLP_STD = 0;
            PLP_CHK = 0;
            PLP_LOCK = 0;
        }

        /// <summary>
        /// The base notice is always raised first. Dependent names are notified only while
        /// fillLocked is true, so a notice raised from inside the cross-link below passes through
        /// without cascading further.
        /// </summary>
        protected override void NotifyPropertyChanged(string sProp)
        {
            base.NotifyPropertyChanged(sProp);

            if (fillLocked)
            {
                if (sProp == lm.iwe(1229889))
                {
                    NotifyPropertyChanged(lm.iwe(1229905));
                }

                if (sProp == lm.iwe(1229857))
                {
                    NotifyPropertyChanged(lm.iwe(1229875));
                }

                if (sProp == lm.iwe(1230842))
                {
                    NotifyPropertyChanged(lm.iwe(1230602));
                    NotifyPropertyChanged(lm.iwe(1230617));
                }

                // This name and the one in the next block notify each other. fillLocked is cleared
                // around the inner call and set back afterwards; without that, each call would
                // re-enter the other until the stack overflows.
                if (sProp == lm.iwe(1230589))
                {
                    NotifyPropertyChanged(lm.iwe(1230602));

                    fillLocked = false;

                    NotifyPropertyChanged(lm.iwe(1231359));

                    fillLocked = true;
                }

                if (sProp == lm.iwe(1231359))
                {
                    NotifyPropertyChanged(lm.iwe(1230617));

                    fillLocked = false;

                    NotifyPropertyChanged(lm.iwe(1230589));

                    fillLocked = true;
                }
            }
        }
        #endregion

        #region IMandatoryPropertyObject Membres

        /// <summary>
        /// Exactly one field name is reported as mandatory; every other name is optional.
        /// </summary>
        bool IMandatoryPropertyObject.IsMandatoryField(string sFieldName)
        {
            return sFieldName == lm.iwe(1231270);
        }

        #endregion

        #region IReadOnlyPropertyObject Membres

        /// <summary>
        /// The first block of names is read-only in every case. The two names after it depend on
        /// the row's current values, and any other name is writable.
        /// </summary>
        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string sName)
        {
            if (sName == lm.iwe(1231114))
                return true;
            if (sName == lm.iwe(1231046))
                return true;
            if (sName == lm.iwe(1231060))
                return true;
            if (sName == lm.iwe(1231010))
                return true;
            if (sName == lm.iwe(1231060))
                return true;
            // Read-only once PLP_STD or the second checked column is above zero; otherwise
            // read-only only when CNT_ID is set.
            if (sName == lm.iwe(1231033))
            {
                if (PLP_STD.ToInt32(-1) > 0)
                    return true;
                if (this[lm.iwe(1231024)].ToInt32(-1) > 0)
                    return true;
                if (CNT_ID.IsNullOrDbNull())
                    return false;
                return true;
            }
            // Same rule as the block above, except that the fallback test uses COM_ID instead of
            // CNT_ID.
            if (sName == lm.iwe(1230977))
            {
                if (PLP_STD.ToInt32(-1) > 0 || this[lm.iwe(1231024)].ToInt32(-1) > 0)
                    return true;
                if (COM_ID.IsNullOrDbNull())
                    return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletion is always allowed, whatever the row holds.
        /// </summary>
        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            return true;
        }
        #endregion
    }
}
