/*
 * Mutable contract for a stock item. It pairs each named reference (profile, material, treatment,
 * storage, location, remnant storage and remnant location) with an integer id. It also holds a
 * quantity, traceability text and comments. Length, ExpectedRemnantLength and Width are ValvoNia
 * Measurement values rather than plain numbers. PlateOffcutId is the only nullable id, so an item
 * can carry no offcut id.
 */
using ValvoNia.Base;

namespace Jalvavel.Processes.Api.Model.Interfaces
{
    public interface IStockInfo
    {
        string Profile { get; set; }

        int PrfId { get; set; }

        string Material { get; set; }

        int MatId { get; set; }

        string Treatment { get; set; }

        int TrtId { get; set; }

        int Quantity { get; set; }

        Measurement Length { get; set; }

        Measurement ExpectedRemnantLength { get; set; }

        Measurement Width { get; set; }

        string PlateOffcut { get; set; }

        int? PlateOffcutId { get; set; }
        
        string HeatNumber { get; set; }

        string Certificate { get; set; }

        string Job { get; set; }

        string StockPieceId1 { get; set; }

        string StockPieceId2 { get; set; }

        string Storage { get; set; }

        int StorageId { get; set; }

        string Location { get; set; }

        int LocationId { get; set; }

        string RemnantStorage { get; set; }

        int RemnantStorageId { get; set; }

        string RemnantLocation { get; set; }

        int RemnantLocationId { get; set; }

        string Comment1 { get; set; }

        string Comment2 { get; set; }

        string Comment3 { get; set; }

        string StockBarCode { get; set; }
    }
}
