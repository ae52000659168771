/*
 * Shipment element kinds Part to Bar numbered 1 to 5, with Unknown as 0.
 */
namespace ValvoNia.Base.Enums
{
    public enum ShipmentElement
    {
        Unknown = 0,
        Part = 1,
        Assembly = 2,
        Product = 3,
        Package = 4,
        Bar = 5,
    }
}
