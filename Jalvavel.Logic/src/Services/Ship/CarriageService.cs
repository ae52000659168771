/*
 * Returns carriage records for a dashboard by passing a company id and a start and end date
 * unchanged to the injected carriage repository.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services;
using Jalvavel.Logic.Repositories.Ship;
using ZalneBex;
using Jalvavel.Logic.Objects.Ship;
using ZalneBex.Enums;
using Jalvavel.Logic.Objects.Exceptions;

namespace Jalvavel.Logic.Services.Ship
{
    internal class CarriageService : ServiceBase, ICarriageService
    {
        /// <summary>
        /// Set once by the constructor and used by every call to this service.
        /// </summary>
        private ICarriageRepository carriageRepository;

        public CarriageService(ICarriageRepository carriageRepository)
        {
            this.carriageRepository = carriageRepository;
        }

        public List<ICarriage> GetCarriagesForDashboardPOCO(Int32 companyId, DateTime startDate, DateTime endDate)
        {
            // Nothing is filtered or checked here, so empty results and any exceptions come
            // straight from the repository.
            return this.carriageRepository.GetCarriagesForDashboard(companyId, startDate, endDate);
        }
    }
}
