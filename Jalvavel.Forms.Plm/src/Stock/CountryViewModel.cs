/*
 * Wraps a country DTO as a row whose Name and DisplayName read the DTO's Name on each access. The
 * owning CountryViewModelList is linked through ViewModelList at insertion and gates change
 * notifications. Every property reports read-only, and deletion is refused.
 */
using System;
using ValvoNia.Base.Data;
using ValvoNia.Base.Attributes;
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    internal class CountryViewModel : ViewModelObjectBase<ICountryDto>, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Assigned only by the constructor after its null check, so ModelObject is never null.
        /// </summary>
        private ICountryDto country;

        internal CountryViewModelList ViewModelList { get; set; }
        public bool HasError { get { return false; } }
        public override int Id
        {
            // An absent Id becomes 0.
            get { return ModelObject.Id.GetValueOrDefault(); }
        }
        public string Name
        {
            get { return ModelObject.Name; }
        }
        public override ICountryDto ModelObject
        {
            get { return country; }
        }
        [TradKeyWord("Pays")]
        public override string DisplayName
        {
            get { return Name; }
        }

        public CountryViewModel(ICountryDto country)
        {
            if (country is null)
                throw new ArgumentNullException(aps.aicm(249944));

            this.country = country;
        }

        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// True for every property name, whether the row is in a list or not.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (ViewModelList != null)
            {
                var isReadOnlyList = ViewModelList.IsReadOnly;
                return true;
            }
            return true;
        }

        /// <summary>
        /// While the owning list suppresses RaiseListChangedEvents, property change notifications
        /// are swallowed here; unlisted rows always notify.
        /// </summary>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (ViewModelList != null && !ViewModelList.RaiseListChangedEvents)
                return;
            base.RaisePropertyChanged(propertyName);
        }
    }
}
