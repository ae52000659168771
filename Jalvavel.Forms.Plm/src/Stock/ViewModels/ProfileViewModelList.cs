using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    /// <summary>
    /// List version of IProfileDto view model
    /// </summary>
    internal class ProfileViewModelList : ViewModelObjectList<ProfileViewModel, IProfileDto>
    {
        private bool readOnly;

        public bool IsReadOnly => readOnly;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileViewModelList"/> class.
        /// </summary>
        public ProfileViewModelList(bool readOnly = false)
        {
            this.readOnly = readOnly;
        }

        protected override void InsertItem(int index, ProfileViewModel item)
        {
            // Each item gets a back-reference so that its read-only and notification checks use
            // this list.
            item.ViewModelList = this;

            base.InsertItem(index, item);
        }

        /// <summary>
        /// Converts a collection of IProfileDto into a ProfileViewModelList.
        /// </summary>
        internal static ProfileViewModelList ToViewModelObjectList(IEnumerable<IProfileDto> dtoList, bool readOnly = false)
        {
            // A null source gives null, not an empty list; callers must check.
            ProfileViewModelList result = null;

            if (dtoList != null)
            {
                result = new ProfileViewModelList(readOnly);

                foreach (var item in dtoList)
                {
                    // A null element makes the constructor throw and stops the conversion.
                    result.Add(new ProfileViewModel(item));
                }
            }

            return result;
        }
    }
}
