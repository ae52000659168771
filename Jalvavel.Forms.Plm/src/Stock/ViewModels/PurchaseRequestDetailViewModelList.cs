using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
	/// <summary>
	/// List version of an IPurchaseRequestDetailDto view model
	/// </summary>
	internal class PurchaseRequestDetailViewModelList : ViewModelObjectList<PurchaseRequestDetailViewModel, IPurchaseRequestDetailDto>
	{
		/// <summary>
		/// -1 marks a list made without a request id; new lines then carry -1 as their request id.
		/// </summary>
		int purchaseRequestId = -1;

		private bool readOnly;

		public bool IsReadOnly => readOnly;

        /// <summary>
        /// Initial item count for undo/redo requirements.
        /// </summary>
        public int InitialItemCount {
			// Reads 0 until first set, but the nullable field stays null so OnAddingNew can still
			// tell "never recorded" apart from zero.
			get { return initialItemCount ?? 0; }
			internal set { initialItemCount = value; }
		}
		private int? initialItemCount;

        private readonly Unite displayUnit;
        private bool allowIndexing;

        public bool AllowIndexing { set { allowIndexing = value; } get { return allowIndexing; } } // Allow to reindex detail lines after removing one.
        public override bool AllowMove => true;

        /// <summary>
        /// Initializes a new instance of the <see cref="PurchaseRequestDetailViewModelList"/> class.
        /// </summary>
        public PurchaseRequestDetailViewModelList(Unite displayUnit, bool readOnly = true)
		{
			this.readOnly = readOnly;
			this.displayUnit = displayUnit;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="PurchaseRequestDetailViewModelList"/> class.
        /// </summary>
        public PurchaseRequestDetailViewModelList(int purchaseRequestId, Function function, Unite displayUnit)
		{
			this.purchaseRequestId = purchaseRequestId;

			// A null function allows everything; otherwise each right maps to one binding-list
			// permission.
			this.AllowNew = function?.bCreation ?? true;
			this.AllowRemove = function?.bDelete ?? true;
			this.AllowEdit = function?.bModification ?? true;
            this.AllowIndexing = true;
            // Read-only only when none of create, edit or delete is allowed.
            this.readOnly = !this.AllowEdit && !this.AllowNew && !this.AllowRemove ? true : false;
            this.displayUnit = displayUnit;
		}

		protected override void OnAddingNew(AddingNewEventArgs e)
		{
			if (initialItemCount == null)
			{ // Remember initial item count at first item add attempt (it should be always only data source after list is loaded).
				// Recorded once, at the first add attempt; later adds leave it unchanged.
				initialItemCount = this.Count;
			}

			// add new element manually: default _bindingList.AddNewCore() ignores protected Purchase Order item creation.
			e.NewObject = AddNew();

			base.OnAddingNew(e);
		}

		/// <summary>
		/// Add new element.
		/// </summary>
		private PurchaseRequestDetailViewModel AddNew()
		{
			var det = new PurchaseRequestDetailViewModel(displayUnit);
			int detailIndex = 1;

            if (this.Count > 0)
			{
				// Next number is the highest existing one plus one, not the count: with numbers 1,
				// 2 and 5 the new line gets 6.
				detailIndex = this.Max(d => d.PurchaseRequestDetailNumber) + 1;
			}

			det.PurchaseRequestId = purchaseRequestId;
			det.PurchaseRequestDetailNumber = detailIndex;

			return det;
		}

		protected override void OnListChanged(ListChangedEventArgs e)
		{
			// The base handler runs first, so listeners see the move before the renumbering.
			base.OnListChanged(e);

			if (e.ListChangedType == ListChangedType.ItemMoved)
			{
				int detailIndex = 1;

				// After a move, numbers are rewritten as 1, 2, 3… in the current display order.
				foreach (var item in this)
				{
					item.PurchaseRequestDetailNumber = detailIndex;
					detailIndex++;
				}
			}
		}

        protected override void InsertItem(int index, PurchaseRequestDetailViewModel item)
        {
            item.ViewModelList = this;

            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            // A line flagged ProductionChangeCanDelete can be removed even when removal is off;
            // the flag is restored straight after.
            if (this.AllowRemove == false && this[index].ProductionChangeCanDelete)
            {
                this.AllowRemove = true;
                base.RemoveItem(index);
                this.AllowRemove = false;
            }
            else
            {
                base.RemoveItem(index);
            }

            if(allowIndexing == true) // Reindex only if requested.
            {
                // Only lines after the removed one shift down, and only where the lower number is
                // free. Example: removing number 2 from 1, 2, 3 gives 1, 2; with 1, 3, 4 nothing
                // shifts because 2 was already missing.
                for (int i = index; i < this.Count; i++)
                {
                    var pro = this[i];
                    if (pro != null)
                    {
                        var newNumber = pro.PurchaseRequestDetailNumber - 1;
                        if (this.FirstOrDefault(p => p.PurchaseRequestDetailNumber == newNumber) == null)
                            pro.PurchaseRequestDetailNumber = newNumber;
                    }
                }
            }
        }
        /// <summary>
        /// Sets the selection property according to the inverse of the actual selection.
        /// </summary>
        public void InvertAll()
		{
			foreach (PurchaseRequestDetailViewModel det in this)
			{
				det.InvertSelection();
			}
		}

		public void SelectAll()
		{
			foreach (PurchaseRequestDetailViewModel det in this)
			{
				det.Selected = true;
			}
		}

		public void UnselectAll()
		{
			foreach (PurchaseRequestDetailViewModel det in this)
			{
				det.Selected = false;
			}
		}

		/// <summary>
		/// Converts a collection of IPurchaseRequestDetailDto into a 
		/// PurchaseRequestDetailViewModelList.
		/// </summary>
		internal static PurchaseRequestDetailViewModelList ToViewModelObjectList(int purchaseRequestId, IEnumerable<IPurchaseRequestDetailDto> dtoList, Function function, Unite displayUnit)
		{
			// This list is always created, so a null source gives an empty list here, unlike the
			// other converters.
			var result = new PurchaseRequestDetailViewModelList(purchaseRequestId, function, displayUnit);

			if (dtoList != null)
			{
				foreach (var item in dtoList)
				{
					var vmItem = new PurchaseRequestDetailViewModel(item, displayUnit);
					result.Add(vmItem);
					// Each loaded line raises the baseline, so it equals the number of lines
					// loaded from the data source.
					result.InitialItemCount++;
				}
			}

			return result;
		}

        internal static PurchaseRequestDetailViewModelList ToViewModelObjectList(IEnumerable<IPurchaseRequestDetailDto> dtoList, Unite displayUnit)
        {
            // Has no request id or rights, so it is read-only and AllowIndexing stays off.
            var result = new PurchaseRequestDetailViewModelList(displayUnit, true);

            if (dtoList != null)
            {
                foreach (var item in dtoList)
                {
                    result.Add(new PurchaseRequestDetailViewModel(item, displayUnit));
                    result.InitialItemCount++;
                }
            }

            return result;
        }
    }
}
