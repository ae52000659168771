/*
 * Returns package records for a dashboard by handing a company id and date range to the injected
 * package repository and returning its list as is. A shipment service is also held, wrapped in
 * Lazy.
 */
using System;
using System.Collections.Generic;
using ZalneBex;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services;
using Jalvavel.Logic.Repositories.Ship;
using System.Linq.Expressions;
using Jalvavel.Logic.Objects.Ship;
using ZalneBex.Enums;
using Jalvavel.Logic.Services.Stock;
using Jalvavel.Logic.Objects.Exceptions;

namespace Jalvavel.Logic.Services.Ship
{
    internal class PackageService : ServiceBase, IPackageService
    {
        private IPackageRepository packageRepository;

        /// <summary>
        /// Lazy defers creating the shipment service until its Value is first read, not when this
        /// service is constructed.
        /// </summary>
        private Lazy<IShipmentService> shipmentService;

        public PackageService(IPackageRepository packageRepository, Lazy<IShipmentService> shipmentService)
        {
            this.packageRepository = packageRepository;
            this.shipmentService = shipmentService;
        }

        public List<IPackage> GetPackagesForDashboardPOCO(Int32 companyId, DateTime startDate, DateTime endDate)
        {
            // No checking or filtering happens here; results and errors come straight from the
            // repository.
            return this.packageRepository.GetPackagesForDashboard(companyId, startDate, endDate);
        }
    }
}
