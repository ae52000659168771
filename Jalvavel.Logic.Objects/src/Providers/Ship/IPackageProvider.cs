/*
 * Returns a company's packages within a start and end date for the dashboard.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Ship;

namespace Jalvavel.Logic.Objects.Providers.Ship {
	public interface IPackageProvider {
		List<IPackage> GetPackagesForDashboard(int companyId, DateTime startDate, DateTime endDate);
	}
}
