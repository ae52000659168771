/*
 * Wraps one employee DTO as a read-only bindable item. Id, names, Matricule and Badge are read
 * straight from the wrapped DTO, and DisplayName is built by GetFullName. When the item sits in an
 * EmployeeViewModelList, that list sets ViewModelList on insertion, and the item then checks the
 * list before raising property-change notifications.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Jalvavel.Processes.Api.Model.ViewModels;

using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Utils;

using ZalneBex;
using ZalneBex.Base;


namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    [DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    internal class EmployeeViewModel : ViewModelObjectBase<IEmployeeDto>, IReadOnlyPropertyObject
    {
    
        /// <summary>
        /// Set once in the constructor and never null, so the getters below can read through
        /// ModelObject without null checks.
        /// </summary>
        private IEmployeeDto _employee;

        #region Public Properties

        /// <summary>
        /// Back-reference assigned by EmployeeViewModelList.InsertItem; it stays null while the
        /// item is not in such a list.
        /// </summary>
        internal EmployeeViewModelList ViewModelList { get; set; }

        #endregion

        #region Public Properties (Validable properties)

        /// <summary>
        /// No validation is done here, so the item never reports an error.
        /// </summary>
        public bool HasError { get => false; }

        #endregion

        #region Data Bindable Properties

        public override int Id
        {
            get { return ModelObject.Id; }
        }

        public string Name
        {
            get { return ModelObject.Name; }
        }

        public string FirstName
        {
            get { return ModelObject.FirstName; }
        }

        public string Matricule
        {
            get { return ModelObject.Matricule; }
        }

        public string  Badge
        {
            get { return ModelObject.Badge; }
        }

        #endregion

 

        #region Business Logic

        public override IEmployeeDto ModelObject
        {
            get { return _employee; }
        }

        [TradKeyWord("Employe")]
        public override string DisplayName
        {
            get { return GetFullName();}
        }

        public EmployeeViewModel(IEmployeeDto employeeDto)
        {
            // Rejecting null here is what lets every property getter dereference the DTO.
            if (employeeDto == null)
            {
                throw new ArgumentNullException("employeeDto");
            }
            _employee = employeeDto;
        }

        /// <summary>
        /// Falls back in order: first and last name when both are non-blank, then the last name
        /// alone, then Matricule, then the numeric Id. For example, FirstName " Ann " and Name
        /// "Lee" give "Ann Lee", and two blank names with Matricule "M12" give "M12".
        /// </summary>
        public string GetFullName()
        {
            if (!string.IsNullOrWhiteSpace(FirstName) && !string.IsNullOrWhiteSpace(Name))
            {
                return (FirstName.ToTrim() + " " + Name.ToTrim()).ToTrim();
              
            }
            if (!string.IsNullOrWhiteSpace(Name))
            {
                return Name.Trim();
            }

            if (!string.IsNullOrWhiteSpace(Matricule))
            {
                return Matricule.ToTrim();
            }
            return Id.ToString();
        }


        #endregion

        #region IDeletableObject implementation

        public bool CanDeleteObject()
        {
            return false;
        }

        #endregion

        #region IReadOnlyPropertyObject implementation

        public bool IsReadOnlyProperty(string propertyName)
        {
            if (ViewModelList != null && ViewModelList.IsReadOnly)
                return true;
            return true;
        }

        #endregion

        #region INotifyPropertyChanged implementation

        /// <summary>
        /// Raises the PropertyChanged event of INotifyPropertyChanged.
        /// </summary>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // While the owning list has its list-changed events switched off, per-item
            // notifications are dropped as well; an item with no list always raises them.
            if (ViewModelList != null && !ViewModelList.RaiseListChangedEvents)
                return;

            base.RaisePropertyChanged(propertyName);
        }

        #endregion

        /// <summary>
        /// Empty, so no property of this view model is named as editable.
        /// </summary>
        public static readonly string[] EditableProperties =
        {

        };

    }
}
