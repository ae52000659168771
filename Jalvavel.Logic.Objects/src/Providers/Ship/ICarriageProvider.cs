/*
 * Returns a company's carriages within a start and end date for the dashboard.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Ship;

namespace Jalvavel.Logic.Objects.Providers.Ship {
	public interface ICarriageProvider {	
		List<ICarriage> GetCarriagesForDashboard(int companyId, DateTime startDate, DateTime endDate);
	}
}
