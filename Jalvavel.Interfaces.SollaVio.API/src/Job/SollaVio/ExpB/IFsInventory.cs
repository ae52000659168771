/*
 * Describes one inventory record as settable properties, so callers can fill or read it without a
 * concrete class; measurements use types from the imported namespace.
 */
using Jalvavel.Interfaces.Job.SollaVio.ImpC.File;

namespace Jalvavel.Interfaces.Job.SollaVio.ExpB
{
    public interface IFsInventory
    {
        fsInventoryArea Area { get; set; }
        fsInventoryDimensions Dimensions { get; set; }
        string Grade { get; set; }
        fsInventoryLength Length { get; set; }        
        string Name { get; set; }        
        fsInventoryPlateThickness PlateThickness { get; set; }        
        /// <summary>
        /// Quantity is text, so callers must parse it before doing arithmetic.
        /// </summary>
        string Quantity { get; set; }        
        string Shape { get; set; }        
        fsInventoryWidth Width { get; set; }        

    }
}
