/*
 * Declares one read of packages for a company dashboard between a start and an end date;
 * implementations must be disposable.
 */
using Jalvavel.Logic.Objects.Ship;
using System;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Repositories.Ship;

internal interface IPackageRepository : IDisposable
{
  List<IPackage> GetPackagesForDashboard(
    int companyId,
    DateTime startDate,
    DateTime endDate);
}
