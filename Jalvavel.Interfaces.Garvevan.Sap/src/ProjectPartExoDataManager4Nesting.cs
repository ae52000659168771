/*
 * Keeps one ProjectPartExoDataManager per project name for the current company and sends each bar
 * detail to the manager whose ProjectName equals the detail's ComNam. The string indexer finds a
 * manager by scanning the list and, if none matches, creates one and adds it, so a lookup can grow
 * the list. FreeFrom, UpdateFrom, RemoveFrom and SuggestAlloc each find their manager through that
 * indexer and then pass the detail on to it. ReLoad calls LoadFromDB on every manager held.
 * Dispose only sets a flag.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal class ProjectPartExoDataManager4Nesting : List<ProjectPartExoDataManager>, IDisposable
    {
        private bool disposedValue;

        /// <summary>
        /// Constructor. Row are created
        /// </summary>
        /// <param name="projectsNames">The list of projects/parts</param>
        internal ProjectPartExoDataManager4Nesting(List<string> projectsNames)
        {
            // One manager is made per name, in list order; a name given twice yields two managers,
            // and the indexer then always returns the first.
            foreach (string projec in projectsNames)
            {
                this.Add(new ProjectPartExoDataManager(ValvoNia.Base.CurrentCompany.ID, projec));
            }
        }

        /// <summary>
        /// Matching is exact, case-sensitive string equality; an unknown name adds a new manager,
        /// so it must not be read inside a foreach over this list, because Add invalidates the
        /// running enumerator.
        /// </summary>
        internal ProjectPartExoDataManager this [string comName]
        {
            get
            {
                foreach(ProjectPartExoDataManager projectPartExoDataManager in this)
                {
                    if (projectPartExoDataManager.ProjectName == comName) return projectPartExoDataManager;
                }
                ProjectPartExoDataManager newOne = new ProjectPartExoDataManager(ValvoNia.Base.CurrentCompany.ID, comName);
                this.Add(newOne);
                return newOne;
            }
        }

        internal void ReLoad()
        {
            foreach(ProjectPartExoDataManager ppedm in this)
            {
                ppedm.LoadFromDB();
            }
        }

        internal void FreeFrom (ExoBarData deletedBarDetail)
        {
            ProjectPartExoDataManager ppedm = this[deletedBarDetail.ComNam];
            if (ppedm != null)
            {
                ppedm.FreeFrom(deletedBarDetail);
            }
        }

        internal void UpdateFrom(ExoBarData updatedBarDetails)
        {
            ProjectPartExoDataManager ppedm = this[updatedBarDetails.ComNam];
            if (ppedm != null)
            {
                ppedm.UpdateFrom(updatedBarDetails);
            }
        }

        internal void RemoveFrom(ExoBarData updatedBarDetails)
        {

            ProjectPartExoDataManager ppedm = this[updatedBarDetails.ComNam];
            if (ppedm != null)
            {
                ppedm.RemoveFrom(updatedBarDetails);
            }
        }

        internal SuggestedAction SuggestAlloc(ExoBarData det, out List<ExoBarData> suggestion)
        {
            // The out parameter is set before delegating so it is assigned on every path; the
            // manager's SuggestAlloc then supplies the real suggestion.
            suggestion = null;
            ProjectPartExoDataManager ppedm = this[det.ComNam];
            if (ppedm != null)
            {
                return ppedm.SuggestAlloc(det, out suggestion);
            }
            return SuggestedAction.OutOfOptions;
        }


        /// <summary>
        /// No resources are held here; the first call marks the instance disposed and later calls
        /// change nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }
    }
}
