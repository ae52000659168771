/*
 * Wraps a project DTO for display, reading Id, Name, Description and Status live from the wrapped
 * object, with Status converted from its enum to an int. ProjectViewModelList sets ViewModelList
 * on insertion, so the item can see the list's read-only flag and follow its
 * RaiseListChangedEvents setting. Deletion is always refused.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ZalneBex.ProjectManager;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    /// <summary>
    /// Representing an IProjectDto as a view model.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    internal class ProjectViewModel : ViewModelObjectBase<IProjectDto>, IReadOnlyPropertyObject
    {
        private IProjectDto project;

        internal ProjectViewModelList ViewModelList { get; set; }

        public bool HasError => false;

        public override int Id => ModelObject.Id;
		public string Name => ModelObject.Name;
		public string Description => ModelObject.Description;
		/// <summary>
		/// The cast exposes the status as its integer value, so renumbering the enum changes what
		/// this property returns.
		/// </summary>
		public int Status => (int)ModelObject.Status;

		public override IProjectDto ModelObject => project;

        [TradKeyWord("Affaire")]
        public override string DisplayName => Name;

        public ProjectViewModel(IProjectDto project)
        {
            // Throwing on null guarantees that project is set, so Id and the other pass-through
            // properties never meet a null DTO.
            if (project == null)
                throw new ArgumentNullException(aps.aicm(260576));
            
            this.project = project;
        }
        public bool CanDeleteObject()
        {
            return false;
        }
        
        /// <summary>
        /// Whether or not the list is read-only, the method ends with true, so every project
        /// property is reported read-only.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (ViewModelList != null)
                if (ViewModelList.IsReadOnly == true)
                    return true;

            return true;
        }

        /// <summary>
        /// Override the method called after the value of a property has changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.ViewModelList != null)
                if (this.ViewModelList.RaiseListChangedEvents == false)
                    return;

            base.RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Editables properties.
        /// </summary>
        public static readonly string[] EditableProperties = new string[0];
    }
}
