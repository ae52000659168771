/*
 * Holds the print tracking rows, offers bulk selection commands over them and builds a sorted list
 * from tracking records. Each inserted row receives a back-reference to this list. Through that
 * reference the row reads IsReadOnly and RaiseListChangedEvents.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Forms.Plm.Stock
{
	internal class PrintTrackingViewModelList : ViewModelObjectList<PrintTrackingViewModel, ITrackingDto>
	{
		// ========== PUBLIC PROPERTIES ==========
		public bool HasSelected => this.Any(vm => vm.Selected);

        /// <summary>
        /// Read by each row's IsReadOnlyProperty. It is set only through the constructor.
        /// </summary>
        public bool IsReadOnly => this.bro;

        private bool bro;

        private readonly Unite bi;

        // ========== CONSTRUCTOR ==========
        public PrintTrackingViewModelList(Unite displayUnit, bool readOnly = false)
        {
            this.bro = readOnly;
            this.bi = displayUnit;
        }

        // ========== PUBLIC METHODS ==========
        public void InvertAll()
		{
			// Each row is toggled on its own, so every row raises its own Selected notification
			// unless list events are off.
			foreach (var item in this)
			{
				item.InvertSelection();
			}
		}

		public void SelectAll()
		{
			foreach (var item in this)
			{
				item.Selected = true;
			}
		}

		public void UnselectAll()
		{
			foreach (var item in this)
			{
				item.Selected = false;
			}
		}

		// ========== INTERNAL METHODS ==========
		protected override void InsertItem(int index, PrintTrackingViewModel item)
        {
            // The back-reference is set before the base insertion, so the row already sees this
            // list's read-only and notification settings when it is inserted.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        // ========== PRIVATE METHODS ==========
        internal static PrintTrackingViewModelList ToViewModelObjectList(IEnumerable<ITrackingDto> dtoList, Unite displayUnit, bool readOnly = false)
        {
            PrintTrackingViewModelList list = null;
            // A null input returns null, not an empty list; an empty input returns an empty list.
            if (dtoList is not null)
            {
                list = new PrintTrackingViewModelList(displayUnit, readOnly);
                // Sorts by the integer from ToInt32 on Number, so numbers order numerically rather
                // than as strings. Ties are broken by profile, material, treatment and product
                // names, then Length, then Width. Each record must have a StockArticle, because it
                // is dereferenced without a null check.
                foreach (var trk in dtoList.OrderBy(trk => trk.Number.ToInt32()).ThenBy(trk => trk.StockArticle.Profile?.Name).ThenBy(trk => trk.StockArticle.Material?.Name).
                            ThenBy(trk => trk.StockArticle.Treatment?.Name).ThenBy(trk => trk.StockArticle.Product?.Name).ThenBy(trk => trk.Length).ThenBy(trk => trk.Width.ToDouble()))
                {
                    // Each row receives the same display unit that the list was built with.
                    list.Add(new PrintTrackingViewModel(trk, displayUnit));
                }
            }
            return list;
        }
	}
}
