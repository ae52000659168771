using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    /// <summary>
    /// The line keys of another version that the shipping repository matches a shipment line on (the company,
    /// activity, calendar, CRC, reference, sequence, UPC and UPC valuation keys of ShipmentDet_Row), as the mobile
    /// request sends them. Text, as the row's (chosen: nothing shows their types); none sent is null.
    /// </summary>
    public partial class ShipmentDetail
    {
        [DataMember] public string cpyId { get; set; }
        [DataMember] public string dscAct { get; set; }
        [DataMember] public string cal { get; set; }
        [DataMember] public string crc { get; set; }
        [DataMember] public string reference { get; set; }
        [DataMember] public string seq { get; set; }
        [DataMember] public string upc { get; set; }
        [DataMember] public string vwap { get; set; }
    }
}
