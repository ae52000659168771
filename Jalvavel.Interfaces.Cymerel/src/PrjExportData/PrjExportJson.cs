/*
 * Forms the root object of the project export data, marked serializable. The constructor fills
 * every member, so a fresh instance serializes with no nulls. It sets the header from a resource
 * string and the timestamp from the current local time in the hyphen date format. It also sets an
 * empty order, default general data and an empty item list.
 */
using System.Collections.Generic;
using Cymerel=Jalvavel.Interfaces.Cymerel;

namespace Jalvavel.Interfaces.Cymerel.PrjExportData
{
    [System.Serializable]
    public class PrjExportJSon
    {
        private string _header;
        private string _timeStamp;
        private string _order;
        private PrjExportJsonGeneralData _generalData;
        private List<PrjExportJsonItem> _items;

        public string Header { get => _header; set => _header = value; }
        public string TimeStamp { get => _timeStamp; set => _timeStamp = value; }
        public string Order { get => _order; set => _order = value; }
        public PrjExportJsonGeneralData GeneralData { get => _generalData; set => _generalData = value; }
        public List<PrjExportJsonItem> Items { get => _items; set => _items = value; }

        public PrjExportJSon() {
            this.Header = Resources.cymerel_Interfaces_Steel.PrjExportData.PrjExportJson.JsonHeader;
            this.TimeStamp = System.DateTime.Now.ToString(PrjExportDateFormat.HyphenDateFormat);
            this.Order = string.Empty;
            this.GeneralData = new PrjExportJsonGeneralData();
            this.Items = new List<PrjExportJsonItem>();
        }
    }
}
