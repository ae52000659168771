/*
 * Exposes a profile DTO as a read-only view model: Id, Name and Description are read from the
 * wrapped object each time, and DisplayName repeats Name. Inserting an item into
 * ProfileViewModelList stores the list in ViewModelList. The item later reads that list to decide
 * whether to forward property-change notifications.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    /// <summary>
    /// Representing an IProfileDto as a view model.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    internal class ProfileViewModel : ViewModelObjectBase<IProfileDto>, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Assigned once by the constructor after a null check, so it is never null for the life of
        /// the object.
        /// </summary>
        private IProfileDto profile;

        internal ProfileViewModelList ViewModelList { get; set; }

        public bool HasError => false;

        public override int Id => ModelObject.Id;
		public string Name => ModelObject.Name;
		public string Description => ModelObject.Description;

		public override IProfileDto ModelObject => profile;

        [TradKeyWord("Profil")]
        public override string DisplayName => Name;

        public ProfileViewModel(IProfileDto profile)
        {
            if (profile == null)
                throw new ArgumentNullException(aps.aicm(260496));
            
            this.profile = profile;
        }
        /// <summary>
        /// A profile can never be deleted through this view model.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }
        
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
            // A profile held by a list with RaiseListChangedEvents set to false stays silent, and
            // one outside any list notifies normally.
            if (this.ViewModelList != null)
                if (this.ViewModelList.RaiseListChangedEvents == false)
                    return;

            base.RaisePropertyChanged(propertyName);
        }
    }
}
