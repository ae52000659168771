using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    /// <summary>
    /// The line keys of another version that the shipping repository matches a package line on (the company,
    /// activity, calendar, CRC, origin, reference, sequence, UPC and UPC valuation keys of PackageDet_Row; the
    /// package part (null when none is sent: it then matches no line) and its master-item flag), as the mobile request sends them. The keys are text, as the row's
    /// (chosen: nothing shows their types); none sent is null.
    /// </summary>
    public partial class PackageDetail
    {
        [DataMember] public string cpyId { get; set; }
        [DataMember] public string dscAct { get; set; }
        [DataMember] public string cal { get; set; }
        [DataMember] public string crc { get; set; }
        [DataMember] public string origin { get; set; }
        [DataMember] public string reference { get; set; }
        [DataMember] public string seq { get; set; }
        [DataMember] public string upc { get; set; }
        [DataMember] public string vwap { get; set; }
        [DataMember] public int? PackagePartId { get; set; }
        [DataMember] public bool PackagePartIsMasterItem { get; set; }
    }
}
