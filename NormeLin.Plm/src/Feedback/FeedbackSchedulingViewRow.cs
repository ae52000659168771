/*
 * Wraps one feedback-type entry of a scheduling view as a bindable row, and writes edits to its
 * Duration back into one of four feedback tables: project, drawing, phase or job. A row is built
 * either over an existing IRowForFeedbackType, or by the second constructor with no row and an id
 * taken from the view's OriginId. Setting Duration on an unlocked row converts hours to seconds
 * when hour mode is on. It then removes the matching table row for zero, updates the wrapped row,
 * or calls CreateFeedback to add or update one, and finally raises PropertyChanged. Table rows are
 * matched only by FDB_TYP_ID.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project_Fbk_Typ;
using NormeLin.Plm.Drawing_Fbk_Typ;
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Feedback
{
    public class FeedbackSchedulingViewRow : INotifyPropertyChanged, IReadOnlyPropertyObject, IFeedbackTypeObjectEntity
    {
        /// <summary>
        /// Stays -1 when the first constructor gets no row or when the row's ID does not convert to
        /// an integer.
        /// </summary>
        private int m_Id = -1;
        /// <summary>
        /// Held in seconds; the Duration property converts to and from hours when hour entry mode
        /// is on.
        /// </summary>
        private double m_duration = 0;
        private DateTime m_EndProductionDate = System.DateTime.MinValue;
        private ITableForFeedbackType m_Table = null;
        private IRowForFeedbackType m_Row = null;
        private FeedbackType m_type = FeedbackType.Undefined;
        private FeedbackSchedulingView m_parentView = null;
        private FeedbackDataIdentifier m_feedbackDataIdentifier = FeedbackDataIdentifier.Undefined;
        private string m_FDB_TYP_NAM = string.Empty;
        /// <summary>
        /// Column names that IsReadOnlyProperty reports as read-only; matching is exact string
        /// equality through Contains.
        /// </summary>
        private string[] m_ReadOnlyDescriptors =
            {
                FeedbackSchedulingView.Columns_FDB_TYP_NAM,
                FeedbackSchedulingView.Columns_DUR,
                FeedbackSchedulingView.Columns_ENDATE,
                FeedbackSchedulingView.Columns_FBKID,
                FeedbackSchedulingView.Columns_PFNUM,
                FeedbackSchedulingView.Columns_DUE2YEST,
                FeedbackSchedulingView.Columns_ENDATETIME
            };
        /// <summary>
        /// Both constructors assign this field, so callers never see the true initializer.
        /// </summary>
        private bool m_IsLocked = true;
        public FeedbackSchedulingViewRow(ITableForFeedbackType parentTable,
                                         FeedbackSchedulingView parentView,
                                         FeedbackDataIdentifier feedbackDataIdentifier,
                                         FeedbackType feedbackType,
                                         string fdbTypNam,
                                         IRowForFeedbackType rowForFeedback,
                                         bool isLocked = false,
                                         double forcedDuration = -1)
        {

            m_feedbackDataIdentifier = feedbackDataIdentifier;
            // With a null row only the identifier and the lock flag are set: id stays -1, duration
            // 0, and table and view stay null, so later Duration edits reach no table through
            // CreateFeedback or RemoveFeedback.
            if (rowForFeedback != null)
            {
                m_Id = rowForFeedback.ID.ToInt32(-1);

                // A forcedDuration of zero or more overrides the row's TIM. The default of -1
                // keeps TIM, which falls back to 0 when it does not convert.
                if (forcedDuration >= 0)
                    m_duration = forcedDuration;
                else
                    m_duration = rowForFeedback.TIM.ToDouble(0);

                m_type = feedbackType;

                m_FDB_TYP_NAM = fdbTypNam;
                m_Row = rowForFeedback;
                m_parentView = parentView;
                m_Table = parentTable;
            }
            m_IsLocked = isLocked;

        }

        public FeedbackSchedulingViewRow(ITableForFeedbackType parentTable,
                                         FeedbackSchedulingView parentView,
                                         FeedbackDataIdentifier feedbackDataIdentifier,
                                         FeedbackType feedbackType,
                                         string feedbackTypNam,
                                         bool isLocked = false,
                                         double forcedDuration = -1)
        {
            m_feedbackDataIdentifier = feedbackDataIdentifier;
            // GetValueOrDefault yields 0 when OriginId has no value. This id becomes the owner key
            // (COM_ID, DWG_ID, FAS_ID or JOB_ID) of any row that CreateFeedback adds.
            m_Id = parentView.OriginId.GetValueOrDefault();
            m_FDB_TYP_NAM = feedbackTypNam;
            m_type = feedbackType;
            m_parentView = parentView;
            m_IsLocked = isLocked;
            m_Table = parentTable;
            // Only a strictly positive value is taken, so 0 and the default of -1 both leave the
            // duration at 0. With no wrapped row, the first non-zero Duration set goes through
            // CreateFeedback.
            if (forcedDuration > 0)
                m_duration = forcedDuration;
        }

        #region Поля данных

        public int ID
        {
            get
            {
                return m_Id;
            }
        }

        public double Duration
        {
            get
            {
                // In hour mode seconds are divided by 3600 and rounded with Math.Round's default
                // round-half-to-even: 7200 gives 2, 5400 (1.5) gives 2, and 9000 (2.5) also gives
                // 2.
                return Param.PlanTimeEntryFormatMode == ValvoNia.Base.Enums.PlanTimeEntryFormatModeValues.Hours ? Math.Round(m_duration / 3600, 0) : m_duration;
            }
            set
            {
                // An edit on a locked row is dropped without raising PropertyChanged.
                if (!m_IsLocked)
                {
                    m_duration = value;
                    // Entering 3 in hour mode stores 10800 seconds. The zero test below uses the
                    // entered value, which is zero exactly when the stored one is.
                    if (Param.PlanTimeEntryFormatMode == ValvoNia.Base.Enums.PlanTimeEntryFormatModeValues.Hours)
                        m_duration = value * 3600;
                    // Zero means no feedback: RemoveFeedback deletes the table row of this type
                    // and clears m_Row.
                    if (value == 0)
                        RemoveFeedback();
                    else
                    {
                        // A wrapped row gets the seconds in TIM directly; otherwise CreateFeedback
                        // adds a table row or updates the one already present for this type. m_Row
                        // stays null after CreateFeedback, so later edits go through it again and
                        // reach the existing row instead of adding another.
                        if (m_Row != null)
                            m_Row.TIM = m_duration;
                        else
                            CreateFeedback();
                    }

                    OnPropertyChanged("Duration");
                }
            }
        }
        
        public FeedbackType FeedbackType
        {
            get { return m_type; }

        }

        public FeedbackDataIdentifier FeedbackDataIdentifier
        {
            get { return m_feedbackDataIdentifier; }

        }

        public object FDB_TYP_ID
        {
            get
            {
                // With no wrapped row, or with zero duration, the id returned is the integer value
                // of FeedbackType. RemoveFeedback runs after m_duration has become 0, and
                // CreateFeedback runs with m_Row null, so both look up table rows by
                // (int)FeedbackType.
                if ((m_Row == null || Core.Base.Extensions.ObjectExtensions.IsNullOrDbNull(m_Row)) || m_duration == 0)
                    return (int)FeedbackType;
                return m_Row.FDB_TYP_ID;
            }
            
        }

        public object FDB_TYP_NAM
        {
            get
            {
                return m_FDB_TYP_NAM;
            }
        }

        public DateTime ProductionEndDate
        {
            get
            {
                return m_EndProductionDate;
            }
        }

        public bool IsLocked
        {
            get
            {
                return m_IsLocked;
            }
        }

        /// <summary>
        /// Returns the feedback table that CreateFeedback and RemoveFeedback write to; it is null
        /// when the first constructor got no row.
        /// </summary>
        public ITableForFeedbackType GetParent
        {
            get
            {
                return m_Table;
            }
        }

        #endregion

        #region Interface INotifyPropertyChanged members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Interface IReadOnlyPropertyObject members

        public bool CanDeleteObject()
        {

            return IsLocked;
        }

        public bool IsReadOnlyProperty(string propertyName)
        {
            return m_ReadOnlyDescriptors.Contains(propertyName);
        }
        /// <summary>
        /// Контроллер фидбеков
        /// </summary>
        public FeedbackSchedulingView ParentView
        {
            get { return m_parentView; }

        }

        #endregion

        #region Class Helpers

        protected internal virtual void OnPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        /// <summary>
        /// Tests the table against four feedback table types in turn and does nothing if none
        /// matches. In each branch the first row whose FDB_TYP_ID equals this row's gets the new
        /// duration; both ids go through ToInt32(0), so ids that do not convert compare as 0. If no
        /// row matches, a new row is built on the table's DataTable with type id, duration in
        /// seconds and m_Id as owner, then added through NewRow before returning.
        /// </summary>
        void CreateFeedback()
        {
            if (m_Table is Project_Fbk_Typ_Table)
            {
                Project_Fbk_Typ_Row fbkRow = ((Project_Fbk_Typ_Table)m_Table).Where(x => x.FDB_TYP_ID.ToInt32(0) == FDB_TYP_ID.ToInt32(0)).FirstOrDefault();
                if (fbkRow == null)
                {
                    fbkRow = new Project_Fbk_Typ_Row(((Project_Fbk_Typ_Table)m_Table).GetDataTable());
                    fbkRow.FDB_TYP_ID = FDB_TYP_ID;
                    fbkRow.PFB_DUR = m_duration;
                    fbkRow.COM_ID = m_Id;
                    ((Project_Fbk_Typ_Table)m_Table).NewRow(fbkRow);
                    return;
                }
                fbkRow.PFB_DUR = m_duration;
            }
            else if (m_Table is Drawing_Fbk_Typ_Table)
            {
                Drawing_Fbk_Typ_Row fbkRow = ((Drawing_Fbk_Typ_Table)m_Table).Where(x => x.FDB_TYP_ID.ToInt32(0) == FDB_TYP_ID.ToInt32(0)).FirstOrDefault();
                if(fbkRow == null)
                {
                    fbkRow = new NormeLin.Plm.Drawing_Fbk_Typ.Drawing_Fbk_Typ_Row(((Drawing_Fbk_Typ_Table)m_Table).GetDataTable());
                    fbkRow.FDB_TYP_ID = FDB_TYP_ID;
                    fbkRow.DWG_ID = m_Id;
                    fbkRow.DFB_DUR = m_duration;
                    ((Drawing_Fbk_Typ_Table)m_Table).NewRow(fbkRow);
                    return;

                }
                fbkRow.DFB_DUR = m_duration;


            }
            else if (m_Table is NormeLin.Plm.Phase_Fbk_Typ.Phase_Fbk_Typ_Table)
            {
                NormeLin.Plm.Phase_Fbk_Typ.Phase_Fbk_Typ_Row fbkRow = ((NormeLin.Plm.Phase_Fbk_Typ.Phase_Fbk_Typ_Table)m_Table).Where(x => x.FDB_TYP_ID.ToInt32(0) == FDB_TYP_ID.ToInt32(0)).FirstOrDefault();
                if (fbkRow == null)
                {
                    fbkRow = new NormeLin.Plm.Phase_Fbk_Typ.Phase_Fbk_Typ_Row(((NormeLin.Plm.Phase_Fbk_Typ.Phase_Fbk_Typ_Table)m_Table).GetDataTable());
                    fbkRow.FDB_TYP_ID = FDB_TYP_ID;
                    fbkRow.PFB_DUR = m_duration;
                    fbkRow.FAS_ID = m_Id;
                    ((NormeLin.Plm.Phase_Fbk_Typ.Phase_Fbk_Typ_Table)m_Table).NewRow(fbkRow);
                    return;
                }
                fbkRow.PFB_DUR = m_duration;


            }else if (m_Table is NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Table)
            {
                // Job rows keep the duration in JFB_DUR and the owner in JOB_ID; the other
                // branches use PFB_DUR or DFB_DUR with COM_ID, DWG_ID or FAS_ID.
                NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Row fbkRow = ((NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Table)m_Table).Where(x => x.FDB_TYP_ID.ToInt32(0) == FDB_TYP_ID.ToInt32(0)).FirstOrDefault();
                if (fbkRow == null)
                {
                    fbkRow = new NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Row(((NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Table)m_Table).GetDataTable());
                    fbkRow.FDB_TYP_ID = FDB_TYP_ID;
                    fbkRow.JFB_DUR = m_duration;
                    fbkRow.JOB_ID = m_Id;
                    ((NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Table)m_Table).NewRow(fbkRow);
                    return;
                }
                fbkRow.JFB_DUR = m_duration;
            }
         
        }

        /// <summary>
        /// Uses the same four-way type test and FDB_TYP_ID lookup as CreateFeedback and removes
        /// only the first matching row. It clears m_Row so that the next non-zero Duration goes
        /// through CreateFeedback; when no row matches, m_Row is left as it was.
        /// </summary>
        void RemoveFeedback()
        {
            if (m_Table is Project_Fbk_Typ_Table)
            {
                Project_Fbk_Typ_Table projectFeedbackTable = (Project_Fbk_Typ_Table)m_Table;
                Project_Fbk_Typ_Row fbkRow = projectFeedbackTable.Where(x => x.FDB_TYP_ID.ToInt32(0) == FDB_TYP_ID.ToInt32(0)).FirstOrDefault();
                if (fbkRow != null)
                {
                    projectFeedbackTable.Remove(fbkRow);
                    m_Row = null;

                }
            }
            else if (m_Table is Drawing_Fbk_Typ_Table)
            {
                NormeLin.Plm.Drawing_Fbk_Typ.Drawing_Fbk_Typ_Table projectFeedbackTable = (NormeLin.Plm.Drawing_Fbk_Typ.Drawing_Fbk_Typ_Table)m_Table;
                NormeLin.Plm.Drawing_Fbk_Typ.Drawing_Fbk_Typ_Row fbkRow = projectFeedbackTable.Where(x => x.FDB_TYP_ID.ToInt32(0) == FDB_TYP_ID.ToInt32(0)).FirstOrDefault();
                if (fbkRow != null)
                {
                    projectFeedbackTable.Remove(fbkRow);
                    m_Row = null;
                }
            }
            else if (m_Table is NormeLin.Plm.Phase_Fbk_Typ.Phase_Fbk_Typ_Table)
            {
                NormeLin.Plm.Phase_Fbk_Typ.Phase_Fbk_Typ_Table projectFeedbackTable = (NormeLin.Plm.Phase_Fbk_Typ.Phase_Fbk_Typ_Table)m_Table;
                NormeLin.Plm.Phase_Fbk_Typ.Phase_Fbk_Typ_Row fbkRow = projectFeedbackTable.Where(x => x.FDB_TYP_ID.ToInt32(0) == FDB_TYP_ID.ToInt32(0)).FirstOrDefault();
                if (fbkRow != null)
                {
                    projectFeedbackTable.Remove(fbkRow);
                    m_Row = null;
                }
            }else if (m_Table is NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Table)
            {
                NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Table projectFeedbackTable = (NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Table)m_Table;
                NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Row fbkRow = projectFeedbackTable.Where(x => x.FDB_TYP_ID.ToInt32(0) == FDB_TYP_ID.ToInt32(0)).FirstOrDefault();
                if (fbkRow != null)
                {
                    projectFeedbackTable.Remove(fbkRow);
                    m_Row = null;
                }
            }
        }
        #endregion
    }
}
