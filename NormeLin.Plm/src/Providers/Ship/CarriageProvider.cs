/*
 * Exposes carriage lookups for a dashboard by passing the company id, the date range and the
 * shared Connection from ProviderBase to Carriage_Factory, and returns whatever
 * CarriageMapper.ToPoco builds from the factory result.
 */
using System;
using System.Collections.Generic;
using NormeLin.Base.Providers;
using NormeLin.Base.Providers.Mappers.ProjectManager;
using NormeLin.Plm.Ship.Carriage;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Providers.Ship;
using Jalvavel.Logic.Objects.Ship;

namespace NormeLin.Plm.Providers.Ship
{
    internal class CarriageProvider : ProviderBase, ICarriageProvider
    {
        public CarriageProvider (IDbParams dbParams) : base(dbParams) { }

        public List<ICarriage> GetCarriagesForDashboard(int companyId, DateTime startDate, DateTime endDate)
        {
            return CarriageMapper.ToPoco(Carriage_Factory.GetForDashboard(companyId, startDate, endDate, Connection));
        }
    }
}
