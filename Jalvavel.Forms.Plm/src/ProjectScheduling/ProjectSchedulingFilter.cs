/*
 * Holds project ids and schedule criteria and, once SetFilterApply switches the filter on, builds
 * a condition string from the project ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Forms.Plm.ProjectScheduling {
    internal class ProjectSchedulingFilter {
        private bool filterActive;
        private List<int> listProject = new List<int>();
        private bool scheduled;
        private DateTime? startDate;
        private DateTime? endDate;

        public DateTime? StarDate { get => startDate; set => startDate = value; }
        public DateTime? EndDate { get => endDate; set => endDate = value; }
        public bool Scheduled { get => scheduled; set => scheduled = value; }
        /// <summary>
        /// Returns the live list, so callers add ids to it directly and Reset clears that same
        /// instance.
        /// </summary>
        public List<int> ProjectList { get => listProject; }

        public ProjectSchedulingFilter() { }

        /// <summary>
        /// Leaves filterActive unchanged, so an applied filter stays applied with no criteria.
        /// </summary>
        internal void Reset() {
            listProject.Clear();
            Scheduled = false;
            StarDate = null;
            EndDate = null;
        }

        /// <summary>
        /// Gives an empty string while the filter is off or the list is empty; ids 3 and 7 give
        /// {{processuses.process}} IN (3,7).
        /// </summary>
        internal string GetFilterString(bool withAlias) {
            List<string> bradavanCriterion;
            string filter = string.Empty;
            if (filterActive) {
                bradavanCriterion = new List<string>();

                if (listProject.Count > 0) {
                    bradavanCriterion.Add("{{processuses.process}} IN ("
                       + String.Join(",", listProject) + ")");
                }

                filter = String.Join(" and ", bradavanCriterion);
            }

            return filter;
        }

        internal void SetFilterApply(bool applyFilter) {
            this.filterActive = applyFilter;
        }
    }
}
