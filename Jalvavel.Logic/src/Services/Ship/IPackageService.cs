using Jalvavel.Logic.Objects.Ship;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Services.Ship
{
    /// <summary>
    /// Read-only package queries for dashboards.
    /// </summary>
    public interface IPackageService
    {
        /// <summary>
        /// Retrieves a list of all packages for a specified company within a date range, for use in a dashboard.
        /// This is an internal test method that returns records in Plain Old C# Objects (POCO) format,
        /// different from the usual DTO format, to facilitate testing scenarios.
        /// </summary>
        /// <param name="companyId">The ID of the company for which to retrieve packages.</param>
        /// <param name="startDate">The start date of the period for which to retrieve packages.</param>
        /// <param name="endDate">The end date of the period for which to retrieve packages.</param>
        /// <returns>A list of IPackage in POCO format.</returns>
        List<IPackage> GetPackagesForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate);
    }
}
