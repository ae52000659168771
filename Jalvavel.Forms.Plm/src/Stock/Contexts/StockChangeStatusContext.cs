/*
 * Holds a status-change choice: the offered status list, the picked entry, and optional employee
 * and date-time values whose Show flags say whether those inputs apply.
 */
using ValvoNia.Base;
using System;

namespace Jalvavel.Forms.Plm.Stock.Contexts
{
	public class StockChangeStatusContext : StockContext
	{
		TradComboList<TradComboListItem> statusList;
		public TradComboList<TradComboListItem> StatusList
		{
			get => statusList;
			set => statusList = value;
		}
		TradComboListItem selectedStatut;
		public TradComboListItem SelectedStatut
		{
			get => selectedStatut;
			set => selectedStatut = value;
		}
		bool showEmployee;
		public bool ShowEmployee
		{
			get => showEmployee;
			set => showEmployee = value;
		}
		int? selectedEmployeeId;
		public int? SelectedEmployeeId
		{
			get => selectedEmployeeId;
			set => selectedEmployeeId = value;
		}
		bool showDateTime;
		public bool ShowDateTime
		{
			get => showDateTime;
			set => showDateTime = value;
		}
		DateTime? selectedDateTime;
		public DateTime? SelectedDateTime
		{
			get => selectedDateTime;
			set => selectedDateTime = value;
		}

		/// <summary>
		/// Only the status list is set at construction. The selection, employee and date stay null,
		/// and both flags stay false until assigned.
		/// </summary>
		internal StockChangeStatusContext(StockContext stockContext, TradComboList<TradComboListItem> statusList) : base(stockContext)
		{
			StatusList = statusList;
		}
	}
}
