/*
 * Exposes package lookups for a dashboard by passing the company id, the date range and the shared
 * Connection from ProviderBase to Package_Factory, and returns the list PackageMapper.ToPoco
 * builds from that result.
 */
using System;
using System.Collections.Generic;
using NormeLin.Base.Providers;
using NormeLin.Base.Providers.Mappers.ProjectManager;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Providers.Ship;
using Jalvavel.Logic.Objects.Ship;

namespace NormeLin.Plm.Providers.Ship
{
    internal class PackageProvider : ProviderBase, IPackageProvider
    {
        public PackageProvider (IDbParams dbParams) : base(dbParams) { }

        public List<IPackage> GetPackagesForDashboard(int companyId, DateTime startDate, DateTime endDate)
        {
            return PackageMapper.ToPoco(Plm.Ship.Package.Package_Factory.GetForDashboard(companyId, startDate, endDate, Connection));
        }
    }
}
