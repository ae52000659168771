/*
 * Holds EmployeeViewModel items for binding, together with a read-only flag and a list of
 * mandatory field names. Every inserted item gets a back-reference to the list, which is how items
 * learn the list's read-only state and whether change events are enabled.
 */
using System.Collections.Generic;
using Jalvavel.Processes.Api.Model.ViewModels;
using ZalneBex.Base;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal class EmployeeViewModelList : ViewModelObjectList<EmployeeViewModel, IEmployeeDto>
    {
   
        #region Public Properties

        public bool IsReadOnly { get; }


        internal List<string> mandatoryFields = new List<string>();

        #endregion

        #region Business Logic

        public EmployeeViewModelList(bool readOnly = false)
        {
            IsReadOnly = readOnly;
        }

        #endregion

        #region Public

        public void ClearMandatoryFields()
        {
            mandatoryFields.Clear();
        }

        #endregion

        #region ViewModelObjectList Overrides

        protected override void InsertItem(int index, EmployeeViewModel item)
        {
            // The back-reference is set before the base insert, so the item is already linked to
            // this list when it is stored.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        #endregion

        #region Data Conversion

        /// <summary>
        /// Returns null rather than an empty list when the input is null. Each DTO is wrapped in a
        /// new EmployeeViewModel and added, which links it to the list through InsertItem.
        /// </summary>
        internal static EmployeeViewModelList ToViewModelObjectList(IEnumerable<IEmployeeDto> employeesDtoList, bool readOnly = false)
        {
            EmployeeViewModelList viewModelObjectList = null;
            if (employeesDtoList != null)
            {
                viewModelObjectList = new EmployeeViewModelList(readOnly);
                foreach (IEmployeeDto dto in employeesDtoList)
                {
                    viewModelObjectList.Add(new EmployeeViewModel(dto));
                }
            }
            return viewModelObjectList;
        }

        #endregion

    }
}
