using Jalvavel.Logic.Objects.Fabjob;
using System;
using System.Collections.Generic;
using ZalneBex.Fabjob;

namespace Jalvavel.Logic.Services.Fabjob
{
    /// <summary>
    /// Provides methods to perform CRUD operations on Fabjob-related entities.
    /// </summary>
    internal interface IFabjobService
    {
        /// <summary>
        /// Gets a dictionary of fabjob using a nesting ids.
        /// </summary>
        /// <param name="nestingIds">The list of nestIds to search fabjob.</param>
        /// <returns>A dictionary of fabjobDtos where the keys are the Nest ID and the value is the FabjobDto.</returns>
        Dictionary<int, IFabjobDto> GetFabJobDictionaryByNestingIds(HashSet<int> nestingIds);

        /// <summary>
        /// Recalculates the full check status for fabjobs in production based on their relation to nestings.
        /// For each fabjob, if the sum of productions failing the check matches the sum of nestings failing the check,
        /// the fabjob's IsProductionFailingCheck flag is set to false, indicating the issue is resolved.
        /// If discrepancies arise, the fabjob's IsProductionFailingCheck flag is set to true.
        /// This method ensures that fabjob statuses are updated based on the latest characteristics of related nestings.
        /// </summary>
        /// <param name="fabjobIds">The fabjob id list</param>
        void UpdateFabJobProductionFullCheck(HashSet<int> fabjobIds);

        /// <summary>
        /// Retrieves a list of fabjobs for a specified company within a date range, for use in a dashboard.
        /// This is an internal test method that returns records in Plain Old C# Objects (POCO) format,
        /// different from the usual DTO format, to facilitate testing scenarios.
        /// </summary>
        /// <param name="companyId">The ID of the company for which to retrieve jobs.</param>
        /// <param name="startDate">The start date of the period for which to retrieve fabjobs.</param>
        /// <param name="endDate">The end date of the period for which to retrieve fabjobs.</param>
        /// <returns>A list of fabjobs in POCO format.</returns>
        List<IFabjob> GetFabjobsForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate);
    }
}
