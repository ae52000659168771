using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ZalneBex;
using ZalneBex.Base;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Processes.Api.Model.ViewModels
{
    using Attributes = ValvoNia.Base.Attributes;

    /// <summary>
    /// Represents the CompanyViewModelList as a new view model object list for company.
    /// </summary>
    public class CompanyViewModelList : ViewModelObjectList<CompanyViewModel, ICompanyDto>
    {
        private bool _isReadOnly;
        /// <summary>
        /// Indicates the property "IsReadOnly".
        /// </summary>
        public bool IsReadOnly
        {
            get { return this._isReadOnly; }
        }
        internal List<string> mandatoryFields = new List<string>();

        /// <inheritdoc></inheritdoc>
        public CompanyViewModelList(bool readOnly = false)
        {
            this._isReadOnly = readOnly;
        }
        public void ClearMandatoryFields()
        {
            this.mandatoryFields.Clear();
        }
        /// <inheritdoc></inheritdoc>
        protected override void InsertItem(int index, CompanyViewModel item)
        {
            // The back-reference is set on every insert path, including Add, because Collection
            // insertions route through InsertItem.
            item.ViewModelList = this;

            base.InsertItem(index, item);
        }
        /// <summary>
        /// Converts a ICompanyDto to ViewModelObjectList for company.
        /// </summary>
        public static CompanyViewModelList ToViewModelObjectList(IEnumerable<ICompanyDto> companiesList, bool readOnly = false)
        {
            CompanyViewModelList cvmList = null;

            if (companiesList != null)
            {
                cvmList = new CompanyViewModelList(readOnly);

                foreach (var x in companiesList)
                {
                    cvmList.Add(new CompanyViewModel(x));
                }
            }

            return cvmList;
        }
    }

    /// <summary>
    /// Represent the new view model object for company.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class CompanyViewModel : ViewModelObjectBase<ICompanyDto>, IReadOnlyPropertyObject
    {
        #region Member variables
        private ICompanyDto _copy;
        private CompanyViewModelList _viewModelList;
        #endregion
        #region Properties
        internal CompanyViewModelList ViewModelList
        {
            get { return this._viewModelList; }
            set { this._viewModelList = value; }
        }
        /// <summary>
        /// Indicates the property "ModelObject".
        /// </summary>
        /// <returns>Returns the "ModelObject" as ICompanyDto.</returns>
        public override ICompanyDto ModelObject { get => this._copy; }
        /// <inheritdoc></inheritdoc>
        public override int Id { get => this.ModelObject.Id; }
        /// <summary>
        /// Indicates the property "Name".
        /// </summary>
        /// <returns>Return the Name as string.</returns>
        public string Name { get => this.ModelObject.Name; }
        /// <summary>
        /// Indicates the property "Description".
        /// </summary>
        /// <returns>Return the Description as string.</returns>
        public string Description { get => this.ModelObject.Description; }
        /// <summary>
        /// Represents the DisplayName with a translate implied.
        /// </summary>
        /// <returns>Return the Name as string.</returns>
        [Attributes.TradKeyWord("Societe")]
        public override string DisplayName { get => this.Name; }
        #endregion
        #region Constructors
        /// <inheritdoc></inheritdoc>
        public CompanyViewModel(ICompanyDto company)
        {
            if (company == null)
                throw new ArgumentNullException(nameof(company));

            this._copy = company;
        }
        /// <inheritdoc></inheritdoc>
        public CompanyViewModel(int cpyId, string cpyName) 
            : this(new CompanyDto { Id = cpyId, Name = cpyName.ToTrimNullable() })
        {

        }
        #endregion
        #region Method(s)

        /// <summary>
        /// The company could not be delete by design.
        /// </summary>
        /// <returns>Return false as a boolean.</returns>
        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// Indicates if the property is read only
        /// </summary>
        /// <param name="propertyName">The name of the property as string.</param>
        /// <returns>Returns true or false whether the property is read only or not.</returns>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (this.ViewModelList != null)
            {
                var readOnly = this.ViewModelList.IsReadOnly;

                return true;
            }

            // default read only for all
            return true;
        }

        /// <inheritdoc></inheritdoc>
        public override void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (this.ViewModelList != null)
            {
                if (this.ViewModelList.RaiseListChangedEvents == false)
                    return;
            }

            base.RaisePropertyChanged(propertyName);
        }
        #endregion
    }
}
