/*
 * Normalises the filters of a feedback alarm and message analysis query once, in the constructor,
 * and then exposes them through get-only properties. The constructor turns the workstation list
 * into a set and treats a -1 or 0 entry as no filter. It then decides from the query mode, single
 * workstation and company whether data for all workstations is needed, and reconciles the single
 * workstation with the set. Nothing is recalculated after construction.
 */
using ZalneBex.Enums.Analysis;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Objects.Analysis
{
    public class FeedbackCslAlarmMessageQueryObject : IFeedbackCslAlarmMessageQueryObject, ILogicObject
    {
        /// <summary>
        /// Defaults of -1 and null mean no company, no single workstation and no workstation list.
        /// Example: ByWorkstation mode with ids {3, 7} needs no all-workstation data, but the count
        /// of 2 resets the single workstation to -1. Any other mode with no ids, no company and
        /// single workstation 5 keeps 5 and yields the set {5}.
        /// </summary>
        public FeedbackCslAlarmMessageQueryObject(FeedbackAnalysisStatMode feedbackAnalysisStatMode,
                                                  FeedbackCslDataViewQuery feedbackCslDataViewQuery,
                                                  FeedbackAnalysisQueryMode feedbackAnalysisQueryMode,
                                                  IEnumerable<IAnalysisPeriod> analysisPeriods,
                                                  int companyId = -1,
                                                  int uniqueWorkstationId = -1,
                                                  int[] workstationIds = null)
        {
            this.feedbackAnalysisStatMode = feedbackAnalysisStatMode;
            this.feedbackCslDataViewQuery = feedbackCslDataViewQuery;
            this.uniqueWorkstationId = uniqueWorkstationId;
            this.feedbackAnalysisQueryMode = feedbackAnalysisQueryMode;
            this.companyId = companyId;
            analysisPeriodCollection = analysisPeriods;

            if (!(workstationIds is null))
            {
                // Duplicates collapse here, so ByWorkstation mode counts distinct ids: {4, 4} is
                // one id, not two.
                var workstationIdHashset = workstationIds.ToHashSet();

                // A -1 or 0 anywhere in the list means every workstation, so the whole set is
                // emptied even if real ids sit beside it.
                if (workstationIdHashset.Contains(-1) || workstationIdHashset.Contains(0))
                {
                    workstationIdHashset.Clear();
                }
                this.workstationIds = workstationIdHashset;

            }
            else
            {
                this.workstationIds = new HashSet<int>();
            }

            // Must run after all the fields above are assigned, since it reads the mode, the
            // normalised set, the single workstation and the company.
            requestDataForAllWorkstations = NeedToGetDataFormAllWorkstation();

            // A single workstation id only stands when the set holds at most one id and data is
            // not needed for all workstations.
            if (requestDataForAllWorkstations || this.workstationIds.Count > 1)
            {
                this.uniqueWorkstationId = -1;
            }

            // Check if one workstation is on the way of only
            if (this.uniqueWorkstationId > 0)
            {
                // Does workstations has at least one element
                if (!(this.workstationIds.Count > 0))
                {
                    // Copying the single id into an empty set lets consumers filter on
                    // WorkstationIds alone. A set that already holds one id is left as it is, even
                    // if that id differs from the single workstation.
                    this.workstationIds.Add(this.uniqueWorkstationId);
                }
            }
        }

        /// <summary>
        /// ByWorkstation mode decides on the set size alone and ignores company and single
        /// workstation. Otherwise a positive single workstation or a positive company each narrow
        /// the request, and all-workstation data is needed only when neither is present.
        /// </summary>
        private bool NeedToGetDataFormAllWorkstation()
        {
            // In case of workstation mode (user only want 2 workstation to be compared)
            if(feedbackAnalysisQueryMode == FeedbackAnalysisQueryMode.ByWorkstation)
            {
                // if one workstation is off of the need to get data from all workstation
                return workstationIds.Count != 2;
 
            } 

            // in case of workstation mode calculation count == 0 and uniqueWorkstationId != -1
            if(uniqueWorkstationId > 0)
            {
                return false;
            }

            if(companyId > 0)
            {
                return false;
            }

            return true;
        }

        public FeedbackAnalysisStatMode FeedbackAnalysisStatMode
        {
            get
            {
                return feedbackAnalysisStatMode;
            }
        }

        public FeedbackCslDataViewQuery FeedbackCslDataViewQuery
        {
            get
            {
                return feedbackCslDataViewQuery;
            }
        }

        public int CompanyId 
        { 
            get 
            { 
                return companyId; 
            } 
        }

        public HashSet<int> WorkstationIds
        {
            get
            {
                return workstationIds;
            }
        }

        public IEnumerable<IAnalysisPeriod> AnalysisPeriods 
        { 
            get 
            { 
                return analysisPeriodCollection; 
            } 
        }

        public int UniqueWorkstationId 
        { 
            get
            { 
                return uniqueWorkstationId; 
            } 
        }

        public bool RequestDataForAllWorkstations 
        { 
            get
            { 
                return requestDataForAllWorkstations;
            } 
        }

        public FeedbackAnalysisQueryMode FeedbackAnalysisQueryMode
        {
            get
            {
                return feedbackAnalysisQueryMode;
            }
        }


        private FeedbackAnalysisStatMode feedbackAnalysisStatMode;
        private FeedbackCslDataViewQuery feedbackCslDataViewQuery;
        private FeedbackAnalysisQueryMode feedbackAnalysisQueryMode;
        private IEnumerable<IAnalysisPeriod> analysisPeriodCollection;
        private int companyId;
        private HashSet<int> workstationIds;
        private int uniqueWorkstationId;
        /// <summary>
        /// The false initializer is always overwritten by the constructor.
        /// </summary>
        private bool requestDataForAllWorkstations = false;
    }
}
