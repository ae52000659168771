/*
 * Query for listing vehicles, with optional company and vehicle class filters and two options for
 * related data, each bound from a named query-string parameter such as ?companyId=5&expandLinks=1.
 * The full constructor stores its four arguments as given; the empty one leaves both filters null
 * and sets both options to None.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Attributes;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Vehicles.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Vehicles.Endpoints.GetAll
{

    /// <summary>
    /// Unlike the get-by-id query, it has no base record and implements IGetItemsQuery directly.
    /// </summary>
    [GetItemsEndpoint]
    public sealed record GetAllVehicleQueryDto : IGetItemsQuery<VehicleDto>
    {
        /// <summary>
        /// Nulls are stored as passed, so building with all nulls gives null options rather than
        /// the None set by the parameterless constructor.
        /// </summary>
        public GetAllVehicleQueryDto(int? CompanyId, int? VehicleClassId, VehicleExpandLinksDto? ExpandLinks, VehicleAdditionalPropertiesDto? AdditionalProperties)
        {
            this.CompanyId = CompanyId;
            // A VehicleClassId of -1 is documented in its description as meaning vehicles without
            // a class, so it is not an ordinary identifier.
            this.VehicleClassId = VehicleClassId;
            this.ExpandLinks = ExpandLinks;
            this.AdditionalProperties = AdditionalProperties;
        }

        public GetAllVehicleQueryDto()
            : this(null, null, VehicleExpandLinksDto.None, VehicleAdditionalPropertiesDto.None)
        {
        }

        /// <summary>
        /// Company ID
        /// </summary>
        [FromQuery(Name = "companyId")]
        [Description("Company ID")]
        public int? CompanyId { get; set; }

        /// <summary>
        /// Vehicle class ID
        /// </summary>
        [FromQuery(Name = "vehicleClassId")]
        [Description("Vehicle Class ID (-1 -> Without class)")]
        public int? VehicleClassId { get; set; }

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
