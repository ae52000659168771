/*
 * Collects lists of integer ids and turns them into SQL condition text for the workload scheduling
 * queries. Callers fill the exposed lists directly and enable the filter with SetFilterApply.
 * While it is disabled, both string methods return an empty string whatever the lists hold. Reset
 * empties the lists but leaves the enabled flag as it was.
 */
using Jalvavel.Forms.Plm.Plan;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Forms.Plm.WorkloadScheduling.Data
{
    class WorkloadSchedulingFilter
    {
        /// <summary>
        /// Defaults to false, so a new filter yields no conditions until SetFilterApply(true).
        /// </summary>
        private bool _applyFilter;

        /// <summary>
        /// The getters return the live lists, so callers add ids to them directly.
        /// </summary>
        public List<int> PhaseList { get { return _phaseList; } }
        private List<int> _phaseList = new List<int>();

        public List<int> JobList { get { return _jobList; } }
        private List<int> _jobList = new List<int>();

        public List<int> WorkstationList { get { return _wsList; } }
        private List<int> _wsList = new List<int>();

        public List<int> FabjobList { get { return _fjList; } }
        private List<int> _fjList = new List<int>();

        public List<int> ProjectList { get { return _projectList; } }
        private List<int> _projectList = new List<int>();

        public List<int> DrawingList { get { return _drawingList; } }
        private List<int> _drawingList = new List<int>();

        public WorkloadSchedulingFilter()
        {
        }

        internal void Reset()
        {
            _phaseList.Clear();
            _jobList.Clear();
            _wsList.Clear();
            _fjList.Clear();
            _projectList.Clear();
            _drawingList.Clear();
        }

        #region Public

        /// <summary>
        /// Joins a clause for each non-empty list with " AND ", with no leading connector. Example:
        /// phases [1,2] and job [5] give " ph.ID_Phase in (1,2)  AND  j.ID_JOB in (5) ". If every
        /// list is empty, the result is an empty string. The table aliases are fixed; withAlias
        /// only changes the workstation clause.
        /// </summary>
        internal string GetFilterString(bool withAlias)
        {
            var sbList = new List<string>();

            #region Param
            string result = string.Empty;
            if (_applyFilter)
            {
                // Filter on Phase
                if (_phaseList.Count > 0)
                {
                    sbList.Add(" ph.ID_Phase in (" + string.Join(",", _phaseList) + ") ");
                }

                // Filter on Job
                if (_jobList.Count > 0)
                {
                    sbList.Add(" j.ID_JOB in (" + string.Join(",", _jobList) + ") ");
                }

                // Filter on Workstation
                string wsFilter = this.GetWsFilterString(withAlias);
                if (!string.IsNullOrEmpty(wsFilter))
                {
                    // The workstation clause starts with " and " for direct appending. Trimming
                    // and dropping the first three characters removes that "and" so it fits the
                    // AND-join.
                    sbList.Add(wsFilter.Trim().Substring(3));
                }

                // Filter on Gamme Fab
                if (_fjList.Count > 0)
                {
                    sbList.Add(" gf.ID_FABJOB in (" + string.Join(",", _fjList) + ") ");
                }

                // Filter of Project
                if (_projectList.Count > 0)
                {
                    sbList.Add("v.ID_PRJ in (" + string.Join(",", _projectList) + ")");
                }

                // Filter of Drawing(Recipe)
                if (_drawingList.Count > 0)
                {
                    sbList.Add("dv.ID_DRAWING in (" + string.Join(",", _drawingList) + ")");
                }

                result = string.Join(" AND ", sbList);
            }
            #endregion

            return result;
        }

        internal string GetWsFilterString(bool withAlias)
        {
            #region Param
            string result = string.Empty;
            #endregion

            if (_applyFilter)
            {
                if (_wsList.Count > 0)
                {
                    // The ids are ints, so they are joined straight into the SQL text.
                    string tempWsList = string.Join (",", _wsList);
                    if (withAlias)
                    {
                        result += " and (gfWs.ID_WS in (" + tempWsList + ") or todo.ID_WS in (" + tempWsList + ")) ";
                    } 
                    else
                    {
                        result += " and ID_WS in (" + tempWsList + ") ";
                    }
                   
                }
            }

            return result;
        }

        internal void SetFilterApply(bool applyFilter)
        {
            this._applyFilter = applyFilter;
        }
        #endregion
    }
}
