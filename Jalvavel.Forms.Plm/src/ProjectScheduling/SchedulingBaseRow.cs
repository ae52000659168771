/*
 * Holds one row of a scheduling grid: each value column is an untyped object property, grouped
 * into four numbered blocks (W1 to W4) plus overall totals, with a tooltip text per block taken
 * from the array given to the constructor. Change notification goes through OnPropertyChanged.
 * ItemsWeight raises it on assignment, UpdateLateLoading raises it for each column named in
 * LateLoadingInfos, and UpdateProgressMonitor raises it for ProgressMonitor. The auto properties
 * raise nothing, so after filling them a caller must use one of those methods to refresh bound
 * views. IsReadOnlyProperty decides from the column name and the runtime row subtype which cells
 * can be edited, and CanDeleteObject refuses deletion for every row. The static GetFormattedTime
 * turns a time value into either a rounded hour count or a formatted string, depending on the
 * global time entry format parameter.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Plm;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Schedule;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TeldaRia;
using System.Collections.Concurrent;
using Jalvavel.Forms.Base;
using System.Web;
using System.Web.UI;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa.Graphics;
using Jalvavel.Forms.Plm.ProductionCapacity;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class SchedulingBaseRow : INotifyPropertyChanged, IReadOnlyPropertyObject, SOLVEVAN_LateLoading, SOLVEVAN_ProgressMonitorRow
    {
        /// <summary>
        /// Keyed progress data read and replaced through ProgressMonitor; assigning it raises no
        /// notification, so UpdateProgressMonitor has to be called afterwards for views to redraw.
        /// </summary>
        private Dictionary<string, ProgressMonitorData> progressMonitor;
        /// <summary>
        /// Backing value for ItemsWeight, which is the only data property here whose setter raises
        /// PropertyChanged itself.
        /// </summary>
        private object itemsWeight;
        /// <summary>
        /// Tooltip text per block, read by position: index 0 serves WToolTip1 through index 3 for
        /// WToolTip4; entries past index 3 are never read, and a null or shorter array yields empty
        /// strings.
        /// </summary>
        private string[] WeekToolTips;
        /// <summary>
        /// Readonly, so it can be set only by a field initializer or a constructor; SceId exposes
        /// it without a setter.
        /// </summary>
        private readonly object sceId;
        /// <summary>
        /// Readonly text returned as is by LateLoadingJoinExpression.
        /// </summary>
        private readonly string lateLoadingJoinExpression;
        /// <summary>
        /// Readonly text returned as is by JoinExpression.
        /// </summary>
        private readonly string joinExpression;
        /// <summary>
        /// Map from string keys to flags, exposed through Loaded with a plain getter and setter; no
        /// notification is raised when it is replaced.
        /// </summary>
        private Dictionary<string, bool> loaded;
        /// <summary>
        /// Flag exposed through SummaryMode; nothing in this class reads it, and setting it raises
        /// no notification.
        /// </summary>
        private bool summaryMode;

        /// <summary>
        /// The data properties below are untyped auto properties, so each column can hold a number,
        /// a formatted string (see GetFormattedTime) or null, and setting any of them raises no
        /// PropertyChanged.
        /// </summary>
        public virtual object ProcessingTimeSeconds
        {
            get;
            set;
        }

        public virtual object ID
        {
            get;
            set;
        }

        public virtual object COM_NAM
        {
            get;
            set;
        }
        public virtual object DWG_NAM
        {
            get;
            set;
        }
        public virtual object FAS_NAM
        {
            get;
            set;
        }
        public virtual object JOB_NAM
        {
            get;
            set;
        }
        public virtual object COM_FIN_PROD
        {
            get;
            set;
        }
        public virtual object DWG_LIV
        {
            get;
            set;
        }
        public virtual object JOB_LIV
        {
            get;
            set;
        }

        public virtual object FDB_TYP_ID
        {
            get;
            set;
        }

        public virtual object FDB_TYP_ID2
        {
            get;
            set;
        }

        public virtual object ProcessingTime
        {
            get;
            set;
        }

        public virtual object EstimatedTime
        {
            get;
            set;
        }

        public virtual object TimeToScheduling
        {
            get;
            set;
        }

        public virtual object ScheduledTime
        {
            get;
            set;
        }

        /// <summary>
        /// Block 1 columns; blocks 2, 3 and 4 below repeat the same seven columns with the W2, W3
        /// and W4 prefixes, and IsReadOnlyProperty treats the four blocks alike.
        /// </summary>
        public virtual object W1PossibleTime
        {
            get;
            set;
        }

        public virtual object W1UsedTime
        {
            get;
            set;
        }
        public virtual object W1ScheduledEntities
        {
            get;
            set;
        }

        public virtual object W1RealisedTime
        {
            get;
            set;
        }


        public virtual object W1AvailableTime
        {
            get;
            set;
        }

        /// <summary>
        /// Of the four LMM_DUR_W columns, each is named in LateLoadingInfos, so UpdateLateLoading
        /// re-notifies all of them, while among the block columns only four of block 1 are listed.
        /// </summary>
        public virtual object LMM_DUR_W1
        {
            get;
            set;
        }

        public virtual object W1SubContractorTime
        {
            get;
            set;
        }
        public virtual object W2PossibleTime
        {
            get;
            set;
        }

        public virtual object W2UsedTime
        {
            get;
            set;
        }
        public virtual object W2ScheduledEntities
        {
            get;
            set;
        }

        public virtual object W2RealisedTime
        {
            get;
            set;
        }


        public virtual object W2AvailableTime
        {
            get;
            set;
        }

        public virtual object LMM_DUR_W2
        {
            get;
            set;
        }

        public virtual object W2SubContractorTime
        {
            get;
            set;
        }

        public virtual object W3PossibleTime
        {
            get;
            set;
        }

        public virtual object W3UsedTime
        {
            get;
            set;
        }
        public virtual object W3ScheduledEntities
        {
            get;
            set;
        }

        public virtual object W3RealisedTime
        {
            get;
            set;
        }


        public virtual object W3AvailableTime
        {
            get;
            set;
        }

        public virtual object LMM_DUR_W3
        {
            get;
            set;
        }

        public virtual object W3SubContractorTime
        {
            get;
            set;
        }

        public virtual object W4PossibleTime
        {
            get;
            set;
        }

        public virtual object W4UsedTime
        {
            get;
            set;
        }
        public virtual object W4ScheduledEntities
        {
            get;
            set;
        }

        public virtual object W4RealisedTime
        {
            get;
            set;
        }


        public virtual object W4AvailableTime
        {
            get;
            set;
        }

        public virtual object LMM_DUR_W4
        {
            get;
            set;
        }

        public virtual object W4SubContractorTime
        {
            get;
            set;
        }

        /// <summary>
        /// LMM_DUR and LMM_DUR_SECONDS are both named in LateLoadingInfos and are re-notified by
        /// UpdateLateLoading.
        /// </summary>
        public virtual object LMM_DUR
        {
            get;
            set;
        }

        public virtual object LMM_DUR_SECONDS
        {
            get;
            set;
        }

        
        /// <summary>
        /// Read-only view of the sceId field; virtual, so a subclass may return something else.
        /// </summary>
        public virtual object SceId
        {
            get
            {
                return sceId;
            }
        }
        /// <summary>
        /// Returns the first tooltip entry, or an empty string when the array is null or empty;
        /// WToolTip2 to WToolTip4 apply the same test to indexes 1 to 3, e.g. a two-entry array
        /// gives text for 1 and 2 and "" for 3 and 4.
        /// </summary>
        public object WToolTip1
        {
            get
            {
                if (WeekToolTips != null)
                {
                    if (WeekToolTips.Length > 0)
                        return WeekToolTips[0];
                }
                return "";
            }
        }

        public object WToolTip2
        {
            get
            {
                if (WeekToolTips != null)
                    if (WeekToolTips.Length > 1)
                        return WeekToolTips[1];
                return "";
            }
        }

        public object WToolTip3
        {
            get
            {
                if (WeekToolTips != null)
                    if (WeekToolTips.Length > 2)
                        return WeekToolTips[2];
                return "";
            }
        }

        public object WToolTip4
        {
            get
            {
                if (WeekToolTips != null)
                    if (WeekToolTips.Length > 3)
                        return WeekToolTips[3];
                return "";
            }
        }

        /// <summary>
        /// Code d'erreur
        /// </summary>
        public virtual object ERROR_CODE
        {
            get;
            set;
        }

        public virtual object FEEDBACK_WEEK_MIN
        {
            get;
            set;
        }

        public virtual object LMM_DUR_TOOLTIP
        {
            get;
            set;
        }

        public virtual object FEEDBACK_WEEK_MAX
        {
            get;
            set;
        }
        
                
        
        /// <summary>
        /// Setting this raises PropertyChanged with the name "ITEMS_WEIGHT", not the property name,
        /// so only listeners that match on that column name react.
        /// </summary>
        public virtual object ItemsWeight
        {
            get
            {
                return itemsWeight;
            }
            set
            {
                itemsWeight = value;
                OnPropertyChanged("ITEMS_WEIGHT");
            }
        }

        



        /// <summary>
        /// A new list is built on every read, so changes made to the returned list are lost on the
        /// next read.
        /// </summary>
        public List<LateLoadingInfo> LateLoadingInfos
        {
            get
            {
                // Twelve column names: the six LMM_DUR columns, TimeToScheduling, ScheduledTime
                // and four block 1 columns; no column of blocks 2 to 4 other than LMM_DUR_W2 to W4
                // is listed, so those get no notification from UpdateLateLoading.
                return new List<LateLoadingInfo>() {
                    new LateLoadingInfo() { ColumnName = "LMM_DUR_SECONDS" },
                    new LateLoadingInfo() { ColumnName = "LMM_DUR" },
                    new LateLoadingInfo() { ColumnName = "LMM_DUR_W1" },
                    new LateLoadingInfo() { ColumnName = "LMM_DUR_W2" },
                    new LateLoadingInfo() { ColumnName = "LMM_DUR_W3" },
                    new LateLoadingInfo() { ColumnName = "LMM_DUR_W4" },

                    new LateLoadingInfo() { ColumnName = "TimeToScheduling" },
                      new LateLoadingInfo() { ColumnName = "ScheduledTime" },
                    new LateLoadingInfo() { ColumnName = "W1PossibleTime" },
                    new LateLoadingInfo() { ColumnName = "W1ScheduledEntities" },
                    new LateLoadingInfo() { ColumnName = "W1RealisedTime" },
                    new LateLoadingInfo() { ColumnName = "W1AvailableTime" }

                };
            }
        }

        /// <summary>
        /// Raises one PropertyChanged per listed column, twelve in all, in list order, so bound
        /// cells reread those values after they have been filled in later; with no subscribers
        /// nothing happens.
        /// </summary>
        public void UpdateLateLoading()
        {
            foreach (var InfoLigne in LateLoadingInfos)
            {
                OnPropertyChanged(InfoLigne.ColumnName);
            }
        }

        /// <summary>
        /// Virtual; the base version returns the readonly lateLoadingJoinExpression field
        /// unchanged.
        /// </summary>
        public virtual string LateLoadingJoinExpression
        {

            get
            {
                return lateLoadingJoinExpression;
            }

        }
        /// <summary>
        /// Always -1 for every row of this type.
        /// </summary>
        public int MaxQty
        {
            get { return -1; }
        }

        public virtual string JoinExpression
        {
            get
            {
                return joinExpression;
            }
        }

        /// <summary>
        /// Picks the first non-null of JOB_NAM, FAS_NAM and COM_NAM, in that order, as text; for
        /// example, JOB_NAM null and FAS_NAM "F1" give "F1", and all three null give "".
        /// </summary>
        public string Name
        {
            get
            {
                if (JOB_NAM != null)
                    return JOB_NAM.ToString();
                if (FAS_NAM != null)
                    return FAS_NAM.ToString();
                if (COM_NAM != null)
                    return COM_NAM.ToString();
                return "";
            }
        }
        
        /// <summary>
        /// Plain accessor; replacing the dictionary does not notify, so a call to
        /// UpdateProgressMonitor must follow for the indicator to redraw.
        /// </summary>
        public Dictionary<string, ProgressMonitorData> ProgressMonitor
        {
            get
            {
                return progressMonitor;
            }
            set
            {
                progressMonitor = value;
            }
        }
                       
        /// <summary>
        /// Plain accessor with no notification and no null check; callers own the dictionary they
        /// assign.
        /// </summary>
        public Dictionary<string, bool> Loaded
        {
            get
            {
                return loaded;
            }
            set
            {
                loaded = value;
            }
        }


        /// <summary>
        /// Plain accessor with no notification; nothing else in this class reads the flag.
        /// </summary>
        public bool SummaryMode
        {
            get
            {
                return summaryMode;
            }
            set
            {
                summaryMode = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Evaluated once per row, before the constructor body runs; IsReadOnlyProperty only tests
        /// it for null, and a non-null value is needed before the W columns of a summary row can be
        /// edited.
        /// </summary>
        Function currentFunction = CurrentUser.GetFunctionByType(typeof(FormProductionCapacityManager));
        /// <summary>
        /// Keeps the array reference as given; a null array is allowed and makes every WToolTip
        /// property return "".
        /// </summary>
        public SchedulingBaseRow(string[] weeksToolTips)
        {
            WeekToolTips = weeksToolTips;
        }

        /// <summary>
        /// Retourne True si la propriété du process est readOnly
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            // A null name skips every test and falls through to read-only.
            if (propertyName != null)
            {
                // The CMT and SUBCONTRACTOR columns of blocks 1 to 4 are editable only when the
                // runtime type is SchedulingFeedbackTypeRow or derives from it; e.g.
                // WEEK2_SUBCONTRACTOR on a SchedulingSummaryRow enters the block 2 branch, fails
                // the type test and ends read-only, since the else-if chain never reaches the W
                // branches.
                if (propertyName == WEEK1_USED_TIME_CMT_COLUMN || propertyName == WEEK1_POSSIBLE_TIME_CMT_COLUMN || propertyName == WEEK1_REALISED_TIME_CMT_COLUMN || propertyName == WEEK1_AVAILABLE_TIME_CMT_COLUMN || propertyName == WEEK1_SUBCONTRACTOR)
                {
                    if (this is SchedulingFeedbackTypeRow)
                        return false;
                }
                else if (propertyName == WEEK2_USED_TIME_CMT_COLUMN || propertyName == WEEK2_POSSIBLE_TIME_CMT_COLUMN || propertyName == WEEK2_REALISED_TIME_CMT_COLUMN || propertyName == WEEK2_AVAILABLE_TIME_CMT_COLUMN || propertyName == WEEK2_SUBCONTRACTOR)
                {
                    if (this is SchedulingFeedbackTypeRow)
                        return false;
                }
                else if (propertyName == WEEK3_USED_TIME_CMT_COLUMN || propertyName == WEEK3_POSSIBLE_TIME_CMT_COLUMN || propertyName == WEEK3_REALISED_TIME_CMT_COLUMN || propertyName == WEEK3_AVAILABLE_TIME_CMT_COLUMN || propertyName == WEEK3_SUBCONTRACTOR)
                {
                    if (this is SchedulingFeedbackTypeRow)
                        return false;
                }
                else if (propertyName == WEEK4_USED_TIME_CMT_COLUMN || propertyName == WEEK4_POSSIBLE_TIME_CMT_COLUMN || propertyName == WEEK4_REALISED_TIME_CMT_COLUMN || propertyName == WEEK4_AVAILABLE_TIME_CMT_COLUMN || propertyName == WEEK4_SUBCONTRACTOR)
                {
                    if (this is SchedulingFeedbackTypeRow)
                        return false;
                }

                else if (propertyName == WEEK1_USED_TIME_W_COLUMN || propertyName == WEEK1_POSSIBLE_TIME_W_COLUMN || propertyName == WEEK1_REALISED_TIME_W_COLUMN || propertyName == WEEK1_AVAILABLE_TIME_W_COLUMN)
                {
                    // The W columns are editable only when both tests hold: the current user
                    // function was found when the row was created, and this row is a
                    // SchedulingSummaryRow or derived from one; a feedback row gets read-only
                    // here.
                    if (currentFunction != null)
                    {
                        if (this is SchedulingSummaryRow)
                            return false;
                    }
                }
                else if (propertyName == WEEK2_USED_TIME_W_COLUMN || propertyName == WEEK2_POSSIBLE_TIME_W_COLUMN || propertyName == WEEK2_REALISED_TIME_W_COLUMN || propertyName == WEEK2_AVAILABLE_TIME_W_COLUMN)
                {
                    if (currentFunction != null)
                    {
                        if (this is SchedulingSummaryRow)
                            return false;
                    }
                }
                else if (propertyName == WEEK3_USED_TIME_W_COLUMN || propertyName == WEEK3_POSSIBLE_TIME_W_COLUMN || propertyName == WEEK3_REALISED_TIME_W_COLUMN || propertyName == WEEK3_AVAILABLE_TIME_W_COLUMN)
                {
                    if (currentFunction != null)
                    {
                        if (this is SchedulingSummaryRow)
                            return false;
                    }
                }
                else if (propertyName == WEEK4_USED_TIME_W_COLUMN || propertyName == WEEK4_POSSIBLE_TIME_W_COLUMN || propertyName == WEEK4_REALISED_TIME_W_COLUMN || propertyName == WEEK4_AVAILABLE_TIME_W_COLUMN)
                {
                    if (currentFunction != null)
                    {
                        if (this is SchedulingSummaryRow)
                            return false;
                    }
                }
            }
            // Every column not named above, and any named column whose test failed, is read-only.
            return true;
        }

        /// <summary>
        /// Rows of this type can never be deleted through this interface.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }
        /// <summary>
        /// timeValue is turned into a TimeSpan first. In Hours entry mode (Open in another version) the result is a number,
        /// the total hours rounded to zero decimals; otherwise it is a formatted string. Callers
        /// therefore get either a number or a string back.
        /// </summary>
        public static object GetFormattedTime(double timeValue)
        {
            // Conversion happens before the format mode is checked, so both branches work from the
            // same TimeSpan.
            TimeSpan ts = ElnoRa.LongTimeSpanEdit.ObjectToTimeSpan(timeValue, ElnoRa.ValueType.Time, true);
            // The mode is read from the global Param on every call, so changing it changes the
            // output type of later calls; e.g. a value converting to 90 minutes gives 1.5 total
            // hours, rounded to zero decimals in Hours mode.
            if (Param.PlanTimeEntryFormatMode == PlanTimeEntryFormatModeValues.Hours)
                return ValvoNia.Base.Tools.Math.Round(ts.TotalHours, 0, false);
            else
                return ConversionFunctions.TimeSpanToString(ts, true, true, false, "", true);
        }

        protected internal virtual void OnPropertyChanged(string PropertyName)
        {
            // With no subscribers the event is null, and the test avoids invoking it; virtual, so
            // a subclass can intercept every notification raised in this class.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        /// <summary>
        /// Met à jour l'indicateur de progression visuel
        /// </summary>
        public void UpdateProgressMonitor()
        {
            // Raising the event under the name "ProgressMonitor" makes bound views reread the
            // dictionary, which covers both a new dictionary and changes made inside the existing
            // one.
            OnPropertyChanged("ProgressMonitor");
        }

     

    }
}
