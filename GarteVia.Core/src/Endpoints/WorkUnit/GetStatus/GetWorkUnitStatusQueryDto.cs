/*
 * Carries the status request as a MediatR query whose result is a WorkUnitStatusDto; the guid
 * comes from the route and the two nullable values come from the query string, staying null when
 * absent.
 */
using System;
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.Endpoints.WorkUnit.GetStatus
{
    public record GetWorkUnitStatusQueryDto(
        Guid Guid,
        WorkUnitLogLevelDto? MinimumLogLevel,
        int? MinimumLogIndex
    ) : IQuery<WorkUnitStatusDto>
    {
        /// <summary>
        /// The route name must match the {guid} placeholder in the endpoint route.
        /// </summary>
        [Description("Guid")]
        [FromRoute(Name = """guid""")]
        public required Guid Guid { get; set; } = Guid;

        [Description("Minimum log level")]
        [FromQuery(Name = """minimumLogLevel""")]
        public WorkUnitLogLevelDto? MinimumLogLevel { get; set; } = MinimumLogLevel;

        [Description("Minimum log index")]
        [FromQuery(Name = """minimumLogIndex""")]
        public int? MinimumLogIndex { get; set; } = MinimumLogIndex;

        /// <summary>
        /// All-default constructor lets binding create an instance and then set properties.
        /// </summary>
        public GetWorkUnitStatusQueryDto()
            : this(default!, default!, default!) { }
    }
}
