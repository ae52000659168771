/*
 * Decides how a pending production change on an order row is reported and applied.
 * HasProductionChange reads the row and its project rows to pick a message, the choices to offer,
 * and a nesting number and quantity. Both commit methods apply the change through
 * GetUpdatedQuantityIncludingProduction, which clears the change markers and recomputes the row
 * quantity, and they flag the shared state for saving.
 */
namespace Jalvavel.Logic.Services.Stock
{
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using Jalvavel.Logic.Objects.Stock;
    using ZalneBex;
    using ZalneBex.Enums;
    using ZalneBex.Enums.Stock;
    using ZalneBex.Stock;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Transactions;

    internal partial class OrderService : ServiceBase, IOrderService
	{
		internal static (StockProductionChangeMessage message, List<StockProductionChangeChoice>, int? nestingNumber, double? quantity) HasProductionChange(IOrderDetailDto existingOdt)
		{
			var message = StockProductionChangeMessage.NoProductionChange;
			int? nestingNumber = default;
			List<StockProductionChangeChoice> results = new List<StockProductionChangeChoice>();
			double? quantity = default;
			var createNewNeededInDetail = existingOdt.ProductionChange == OrderDetailProductionChange.NewInDetail;

			// When the row needs a new production but no project row is unchanged, Cancel is
			// offered instead of RemoveInDetailChoice. A null project list counts as having no
			// unchanged row.
			var deleteInDetailUnpossible =
				createNewNeededInDetail &&
				!(existingOdt.OrderDetailProjects?.Any(odp => odp.ProductionChange == OrderDetailProjectProductionChange.None) ?? false);

			if (existingOdt.OrderDetailProjects?.Any() ?? false)
			{
				// The loop stops at the first matching project row, so the earliest match supplies
				// the nesting number and quantity.
				foreach (var odp in existingOdt.OrderDetailProjects)
				{
					if (createNewNeededInDetail)
					{
						if (odp.ProductionChange == OrderDetailProjectProductionChange.DeleteInDetail)
						{
							nestingNumber = odp.NestingNumber;
							message = StockProductionChangeMessage.DeleteProductionExistsInDetail;
							break;
						}
					}
					else
					{
						if (odp.ProductionChange == OrderDetailProjectProductionChange.NewInDetail)
						{
							nestingNumber = odp.NestingNumber;
							quantity = odp.Quantity;
							message = StockProductionChangeMessage.CreateNewProductionExistsInDetail;
							break;
						}
					}
				}
			}

			// Without a matching DeleteInDetail project row, a new production on the row gets its
			// own message, and quantity stays null.
			if (createNewNeededInDetail && !nestingNumber.HasValue)
			{
				message = StockProductionChangeMessage.CreateNewProductionNotInDetail;
			}

			if (deleteInDetailUnpossible)
			{
				results.Add(StockProductionChangeChoice.Cancel);
			}
			else
			{
				results.Add(StockProductionChangeChoice.RemoveInDetailChoice);
			}
			// This choice is always added, so the list always holds two choices.
			results.Add(StockProductionChangeChoice.RemoveStockOnlyChoice);

			return (message, results, nestingNumber, quantity);
		}

		/// <summary>
		/// Because the state is passed by ref, the caller sees the save flag. The recomputed
		/// quantity is written back to the row.
		/// </summary>
		private static void CommitNewAndDeleteInDetail(ref ProductionChangeState state, ref OrderDetailState detail)
		{
			state.saveNeeded = true;
			detail.existingOdt.Quantity = GetUpdatedQuantityIncludingProduction(ref detail);
		}

		/// <summary>
		/// The recomputed quantity is discarded and the row keeps its Quantity. The call still
		/// resets the project markers and removes the DeleteInDetail project rows.
		/// </summary>
		private static void CommitNewAndDeleteStockOnly(ref ProductionChangeState state, ref OrderDetailState detail)
		{
			state.saveNeeded = true;
			GetUpdatedQuantityIncludingProduction(ref detail);
		}

		/// <summary>
		/// Tarkistaa tilauksen rivin toteutukset ja palauttaa rivin uuden määrän tuotannon perusteella.
		/// </summary>
		/// <param name="detail">Rivi, jonka toteutukset analysoidaan.</param>
		/// <returns>Rivin uusi määrä tuotannon perusteella.</returns>
		private static double GetUpdatedQuantityIncludingProduction(ref OrderDetailState detail)
		{
			var quantityToRemove = 0.0;
			var quantityStillInStock = 0.0;

			if (detail.existingOdt.OrderDetailProjects?.Any() ?? false)
			{
				foreach (var odp in detail.existingOdt.OrderDetailProjects)
				{
					if (odp.ProductionChange == OrderDetailProjectProductionChange.NewInDetail)
					{
						// The row is reset to None here, so the next check also counts it as still
						// in stock.
						odp.ProductionChange = OrderDetailProjectProductionChange.None;
						quantityToRemove += odp.Quantity;
					}

					if (odp.ProductionChange != OrderDetailProjectProductionChange.DeleteInDetail)
					{
						quantityStillInStock += odp.Quantity;
					}

					if (odp.ProductionChange == OrderDetailProjectProductionChange.DeleteInDetail)
					{
						quantityToRemove -= odp.Quantity;
					}
				}

				// Only the size of the net counts: new 3 with deleted 2 gives 1, and new 2 with
				// deleted 3 also gives 1.
				quantityToRemove = Math.Abs(quantityToRemove);
				detail.existingOdt.OrderDetailProjects.RemoveAll(odp => odp.ProductionChange == OrderDetailProjectProductionChange.DeleteInDetail);
			}

			detail.existingOdt.ProductionChange = OrderDetailProductionChange.None;

			// Returns the larger of the reduced quantity and the stock still held plus the
			// delivered quantity. For example, Quantity 10, new 3, deleted 2, unchanged 4 and
			// delivered 1 give 10−1=9 against 7+1=8, so 9.
			return detail.existingOdt.Quantity - quantityToRemove < quantityStillInStock + detail.existingOdt.DeliveredQuantity
				? quantityStillInStock + detail.existingOdt.DeliveredQuantity
				: detail.existingOdt.Quantity - quantityToRemove;
		}

		private struct ProductionChangeState
		{
			public bool saveNeeded;
			public IOrderDto existingOrd;
		}

		private struct OrderDetailState
		{
			public IOrderDetailDto existingOdt;
		}
	}
}
