/*
 * Builds a bindable list of feedback scheduling rows, one per feedback type, from either a
 * per-item feedback table or a summed aggregate table. In Individual mode RefreshV2 walks the
 * master list of feedback types and pairs each with its matching row in the backing table, whose
 * runtime type (project, drawing, phase or job) decides the row's identifier. In Aggregate mode
 * SetAggregateFeedbackSchedulingViewDataTable loads the summed data first and
 * DoInitializeAggregateData builds rows from it. Both paths drop types through
 * IsFeedbackTypeShouldBeSkipped, which checks the company's default capacities against the
 * schedule's production entries.
 */
using System;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using NormeLin.Base.Project_Fbk_Typ;
using NormeLin.Plm.Drawing_Fbk_Typ;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Feedback.FbkTypDefaultCapacity;
using NormeLin.Plm.Feedback.FbkTypPrdScd;
using NormeLin.Plm.Job_Fbk_Typ;
using NormeLin.Plm.Phase_Fbk_Typ;



namespace NormeLin.Plm.Feedback
{
    public partial class FeedbackSchedulingView : SortableBindingList<FeedbackSchedulingViewRow>
    {
        // Names of the row's read-only columns; FDB_TYP_NAM is the row's property, the others are named after themselves (chosen).
        public const string Columns_FDB_TYP_NAM = "FDB_TYP_NAM";
        public const string Columns_DUR = "DUR";
        public const string Columns_ENDATE = "ENDATE";
        public const string Columns_FBKID = "FBKID";
        public const string Columns_PFNUM = "PFNUM";
        public const string Columns_DUE2YEST = "DUE2YEST";
        public const string Columns_ENDATETIME = "ENDATETIME";

                
        #region Fields

        /// <summary>
        /// Master list of feedback types; every rebuild iterates it, and the aggregate path falls
        /// back to it when the summed table is empty.
        /// </summary>
        private Feedback_Type_Table mFeedbackType_Table;
        /// <summary>
        /// Backing feedback table; RefreshV2, Refresh and HasPendingChanges branch on its runtime
        /// type, and it is passed to every row built here.
        /// </summary>
        private ITableForFeedbackType mFEEDBACK_TABLE;
        /// <summary>
        /// Schedule whose production entries are loaded on every rebuild to decide whether a
        /// disabled feedback type is kept.
        /// </summary>
        private int scheduleId;
        private FeedbackDataIdentifier mFeedbackDataIdentifier;
        private int? mOriginId;
        private string mOriginCaption;
        private bool mIsReadOnly;
        /// <summary>
        /// Starts false, so OriginId assignments are ignored until a caller opts in.
        /// </summary>
        private bool _allowOriginIdChangeAndResetAfterSave=false;

        private PlanProjectType mPlanProjectType;
        private FeedbackSchedulingViewMode mFeedbackSchedulingViewMode;
        /// <summary>
        /// Stays null until SetAggregateFeedbackSchedulingViewDataTable runs;
        /// DoInitializeAggregateData reads its Rows without a null check, so the load must come
        /// first.
        /// </summary>
        private DataTable mAggregateFeedbackSchedulingViewDataTable = null;


        #endregion
        
        #region Properties

        public FeedbackDataIdentifier FeedbackDataIdentifier
        {
            get { return mFeedbackDataIdentifier; }
        }


        public bool IsReadOnly
        {
            get { return mIsReadOnly; }

            set { mIsReadOnly = value; }

        }

        /// <summary>
        /// Setting this property to true indicates that a change in the Origin Id will be allowed. It is up to the client
        /// of this object to set this back to false when it is appropriate. In addition, since changing the Origin Id can
        /// make aspects of this view stale, the rows are rebuilt when OriginId is set (if this property is set to true).
        /// </summary>
        public bool AllowOriginIdChangeAndResetAfterSave
        {
            get
            {
                return _allowOriginIdChangeAndResetAfterSave;
            }
            set
            {
                _allowOriginIdChangeAndResetAfterSave = value;
            }
        }



        public int? OriginId
        {
            get
            {
                return mOriginId;
            }
            // When the flag is false the assigned value is dropped without error and the rows are
            // left as they are.
            set
            {
                if (_allowOriginIdChangeAndResetAfterSave)
                {
                    mOriginId = value;
                    // Aggregate mode must reload the summed table before rebuilding, because the
                    // table is fetched for a specific origin.
                    if (mFeedbackSchedulingViewMode == FeedbackSchedulingViewMode.Aggregate)
                    {
                        SetAggregateFeedbackSchedulingViewDataTable();
                        DoInitializeAggregateData();
                    }
                    else
                        RefreshV2(false);
                    // The permission is used up by a single assignment, so each further origin
                    // change needs the flag set again.
                    _allowOriginIdChangeAndResetAfterSave = false;
                }
            }
        }

        public FeedbackSchedulingViewMode FeedbackSchedulingViewMode
        {
            get { return mFeedbackSchedulingViewMode; }

        }

        #endregion

        #region Helpers
        /// <summary>
        /// Clears the list and rebuilds it, giving each kept feedback type the first backing-table
        /// row with the same FDB_TYP_ID, or no row when none matches. If the backing table is null
        /// or none of the four handled types, every iteration adds nothing and the list ends up
        /// empty. Each row gets -1 as its last constructor argument.
        /// </summary>
        private void RefreshV2(bool setInsertMode = false)
        {

            // Both lookups are re-fetched on every rebuild, so changes to capacities or the
            // schedule show up on the next refresh.
            FbkTypDefaultCapacity_Table fbkTypDefaultCapacityTable = FbkTypDefaultCapacity_Factory.GetByCpyId(CurrentCompany.ID);
            FbkTypPrdScd_Table fbkTypPrdSced = FbkTypPrdScd_Factory.GetBySceId(scheduleId, null);

            this.Clear();

            foreach (var f_row in mFeedbackType_Table)
            {
                if (IsFeedbackTypeShouldBeSkipped(fbkTypDefaultCapacityTable, fbkTypPrdSced, f_row.FDB_TYP_ID.ToInt32()))
                    continue;

                FeedbackSchedulingViewRow row;

                // The four branches differ only in the table type matched and the
                // FeedbackDataIdentifier passed to the row.
                if (mFEEDBACK_TABLE is Project_Fbk_Typ_Table projectFbkTypTable)
                {
                    var projectRow = projectFbkTypTable
                        .Where(pRow => pRow.FDB_TYP_ID.ToInt32() == f_row.FDB_TYP_ID.ToInt32())
                        .FirstOrDefault();
                    if (projectRow != null)
                        row = new FeedbackSchedulingViewRow(mFEEDBACK_TABLE, this, FeedbackDataIdentifier.Project,
                            f_row.FDB_TYP_ID.ToEnumType<FeedbackType>(), f_row.FDB_TYP_NAM.ToString(),
                            projectRow, setInsertMode, -1d);
                    else
                        row = new FeedbackSchedulingViewRow(mFEEDBACK_TABLE, this, FeedbackDataIdentifier.Project,
                            f_row.FDB_TYP_ID.ToEnumType<FeedbackType>(), f_row.FDB_TYP_NAM.ToString(),
                            setInsertMode, -1d);
                    Add(row);
                }
                else if (mFEEDBACK_TABLE is Drawing_Fbk_Typ_Table drawingFbktypTable)
                {
                    var drawingRow = drawingFbktypTable
                        .Where(dRow => dRow.FDB_TYP_ID.ToInt32() == f_row.FDB_TYP_ID.ToInt32())
                        .FirstOrDefault();
                    if (drawingRow != null)
                        row = new FeedbackSchedulingViewRow(mFEEDBACK_TABLE, this, FeedbackDataIdentifier.Drawing,
                            f_row.FDB_TYP_ID.ToEnumType<FeedbackType>(), f_row.FDB_TYP_NAM.ToString(),
                            drawingRow, setInsertMode, -1d);
                    else
                        row = new FeedbackSchedulingViewRow(mFEEDBACK_TABLE, this, FeedbackDataIdentifier.Drawing,
                            f_row.FDB_TYP_ID.ToEnumType<FeedbackType>(), f_row.FDB_TYP_NAM.ToString(),
                            setInsertMode, -1d);
                    Add(row);
                }
                else if (mFEEDBACK_TABLE is Phase_Fbk_Typ_Table phaseFbktypTable)
                {
                    var phaseRow = phaseFbktypTable
                        .Where(pRow => pRow.FDB_TYP_ID.ToInt32() == f_row.FDB_TYP_ID.ToInt32())
                        .FirstOrDefault();
                    if (phaseRow != null)
                        row = new FeedbackSchedulingViewRow(mFEEDBACK_TABLE, this, FeedbackDataIdentifier.Phase,
                            f_row.FDB_TYP_ID.ToEnumType<FeedbackType>(), f_row.FDB_TYP_NAM.ToString(),
                            phaseRow, setInsertMode, -1d);
                    else
                        row = new FeedbackSchedulingViewRow(mFEEDBACK_TABLE, this, FeedbackDataIdentifier.Phase,
                            f_row.FDB_TYP_ID.ToEnumType<FeedbackType>(), f_row.FDB_TYP_NAM.ToString(),
                            setInsertMode, -1d);
                    Add(row);
                }
                else if (mFEEDBACK_TABLE is Job_Fbk_Typ_Table jobFbkTypTable)
                {
                    var jobRow = jobFbkTypTable
                        .Where(jRow => jRow.FDB_TYP_ID.ToInt32() == f_row.FDB_TYP_ID.ToInt32())
                        .FirstOrDefault();
                    if (jobRow != null)
                        row = new FeedbackSchedulingViewRow(mFEEDBACK_TABLE, this, FeedbackDataIdentifier.Job,
                            f_row.FDB_TYP_ID.ToEnumType<FeedbackType>(), f_row.FDB_TYP_NAM.ToString(),
                            jobRow, setInsertMode, -1d);
                    else
                        row = new FeedbackSchedulingViewRow(mFEEDBACK_TABLE, this, FeedbackDataIdentifier.Job,
                            f_row.FDB_TYP_ID.ToEnumType<FeedbackType>(), f_row.FDB_TYP_NAM.ToString(),
                            setInsertMode, -1d);
                    Add(row);
                }
            }
        }

        /// <summary>
        /// Type id 1 is always skipped. Any other type is skipped only when the company's capacity
        /// table has a disabled entry for it and the schedule has no production entry for it. For
        /// example, type 5 disabled and absent from the schedule is skipped, while type 5 disabled
        /// but scheduled is kept. Types that are enabled, have no capacity entry, or are checked
        /// against a null capacity table are kept.
        /// </summary>
        private static bool IsFeedbackTypeShouldBeSkipped(FbkTypDefaultCapacity_Table fbkTypDefaultCapacityTable, FbkTypPrdScd_Table fbkTypPrdSced, int fbkTypId)
        {

            if (fbkTypId == 1)
            {
                return true;
            }
            if (fbkTypDefaultCapacityTable != null &&
                fbkTypDefaultCapacityTable.Any(f => f.FDB_TYP_ID.ToInt32() == fbkTypId && !f.FBD_ENABLED.ToBoolean()))
            {
                if (fbkTypPrdSced.Any(f => f.FDB_TYP_ID.ToInt32() == fbkTypId))
                {
                    return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loads the summed feedback data for the current origin, with a null origin read as 0.
        /// Only Project views with a DRAWING, PHASE or JOB plan type return normally. Every other
        /// combination falls through to the throw.
        /// </summary>
        private void SetAggregateFeedbackSchedulingViewDataTable()
        {
            if (FeedbackDataIdentifier == FeedbackDataIdentifier.Project)
            {
                switch (mPlanProjectType)
                {
                    case PlanProjectType.DRAWING:
                        mAggregateFeedbackSchedulingViewDataTable =
                            Project_Factory.GetSumOfDrawingFbkTyp(mOriginId.GetValueOrDefault(), CurrentCompany.ID);
                        return;
                    case PlanProjectType.PHASE:
                        mAggregateFeedbackSchedulingViewDataTable =
                            Project_Factory.GetSumOfPhaseFbkTyp(mOriginId.GetValueOrDefault(), CurrentCompany.ID);
                        return;
                    case PlanProjectType.JOB:
                        mAggregateFeedbackSchedulingViewDataTable =
                            Project_Factory.GetSumOfJobFbkTyp(mOriginId.GetValueOrDefault(), CurrentCompany.ID);
                        return;
                }
            }

            throw new Exception("No Default FeedbackType Datatable Found");

        }

        #endregion

        #region Refresh


        /// <summary>
        /// Has no effect in Aggregate mode.
        /// </summary>
        public void Refresh()
        {
            if (mFeedbackSchedulingViewMode == FeedbackSchedulingViewMode.Individual)
            {
                // Rejecting changes discards unsaved edits on the backing table before the rows
                // are rebuilt, so the view shows only accepted data.
                switch (mFEEDBACK_TABLE)
                {
                    case Project_Fbk_Typ_Table projectFbkTypTable:
                        projectFbkTypTable.RejectChanges();
                        break;
                    case Drawing_Fbk_Typ_Table drawingFbktypTable:
                        drawingFbktypTable.RejectChanges();
                        break;
                    case Phase_Fbk_Typ_Table phaseFbktypTable:
                        phaseFbktypTable.RejectChanges();
                        break;
                    case Job_Fbk_Typ_Table jobFbkTypTable:
                        jobFbkTypTable.RejectChanges();
                        break;
                }

                // The read-only flag is passed as the rebuild's insert-mode argument.
                RefreshV2(mIsReadOnly);
            }
        }

        /// <summary>
        /// Rebuilds the list from the summed table when it has rows, reading each row's process
        /// duration with 0.0 passed as the default. When it is empty, the method falls back to the
        /// master list with every duration set to 0. Rows from both branches are built with the
        /// insert-mode argument true.
        /// </summary>
        private void DoInitializeAggregateData()
        {
            Clear();

            FbkTypDefaultCapacity_Table fbkTypDefaultCapacityTable = FbkTypDefaultCapacity_Factory.GetByCpyId(CurrentCompany.ID);
            FbkTypPrdScd_Table fbkTypPrdSced = FbkTypPrdScd_Factory.GetBySceId(scheduleId, null);



            // Both branches filter types the same way. The first calls
            // IsFeedbackTypeShouldBeSkipped and the second inlines the same checks, so a change to
            // the skip rule has to be made in both places.
            if (mAggregateFeedbackSchedulingViewDataTable.Rows.Count > 0)
            {

                foreach (DataRow row in mAggregateFeedbackSchedulingViewDataTable.Rows)
                {
                    if (!IsFeedbackTypeShouldBeSkipped(fbkTypDefaultCapacityTable, fbkTypPrdSced, row["FDB_TYP_ID"].ToInt32()))
                    {
                        var feedbackType = row["FDB_TYP_ID"].ToEnumType<FeedbackType>();
                        // Names from the summed table have trailing whitespace trimmed, while
                        // names taken from the master list below are used as stored.
                        var miscTxt = row["FDB_TYP_NAM"].ToString().TrimEnd();
                        var processDurationUsed = row["FBD_PROCESS_DURATION"].ToDouble(0.0);

                        var addNest = new FeedbackSchedulingViewRow(mFEEDBACK_TABLE, this, mFeedbackDataIdentifier, feedbackType, miscTxt, true, processDurationUsed);
                        Add(addNest);
                    }
                }
            }
            else
            {
                foreach (var feedbackTypeRow in mFeedbackType_Table)
                {
                    if (feedbackTypeRow["FDB_TYP_ID"].ToInt32() == 1)
                        continue;
                    // A null capacity table means no type is filtered here except id 1.
                    if (fbkTypDefaultCapacityTable != null)
                    {
                        if (fbkTypDefaultCapacityTable.Any(f => f.FDB_TYP_ID.ToInt32() == feedbackTypeRow["FDB_TYP_ID"].ToInt32()
                            && f.FBD_ENABLED.ToBoolean() == false))
                        {
                            var isNotScheduled = true;
                            if (fbkTypPrdSced.Any(f =>
                                f.FDB_TYP_ID.ToInt32() == feedbackTypeRow["FDB_TYP_ID"].ToInt32()))
                            {
                                isNotScheduled = false;
                            }

                            if (isNotScheduled)
                            {
                                continue;
                            }
                        }
                    }

                    var feedbackType =
                        feedbackTypeRow["FDB_TYP_ID"]
                        .ToEnumType<FeedbackType>();
                    var miscTxt = feedbackTypeRow.FDB_TYP_NAM.ToString();
                    var processDurationUsed = 0.0;

                    var addNest = new FeedbackSchedulingViewRow(mFEEDBACK_TABLE, this,
                        mFeedbackDataIdentifier,
                        feedbackType, miscTxt, true, processDurationUsed);

                    Add(addNest);
                }
            }
        }


        #endregion


        /// <summary>
        /// Reports whether the backing table has added, modified or deleted rows, since
        /// DataTable.GetChanges returns null when there are none. A null table counts as no
        /// changes. Any other table must be a GridTable or the cast throws.
        /// </summary>
        public bool HasPendingChanges()
        {
            switch (this.mFEEDBACK_TABLE)
            {
                case null:
                    return false;
                default:
                    return ((GridTable)mFEEDBACK_TABLE).GetDataTable().GetChanges() != null;
            }

        }
    }
}
