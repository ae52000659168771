/*
 * Holds the tracking rows of a stock form as a bindable list of view models, each wrapping a
 * tracking DTO and shown in one display unit. The static converters build a list from DTOs or from
 * another list, and every inserted row gets a reference back to this list. When the list is
 * created for multiples, it blocks new rows from the binding source, and callers add numbered
 * placeholder rows with AddTrackingForMultiple instead. The list also reports selection, errors
 * and summed quantities across all rows.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal class TrackingViewModelList: ViewModelObjectList<TrackingViewModel, ZalneBex.Stock.ITrackingDto>
    {
        bool _readOnly;
        bool _canEdit;
        readonly Core.Base.Enums.Unite _displayUnit;

        public bool HasSelected => this.Any(vm => vm.Selected);
        public bool HasError => this.Any(vm => vm.HasError);

        bool _showErrors;
        public bool ShowErrors
        {
            get => _showErrors;
            set => _showErrors = value;
        }

        public bool IsReadOnly
        {
            get => _readOnly;
            set => _readOnly = value;
        }

        public bool CanEditQuantity => _canEdit;
        public int TotalQuantity
        {
            get
            {
                if (this.Any())
                {
                    // Null quantities fail the comparison and are skipped along with zero and
                    // negative ones; for example, quantities 3, null, -1 and 2 give 5.
                    return this.Where(trk => trk.Quantity > 0).Sum(trk => trk.Quantity.Value);
                }
                return 0;
            }
        }

        internal List<String> mandatoryFields = new List<String>();

        /// <summary>
        /// forMultiple both enables quantity editing and turns off AllowNew, so rows for multiples
        /// come only from AddTrackingForMultiple.
        /// </summary>
        public TrackingViewModelList(Core.Base.Enums.Unite displayUnit = Core.Base.Enums.Unite.Metric, Boolean readOnly=false, Boolean forMultiple=false)
        {
            _readOnly = readOnly;
            _canEdit = forMultiple;

            if (forMultiple)
            {
                this.AllowNew = false;
            }
            this._displayUnit = displayUnit;
        }
        public void InvertAll()
        {
            foreach (var i in this)
            {
                i.InvertSelection();
            }
        }
        public void SelectAll()
        {
            foreach(var i in this)
            {
                i.Selected = true;
            }
        }
        public void UnselectAll()
        {
            foreach (var i in this)
            {
                i.Selected = false;
            }
        }

        public void ClearMandatoryFields()
        {
            mandatoryFields.Clear();
        }

        public void AddMultipleTrackings(Boolean isValuationEnabled, Int32 trackingQuantity)
        {
            for (Int32 i = 0; i < trackingQuantity; i++)
            {
                AddTrackingForMultiple(isValuationEnabled);
            }
        }

        /// <summary>
        /// Picks the smallest free TrackingIndex among existing multiple rows, starting at 1, and
        /// appends a row named with the translated word and that index, with quantity 1.
        /// </summary>
        public void AddTrackingForMultiple(Boolean isValuationEnabled)
        {
            Int32 index = 0;
            Int32 lastIndex = 0;
            Boolean multipleExist = false;

            // Walks the multiples in index order while counting 1, 2, 3 and so on, and stops at
            // the first position whose index differs. For indices 1, 2 and 4, the counter reaches
            // 3, which does not match 4, so the new row gets 3.
            foreach (TrackingViewModel trk in this.Where(trk => trk.IsMultiple).OrderBy(trk => trk.TrackingIndex))
            {
                if (trk.IsMultiple)
                {
                    index = lastIndex = lastIndex + 1;
                    if (trk.TrackingIndex == lastIndex)
                    {
                        continue;
                    }
                    multipleExist = true;
                    break;
                }
            }

            // With no gap, index equals the number of multiples, so adding one gives the next
            // index: 1, 2 and 3 yield 4, and an empty list yields 1.
            if (!multipleExist)
            {
                index++;
            }

            TrackingViewModel vm = new TrackingViewModel(isValuationEnabled,_displayUnit);
            vm.Number = string.Format("{0} {1}", ValvoNia.Base.Traduction.TradWord("multiple"), index);
            vm.Quantity = 1;
            vm.IsMultiple = true;
            vm.TrackingIndex = index;
            this.Add(vm);
        }
        protected override void InsertItem(int index, TrackingViewModel item)
        {
            // The back reference is set before the base insert, so the row can already reach its
            // list while the insert runs.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        internal static TrackingViewModelList ToViewModelObjectList(IEnumerable<ZalneBex.Stock.ITrackingDto> trackingsList, bool isValuationEnabled, Core.Base.Enums.Unite displayUnit = Core.Base.Enums.Unite.Metric, Boolean readOnly = false, Boolean forMultiple = false)
        {
            TrackingViewModelList viewModelList = null;

            // A null source gives a null result rather than an empty list.
            if (trackingsList != null)
            {
                viewModelList = new TrackingViewModelList(displayUnit, readOnly, forMultiple);

                foreach (var trk in trackingsList)
                {
                    viewModelList.Add(new TrackingViewModel(isValuationEnabled, trk, displayUnit));
                }
            }

            return viewModelList;
        }

        internal static TrackingViewModelList ToViewModelObjectList(TrackingViewModelList trackingsList, bool isValuationEnabled, Core.Base.Enums.Unite displayUnit = Core.Base.Enums.Unite.Metric, Boolean readOnly = false, Boolean forMultiple = false)
        {
            TrackingViewModelList viewModelList = null;

            if (trackingsList != null)
            {
                viewModelList = new TrackingViewModelList(displayUnit, readOnly, forMultiple);

                foreach (var trk in trackingsList)
                {
                    // The DTO is cloned, so the new list does not share model objects with the
                    // source. Number, Quantity, IsMultiple and TrackingIndex are copied from the
                    // source view model and replace whatever the constructor set from the clone.
                    viewModelList.Add(new TrackingViewModel(isValuationEnabled, ((ICloneable)trk.ModelObject).Clone() as ZalneBex.Stock.ITrackingDto,displayUnit)
                    {
                        Number = trk.Number,
                        Quantity = trk.Quantity,
                        IsMultiple = trk.IsMultiple,
                        TrackingIndex = trk.TrackingIndex,
                    });
                }
            }

            return viewModelList;
        }
    }
}
