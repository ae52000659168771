/*
 * Wraps one data row and exposes employee columns, plus optional joined or aggregated columns, as
 * properties that read and write through the base Row indexer. Optional columns are guarded with
 * ContainProperty, so a row built from a narrower query returns DBNull.Value, 0 or null instead of
 * reading a column it lacks. Derived values are computed on each read from those columns: status
 * codes, production and operation percentages, extra duration, mood rate and mood average.
 * NbWorkingDays and EXPIRY live in fields outside the row, and setting NbWorkingDays raises change
 * notifications for the values that depend on it. The late-loading members declare one late
 * column, give the join used to fetch mood preferences, and raise notifications once that column
 * is available.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Base.Employee
{

    /// <summary>
    /// The debugger shows the DebuggerDisplay property text, and nq drops the surrounding quotes.
    /// </summary>
    [DebuggerDisplay("{this.DebuggerDisplay,nq}")]
    public class Employee_Row : Row, SOLVEVAN_LateLoading, NormeLin.Base.Resource.IRowHasLinkedResource, ValvoNia.Base.Data.IReadOnlyPropertyObject
    {
        /// <summary>
        /// Read-only, and the key test in DebuggerDisplay: a value above 0 selects the employee
        /// description.
        /// </summary>
        public object EMP_ID
        {
            get
            {
                return this["EMP_ID"];
            }
        }

        /// <summary>Comma-separated ids of the employee's linked sites (read by Employee_Table's link statements).</summary>
        public object SITE_ID_BRADAVAN
        {
            get { return this["SITE_ID_BRADAVAN"]; }
            set { this["SITE_ID_BRADAVAN"] = value; }
        }

        /// <summary>Comma-separated ids of the employee's linked calendars (read by Employee_Table's link statements).</summary>
        public object CLN_ID_BRADAVAN
        {
            get { return this["CLN_ID_BRADAVAN"]; }
            set { this["CLN_ID_BRADAVAN"] = value; }
        }

        public object EMP_REG_NUM
        {
            get
            {
                return this["EMP_REG_NUM"];
            }
            set
            {
                this["EMP_REG_NUM"] = value;
            }
        }
        public object EMP_BADGE_NUM
        {
            get
            {
                return this["EMP_BADGE_NUM"];
            }
            set
            {
                this["EMP_BADGE_NUM"] = value;
            }
        }
        public object EMP_NAME
        {
            get
            {
                return this["EMP_NAME"];
            }
            set
            {
                this["EMP_NAME"] = value;
            }
        }

        public object EMP_1ST_NAME
        {
            get
            {
                return this["EMP_1ST_NAME"];
            }
            set
            {
                this["EMP_1ST_NAME"] = value;
            }
        }

        public object EMP_DAT_IN
        {
            get
            {
                return this["EMP_DAT_IN"];
            }
            set
            {
                this["EMP_DAT_IN"] = value;
            }
        }

        public object EMP_DAT_OUT
        {
            get
            {
                return this["EMP_DAT_OUT"];
            }
            set
            {
                this["EMP_DAT_OUT"] = value;
            }
        }

        public object USR_ID
        {
            get
            {
                return this["USR_ID"];
            }
            set
            {
                this["USR_ID"] = value;
            }
        }

        public object EMP_SUPER
        {
            get
            {
                return this["EMP_SUPER"];
            }
            set
            {
                this["EMP_SUPER"] = value;
            }
        }
        /// <summary>
        /// When the row has no WAPP_NB column, the getter returns DBNull.Value and the setter
        /// silently drops the write, so IncWappNb does nothing on such rows.
        /// </summary>
        public object WAPP_NB
        {
            get
            {
                if (ContainProperty("WAPP_NB"))
                {
                    return this["WAPP_NB"];
                }
                return DBNull.Value;
            }
            set
            {
                if (ContainProperty("WAPP_NB"))
                {
                    this["WAPP_NB"] = value;
                }
            }
        }

        public object EMP_TEL
        {
            get
            {
                return this["EMP_TEL"];
            }
            set
            {
                this["EMP_TEL"] = value;
            }
        }

        public object EMP_CMT1
        {
            get
            {
                return this["EMP_CMT1"];
            }
            set
            {
                this["EMP_CMT1"] = value;
            }
        }

        public object EMP_CMT2
        {
            get
            {
                return this["EMP_CMT2"];
            }
            set
            {
                this["EMP_CMT2"] = value;
            }
        }
        public object EMP_CMT3
        {
            get
            {
                return this["EMP_CMT3"];
            }
            set
            {
                this["EMP_CMT3"] = value;
            }
        }

        public object EMP_FUNC
        {
            get
            {
                return this["EMP_FUNC"];
            }
            set
            {
                this["EMP_FUNC"] = value;
            }
        }

        public object RSC_ID
        {
            get
            {
                return this["RSC_ID"];
            }
            set
            {
                this["RSC_ID"] = value;
            }
        }

        /// <summary>
        /// The getter converts EMP_FUNC with ToEnumType and falls back to Undefined. The setter
        /// stores the enum's integer value in EMP_FUNC, not the enum itself.
        /// </summary>
        public EmployeeFunction EmployeeFunctions
        {
            get
            {
                return EMP_FUNC.ToEnumType<EmployeeFunction>(EmployeeFunction.Undefined);
            }
            set
            {
                EMP_FUNC = (int)value;
            }
        }


        /// <summary>
        /// Reads the column NB_JOB, without an S. It acts as a flag: it returns the string "1" only
        /// when the count is above 1, so 2 gives "1", while 1, 0 or a missing column give null.
        /// </summary>
        public object NB_JOBS
        {
            get
            {
                if (!base.ContainProperty("NB_JOB"))
                {
                    return null;
                }

                var nb = this["NB_JOB"].ToInt32(0);
                if (nb > 1)
                {
                    return "1";
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the fixed code 4 when VALID is above 0, and null when it is 0 or the column is
        /// absent.
        /// </summary>
        public object VALID
        {
            get
            {
                if (!base.ContainProperty("VALID"))
                {
                    return null;
                }

                var nb = this["VALID"].ToInt32(0);
                if (nb > 0)
                {
                    return 4;
                }
                return null;
            }
        }
        /// <summary>
        /// PENDING takes precedence over SM_NUM. PENDING above 0 gives 2; otherwise an SM_NUM above
        /// 0 gives 5, so PENDING 0 with SM_NUM 3 gives 5. With neither, the result is null, and a
        /// missing PENDING column gives null without checking SM_NUM.
        /// </summary>
        public object PENDING
        {
            get
            {
                if (!base.ContainProperty("PENDING"))
                {
                    return null;
                }

                var nb = this["PENDING"].ToInt32(0);
                if (nb > 0)
                {
                    return 2;
                }
                // The assignment inside the condition reuses nb for the SM_NUM value, and lockTime
                // is the threshold it must exceed.
                var lockTime = 0;
                if (base.ContainProperty("SM_NUM") && (nb = this["SM_NUM"].ToInt32(0)) > lockTime)
                {
                    return 5;
                }
                return null;
            }
        }


        /// <summary>
        /// Returns 1 when BREAK is above 0, and null otherwise or when the column is absent.
        /// </summary>
        public object BREAK
        {
            get
            {
                if (!base.ContainProperty("BREAK"))
                {
                    return null;
                }

                var nb = this["BREAK"].ToInt32(0);
                if (nb > 0)
                {
                    return 1;
                }
                return null;
            }
        }
        /// <summary>
        /// This and the next three duration getters return 0 when their column is absent, so the
        /// percentage and EXTRA_DUR arithmetic treats a missing duration as zero.
        /// </summary>
        public object ATTENDANCE_DUR
        {
            get
            {
                if (base.ContainProperty("ATTENDANCE_DUR"))
                {
                    return this["ATTENDANCE_DUR"];
                }
                return 0;
            }
        }

        public object PROD_DUR
        {
            get
            {
                if (base.ContainProperty("PROD_DUR"))
                {
                    return this["PROD_DUR"];
                }
                return 0;
            }
        }

        public object OPE_DUR
        {
            get
            {
                if (base.ContainProperty("OPE_DUR"))
                {
                    return this["OPE_DUR"];
                }
                return 0;
            }
        }

        public object COM_DUR
        {
            get
            {
                if (base.ContainProperty("COM_DUR"))
                {
                    return this["COM_DUR"];
                }
                return 0;
            }
        }


        /// <summary>
        /// Returns 0.0 unless attendance and production are both positive and attendance is
        /// strictly larger. For example, attendance 3600 and production 900 give 25. Production
        /// equal to attendance gives 0, not 100, and the result is never 100 or above.
        /// </summary>
        public object PROD_PCT
        {
            get
            {
                var result = 0d;
                if (ATTENDANCE_DUR.ToDouble(0) <= 0)
                {
                    return result;
                }

                if (PROD_DUR.ToDouble(0) <= 0)
                {
                    return result;
                }

                if (!(ATTENDANCE_DUR.ToDouble(0) > PROD_DUR.ToDouble(0)))
                {
                    return result;
                }

                result = (PROD_DUR.ToDouble(0) / ATTENDANCE_DUR.ToDouble(0)) * 100;
                return result;
            }
        }


        /// <summary>
        /// Uses the same guards as PROD_PCT with OPE_DUR in place of PROD_DUR. For example,
        /// attendance 3600 and operation 1200 give about 33.33.
        /// </summary>
        public object OPE_PCT
        {
            get
            {
                var result = 0d;
                if (ATTENDANCE_DUR.ToDouble(0) <= 0)
                {
                    return result;
                }

                if (OPE_DUR.ToDouble(0) <= 0)
                {
                    return result;
                }

                if (!(ATTENDANCE_DUR.ToDouble(0) > OPE_DUR.ToDouble(0)))
                {
                    return result;
                }

                result = (OPE_DUR.ToDouble(0) / ATTENDANCE_DUR.ToDouble(0)) * 100;
                return result;
            }
        }

        /// <summary>
        /// This and the other optional read-only columns below return DBNull.Value, not 0, when
        /// absent.
        /// </summary>
        public object EMA_ERROR
        {
            get
            {
                if (base.ContainProperty("EMA_ERROR"))
                {
                    return this["EMA_ERROR"];
                }
                return DBNull.Value;
            }
        }

        public object EMA_PRESENT
        {
            get
            {
                if (base.ContainProperty("EMA_PRESENT"))
                {
                    return this["EMA_PRESENT"];
                }
                return DBNull.Value;
            }
            set
            {
                if (base.ContainProperty("EMA_PRESENT"))
                {
                    this["EMA_PRESENT"] = value;
                }
            }
        }

        public object COM_ID
        {
            get
            {
                if (base.ContainProperty("COM_ID"))
                {   
                    return this["COM_ID"];
                }

                return DBNull.Value;
            }
        }

        public object COM_NAM
        {
            get
            {
                if (base.ContainProperty("COM_NAM"))
                {
                    return this["COM_NAM"];
                }

                return DBNull.Value;
            }
        }
        /// <summary>
        /// Reads the stored FULL_NAME column, which is separate from the computed FULL_NAME
        /// property further down.
        /// </summary>
        public object EMP_FULL_NAME
        {
            get
            {
                if (base.ContainProperty("FULL_NAME"))
                {
                    return this["FULL_NAME"];
                }

                return DBNull.Value;
            }
        }

        public object COM_EXTRA_DUR
        {
            get
            {
                if (base.ContainProperty("COM_EXTRA_DUR"))
                {
                    return this["COM_EXTRA_DUR"];
                }

                return DBNull.Value;
            }
            set
            {
                if (base.ContainProperty("COM_EXTRA_DUR"))
                {
                    this["COM_EXTRA_DUR"] = value;
                }
            }
        }


        /// <summary>
        /// Durations are passed to TimeSpan.FromSeconds, so they are treated as seconds. With
        /// attendance, production and operation columns all present, the result is attendance minus
        /// the other two, for example 28800 - (18000 + 7200) = 3600 s, which is one hour. If that
        /// difference is not positive, or attendance is 0, the result is TimeSpan.Zero.
        /// </summary>
        public TimeSpan EXTRA_DUR
        {
            get
            {
                if (base.ContainProperty("ATTENDANCE_DUR") && base.ContainProperty("PROD_DUR"))
                {
                    if (base.ContainProperty("OPE_DUR"))
                    {
                        if (ATTENDANCE_DUR.ToDouble(0) > 0 && ATTENDANCE_DUR.ToDouble(0) > (PROD_DUR.ToDouble(0) + OPE_DUR.ToDouble(0)))
                        {
                            return TimeSpan.FromSeconds(ATTENDANCE_DUR.ToDouble(0) - (PROD_DUR.ToDouble(0) + OPE_DUR.ToDouble(0)));
                        }
                        // Returning here, instead of falling through, means the COM_DUR
                        // calculation below runs only when the OPE_DUR column is absent.
                        return TimeSpan.Zero;
                    }
                }

                // This branch requires the PROD_DUR column but subtracts COM_DUR, which reads as 0
                // when its column is absent, giving the whole attendance time. For example,
                // attendance 7200 and COM_DUR 1800 give 5400 s.
                if (base.ContainProperty("ATTENDANCE_DUR") && base.ContainProperty("PROD_DUR") && ATTENDANCE_DUR.ToDouble(0) > 0 && ATTENDANCE_DUR.ToDouble(0) > COM_DUR.ToDouble(0))
                {
                    return TimeSpan.FromSeconds(ATTENDANCE_DUR.ToDouble(0) - COM_DUR.ToDouble(0));
                }

                return TimeSpan.Zero;
            }
        }

        /// <summary>
        /// The setter ignores writes when the row has no OTY_ID column, the same way WAPP_NB does.
        /// </summary>
        public object OTY_ID
        {
            get
            {
                if (ContainProperty("OTY_ID"))
                {
                    return this["OTY_ID"];
                }
                return DBNull.Value;
            }
            set
            {
                if (!base.ContainProperty("OTY_ID"))
                {
                    return;
                }
                
                this["OTY_ID"] = value;
            }
        }

        public object DAYNUM
        {
            get
            {
                if (base.ContainProperty("DAYNUM"))
                {
                    return this["DAYNUM"];
                }
                return DBNull.Value;
            }
        }

        public object WS_ID
        {
            get
            {
                if (base.ContainProperty("WS_ID"))
                {
                    return this["WS_ID"];
                }
                return DBNull.Value;
            }
        }

        public object WS_NAM
        {
            get
            {
                if (base.ContainProperty("WS_NAM"))
                {
                    return this["WS_NAM"];
                }
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Unlike the optional columns, EMD_MOOD and EMD_MOOD_PARAM are read without a
        /// ContainProperty check, and a null or DBNull value converts to 0.
        /// </summary>
        public int EMD_MOOD
        {
            get
            {
                return this["EMD_MOOD"].ToInt32(0);
            }
            set
            {
                this["EMD_MOOD"] = value;
            }
        }

        public int EMD_MOOD_PARAM
        {
            get
            {
                return this["EMD_MOOD_PARAM"].ToInt32(0);
            }
            set
            {
                this["EMD_MOOD_PARAM"] = value;
            }
        }

        /// <summary>
        /// Returns MOOD_AVERAGE as a double only when at least one mood exists and Rate is
        /// positive; otherwise it returns DBNull.Value. IsReadOnlyProperty reports it as read-only.
        /// </summary>
        public object Average_MOOD
        {
            get
            {
                if (NbMood > 0 && Rate.ToDouble(0) > 0)
                {
                    return this["MOOD_AVERAGE"].ToDouble(0.0);
                }

                return DBNull.Value;
            }
        }

        /// <summary>
        /// The share of working days that have a mood entry, as a percentage. For example, 15 moods
        /// over 20 working days give 75. When NbWorkingDays is 0 or negative it returns 100, which
        /// avoids dividing by zero. If NbMood exceeds NbWorkingDays, the value goes above 100.
        /// </summary>
        public double Rate
        {
            get
            {
                if (NbWorkingDays > 0)
                {
                    return ((double)NbMood / (double)NbWorkingDays) * 100;
                }

                return 100;
            }
        }
        public int NbMood
        {
            get
            {
                return this["NB_MOOD"].ToInt32(0);
            }
        }

        /// <summary>
        /// Held outside the data row and 0 by default, so Rate reads 100 until a caller sets
        /// NbWorkingDays.
        /// </summary>
        private int _nbWorkingDays;

        /// <summary>
        /// Setting this changes Rate and Average_MOOD, so those, StarStyle and MaximusTooltip are
        /// notified as well as the property itself.
        /// </summary>
        public int NbWorkingDays
        {
            get
            {
                return _nbWorkingDays;
            }
            set
            {
                _nbWorkingDays = value;
                NotifyPropertyChanged("NbWorkingDays");
                NotifyPropertyChanged("Rate");
                NotifyPropertyChanged("Average_MOOD");
                NotifyPropertyChanged("StarStyle");
                NotifyPropertyChanged("MaximusTooltip");
            }
        }

        /// <summary>
        /// Also kept outside the data row, with no change notification.
        /// </summary>
        private object _expiry;
        public object EXPIRY { get { return _expiry; } set { _expiry = value; } }


        /// <summary>
        /// Trims the first and last names separately, joins them with one space, then trims again
        /// so a missing part leaves no stray space. For example, an empty first name and "Dupont"
        /// give "Dupont".
        /// </summary>
        public string FULL_NAME
        {
            get
            {
                var firstname = EMP_1ST_NAME.ToTrim();
                var lastName = EMP_NAME.ToTrim();

                var name = string.Format("{0} {1}", firstname, lastName);

                return name.ToTrim();
            }
        }

        /// <summary>
        /// The first matching case wins: employee id above 0, then order id above 0 with a COM_DUR
        /// that is not null or DBNull, then order id above 0 alone, then base.ToString(). COM_DUR
        /// reads 0 when its column is absent, so the second case also covers rows that have no
        /// COM_DUR column.
        /// </summary>
        public string DebuggerDisplay
        {
            get
            {
                if (EMP_ID.ToInt32(0) > 0)
                {
                    return string.Format("Employé {0} NAME: {1} ATT_DUR: {2} PROD_DUR {3} OPE_DUR {4}", EMP_ID, EMP_NAME, ATTENDANCE_DUR, PROD_DUR, OPE_DUR);
                }

                if (COM_ID.ToInt32(0) > 0 && !COM_DUR.IsNullOrDbNull())
                {
                    return string.Format("Financial oder {0} NAME: {1} COM_DUR: {2}", COM_ID, COM_NAM, COM_DUR);
                }

                if (COM_ID.ToInt32(0) > 0)
                {
                    return string.Format("Commande {0} NAME: {1} PROD_DUR {2} OPE_DUR {3}", COM_ID, COM_NAM, PROD_DUR, OPE_DUR);
                }

                return base.ToString();
            }
        }

        /// <summary>
        /// Both constructors only forward to Row, with no extra setup here.
        /// </summary>
        public Employee_Row(DataRow dtRow) : base(dtRow)
        { }

        public Employee_Row(DataTable dt) : base(dt)
        { }

        /// <summary>
        /// Adds nb to the current count, converting DBNull or null to 0, so a first call with the
        /// default gives 1. The write goes through WAPP_NB, so it is dropped when the column is
        /// absent.
        /// </summary>
        public void IncWappNb(int nb = 1)
        {
            WAPP_NB = WAPP_NB.ToInt32(0) + nb;
        }

        /// <summary>
        /// Deliberately empty: no column receives a default value from this class.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

        #region SOLVEVAN_LateLoading Members

        /// <summary>
        /// Builds a new list on every read, containing one entry for the ComputedState column.
        /// </summary>
        public List<LateLoadingInfo> LateLoadingInfos
        {
            get
            {
                return new List<LateLoadingInfo>()
                {
                    new LateLoadingInfo(){ColumnName = "ComputedState"}
                };
            }
        }
        /// <summary>
        /// Raises a property change for each late-loaded column name so bound views re-read those
        /// values.
        /// </summary>
        public void UpdateLateLoading()
        {
            foreach (var LateLoadingInfo in LateLoadingInfos)
            {
                NotifyPropertyChanged(LateLoadingInfo.ColumnName);
            }
        }
        /// <summary>
        /// Returns a fixed left outer join from employe to emp_mood_pref on EMP_ID. Because the
        /// join is outer, employees without a mood-preference row are still returned, with NULL
        /// preference columns.
        /// </summary>
        public string LateLoadingJoinExpression
        {
            get
            {
                return string.Format(
                    @"left outer join emp_mood_pref on emp_mood_pref.EMP_ID = employe.EMP_ID"
                ,
                    EMP_ID
                );
            }
        }

        #endregion

        #region IReadOnlyPropertyObject Members

        /// <summary>
        /// Uses exact, case-sensitive string comparison. Only Average_MOOD and StarStyle are
        /// reported as read-only, and every other name, including unknown ones, gives false.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (propertyName == "Average_MOOD" || propertyName == "StarStyle")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Every employee row reports that it can be deleted, with no condition checked.
        /// </summary>
        public bool CanDeleteObject()
        {
            return true;
        }

        #endregion
    }
}
