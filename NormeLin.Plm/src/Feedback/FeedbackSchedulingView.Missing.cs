using NormeLin.Base.Project;
using NormeLin.Base.Project_Fbk_Typ;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Feedback.Feedback_Type;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback
{
    public partial class FeedbackSchedulingView
    {
        /// <summary>
        /// The view of one origin's feedback types (a drawing, a phase, a project), as 053's drawing, phase and project screens
        /// build it: the feedback types of the company, the origin's own feedback-type table, the origin row (its id, name and
        /// schedule), the mode, the plan level and whether the view is read-only. The rows are built as the class's own
        /// refreshers build them: the aggregate mode from the level's sums, the other modes from the origin's table (the
        /// read-only flag handed on as the insert mode, as Refresh does).
        /// </summary>
        public FeedbackSchedulingView(FeedbackDataIdentifier feedbackDataIdentifier, Feedback_Type_Table feedbackTypeTable,
            ITableForFeedbackType feedbackTable, IRowForFTScheduling origin, FeedbackSchedulingViewMode mode,
            PlanProjectType planProjectType, bool isReadOnly)
        {
            mFeedbackDataIdentifier = feedbackDataIdentifier;
            mFeedbackType_Table = feedbackTypeTable;
            mFEEDBACK_TABLE = feedbackTable;
            mFeedbackSchedulingViewMode = mode;
            mPlanProjectType = planProjectType;
            mIsReadOnly = isReadOnly;
            if (origin != null)
            {
                mOriginId = origin.ID.ToInt32(0);
                mOriginCaption = origin.NAM?.ToString();
                scheduleId = origin.Scheduling_ID.ToInt32(0);
            }

            if (mFeedbackSchedulingViewMode == FeedbackSchedulingViewMode.Aggregate)
            {
                SetAggregateFeedbackSchedulingViewDataTable();
                DoInitializeAggregateData();
            }
            else
                RefreshV2(mIsReadOnly);
        }
    }
}
