/*
 * Describes one product to ship, placed in its project, drawing and assembly, with optional
 * shipment, contract and package links and their quantities.
 */
using System;

namespace Jalvavel.Logic.Objects.Ship
{
    public interface IShippingProduct : ILogicObject
    {
        /// <summary>
        /// Shipment, contract and package ids are nullable, unlike the project, drawing, assembly,
        /// part and product ids, so a product can exist without any shipment or package.
        /// </summary>
        int? ShipmentId { get; set; }

        string ShipmentName { get; set; }

        int ProjectId { get; set; }

        string ProjectName { get; set; }

        int? ContractId { get; set; }

        string ContractName { get; set; }

        int? ShipmentDetailId { get; set; }

        int? PackageId { get; set; }

        int? PackageDetailId { get; set; }

        string PackageNumber { get; set; }

        int DrawingId { get; set; }

        string DrawingName { get; set; }

        int AssemblyId { get; set; }

        string AssemblyName { get; set; }

        int PartId { get; set; }

        int ProductId { get; set; }

        string ProductName { get; set; }

        int? StockArticleId { get; set; }

        int? ShipmentDetailQuantity { get; set; }

        int? PackageQuantity { get; set; }

        int? PackageDetailQuantity { get; set; }

        int QuantityToShip { get; set; }

        DateTime? PreparedDateTime { get; set; }
    }
}
