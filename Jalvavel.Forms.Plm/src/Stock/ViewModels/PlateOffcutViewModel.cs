/*
 * Wraps one plate offcut DTO in a read-only view model whose Id, Name and Weight are read from the
 * wrapped object on every access, with DisplayName repeating Name. PlateOffcutViewModelList stores
 * itself in ViewModelList when it inserts an item. The item then reads that list's read-only flag
 * and mutes its property-change notifications while the list has list-change events turned off.
 * Deletion is refused and every property is reported read-only.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ZalneBex.Nesting;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    /// <summary>
    /// Representing an IPlateOffcutDto as a view model.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Number={this.Name}")]
    internal class PlateOffcutViewModel : ViewModelObjectBase<IPlateOffcutDto>, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Assigned only in the constructor after a null check, so every pass-through property can
        /// dereference it directly.
        /// </summary>
        private IPlateOffcutDto plateOffcut;

        internal PlateOffcutViewModelList ViewModelList { get; set; }

        public bool HasError => false;

        public override int Id => ModelObject.Id;
		public string Name => ModelObject.Name;
		public double? Weight => ModelObject.Weight;

		public override IPlateOffcutDto ModelObject => plateOffcut;

        [TradKeyWord("Chute de tole")]
        public override string DisplayName => Name;

        public PlateOffcutViewModel(IPlateOffcutDto plateOffcut)
        {
            // Rejecting null here keeps Id, Name, Weight and DisplayName from failing on a null
            // DTO later.
            if (plateOffcut == null)
                throw new ArgumentNullException(aps.aicm(260540));
            
            this.plateOffcut = plateOffcut;
        }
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
            // ViewModelList is null for an item outside any list, and such an item always forwards
            // the notification.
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
