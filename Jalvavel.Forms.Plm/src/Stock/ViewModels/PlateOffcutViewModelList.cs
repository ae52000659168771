using ZalneBex.Nesting;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    /// <summary>
    /// List version of IPlateOffcutDto view model
    /// </summary>
    internal class PlateOffcutViewModelList : ViewModelObjectList<PlateOffcutViewModel, IPlateOffcutDto>
    {
        /// <summary>
        /// Fixed at construction; there is no setter, so a list never changes between read-only and
        /// editable.
        /// </summary>
        private bool readOnly;

        public bool IsReadOnly => readOnly;

        /// <summary>
        /// Nothing in this list adds to it; ClearMandatoryFields only empties it.
        /// </summary>
        internal List<string> mandatoryFields = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PlateOffcutViewModelList"/> class.
        /// </summary>
        public PlateOffcutViewModelList(bool readOnly = false)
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

        protected override void InsertItem(int index, PlateOffcutViewModel item)
        {
            // Each item gets a back-reference so that IsReadOnlyProperty and RaisePropertyChanged
            // can consult this list's state.
            item.ViewModelList = this;

            base.InsertItem(index, item);
        }

        /// <summary>
        /// Converts a collection of IPlateOffcutDto into a PlateOffcutViewModelList.
        /// </summary>
        internal static PlateOffcutViewModelList ToViewModelObjectList(IEnumerable<IPlateOffcutDto> plateOffcutsList, bool readOnly = false)
        {
            // A null source gives a null list rather than an empty one, so callers must check; an
            // empty source gives an empty list.
            PlateOffcutViewModelList result = null;

            if (plateOffcutsList != null)
            {
                result = new PlateOffcutViewModelList(readOnly);

                foreach (var item in plateOffcutsList)
                {
                    // The constructor throws on a null element, so one null in the source aborts
                    // the whole conversion.
                    result.Add(new PlateOffcutViewModel(item));
                }
            }

            return result;
        }
    }
}
