/*
 * Query for one vehicle by id, with the same two related-data options as the list query, bound
 * from the expandLinks and additionalProperties query-string parameters. The id goes to
 * BaseGetByIdQueryDto, while the options live on this record.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Attributes;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Vehicles.Dto;
using System;
using System.ComponentModel;

namespace NormeLin.HttpServices.Vehicles.Endpoints.GetById
{

    [GetByIdEndpoint]
    public sealed record GetVehicleByIdQueryDto : BaseGetByIdQueryDto<VehicleDto>
    {
        /// <summary>
        /// The id is handed to the base constructor and both options are stored as passed, null
        /// included.
        /// </summary>
        public GetVehicleByIdQueryDto(Int32 Id, VehicleExpandLinksDto? ExpandLinks, VehicleAdditionalPropertiesDto? AdditionalProperties)
            : base(Id)
        {
            this.ExpandLinks = ExpandLinks;
            this.AdditionalProperties = AdditionalProperties;
        }

        /// <summary>
        /// Defaults to id 0 with both options set to None rather than null.
        /// </summary>
        public GetVehicleByIdQueryDto()
            : this(0, VehicleExpandLinksDto.None, VehicleAdditionalPropertiesDto.None)
        {
        }

        /// <summary>
        /// Expand mode
        /// </summary>
        [FromQuery(Name = "expandLinks")]
        [Description($"""
            Expand mode :

            | Value | Name | Description |
            |-------|------|-------------|
            | 0     | None | No expansion |
            | 1     | Vehicle class | Include vehicle class |
            """)]
        public VehicleExpandLinksDto? ExpandLinks { get; set; }

        /// <summary>
        /// Additional properties
        /// </summary>
        [FromQuery(Name = "additionalProperties")]
        [Description($"""
            Additional properties :

            | Value | Name | Description |
            |-------|------|-------------|
            | 0     | None | No expansion |
            | 1     | Vehicle class name | Include vehicle class name |
            """)]
        public VehicleAdditionalPropertiesDto? AdditionalProperties { get; set; }
    }

}
