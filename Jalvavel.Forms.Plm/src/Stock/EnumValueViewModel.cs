/*
 * Wraps an enum value DTO as a row whose Id is the DTO's Index and whose DisplayName is the DTO's
 * translated text, both read on each access. It is linked to EnumValueViewModelList at insertion
 * and drops notifications while that list suppresses them. It refuses deletion and reports every
 * property read-only.
 */
using System;
using ValvoNia.Base.Data;
using ValvoNia.Base.Attributes;
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Stock
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    internal class EnumValueViewModel : ViewModelObjectBase<IEnumValueDto>, IReadOnlyPropertyObject
    {
        private IEnumValueDto enumValue;

        internal EnumValueViewModelList ViewModelList { get; set; }
        public bool HasError { get { return false; } }

        public override int Id
        {
            // Index serves as the identity, so two values with the same index report the same Id.
            get { return ModelObject.Index; }
        }

        public override IEnumValueDto ModelObject
        {
            get { return enumValue; }
        }
        [TradKeyWord("Nom")]
        public override string DisplayName
        {
            get { return ModelObject.TranslatedText; }
        }

        public EnumValueViewModel(IEnumValueDto enumValue)
        {
            // Rejecting null here keeps the Index and TranslatedText reads free of null checks.
            if (enumValue is null)
                throw new ArgumentNullException(aps.aicm(196853));

            this.enumValue = enumValue;
        }

        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// True for any property name, whether the row is in a list or not.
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
        /// A row outside any list always forwards to the base notification.
        /// </summary>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (ViewModelList != null && !ViewModelList.RaiseListChangedEvents)
                return;
            base.RaisePropertyChanged(propertyName);
        }
    }
}
