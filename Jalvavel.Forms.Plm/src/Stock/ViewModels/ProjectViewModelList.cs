using ZalneBex.ProjectManager;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    /// <summary>
    /// List version of IProjectDto view model
    /// </summary>
    internal class ProjectViewModelList : ViewModelObjectList<ProjectViewModel, IProjectDto>
    {
        private bool readOnly;

        public bool IsReadOnly => readOnly;

        /// <summary>
        /// Nothing in this list adds to it; ClearMandatoryFields only empties it.
        /// </summary>
        internal List<string> mandatoryFields = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectViewModelList"/> class.
        /// </summary>
        public ProjectViewModelList(bool readOnly = false)
        {
            this.readOnly = readOnly;
        }

        /// <summary>
        /// Clears the mandatory fields.
        /// </summary>
        public void ClearMandatoryFields()
        {
            mandatoryFields.Clear();
        }

        protected override void InsertItem(int index, ProjectViewModel item)
        {
            // Each item gets a back-reference so that its read-only and notification checks use
            // this list.
            item.ViewModelList = this;

            base.InsertItem(index, item);
        }

        /// <summary>
        /// Converts a collection of IProjectDto into a ProjectViewModelList.
        /// </summary>
        internal static ProjectViewModelList ToViewModelObjectList(IEnumerable<IProjectDto> projectsList, bool readOnly = false)
        {
            // A null source gives null, not an empty list; callers must check.
            ProjectViewModelList result = null;

            if (projectsList != null)
            {
                result = new ProjectViewModelList(readOnly);

                foreach (var item in projectsList)
                {
                    // A null element makes the constructor throw and stops the conversion.
                    result.Add(new ProjectViewModel(item));
                }
            }

            return result;
        }
    }
}
