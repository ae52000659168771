using System;

namespace Jalvavel.Interfaces.Stock.ExportStockCloud
{
    /// <summary>
    /// The options of the cloud stock export (in no part; written from the bindings of FormExportOptions and its manager):
    /// the target (a folder, or a web address with its port and account), the output format, the company codes and the
    /// names of the exported transactions. The two bindings whose property names are hidden strings bind to nothing here.
    /// </summary>
    [Serializable]
    public class ExportOptions
    {
        public bool UseFileConnection { get; set; }
        public string FilePath { get; set; }
        public string HttpAddress { get; set; }
        public int PortNum { get; set; }
        public string UserName { get; set; }
        public string Pwd { get; set; }
        public bool FormatXml { get; set; }
        public string CompanyCode { get; set; }
        public string DivisionCode { get; set; }
        public string OrganizationCode { get; set; }
        public string InternalMov { get; set; }
        public string Order { get; set; }
        public string Inventory { get; set; }
        public string Issue { get; set; }
        public string Receipt { get; set; }
        public string Delivery { get; set; }
        public string PurchReq { get; set; }
    }
}
