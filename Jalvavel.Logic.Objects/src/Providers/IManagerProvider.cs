/*
 * Applies booking, heat and stock movement deletion changes, each through its own manager object,
 * and none of these calls returns a value.
 */
using ValvoNia.Base;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Providers {
	public interface IManagerProvider {
		void ManageBookings(IBookingManager bookingManager);
		void ManageHeats(IHeatManager heatManager);
		void ManageDeleteStockMovement(IDeleteStockMovementManager deleteStockMovementManager);
	}
}
