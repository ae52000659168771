/*
 * Holds the general order data of the project export, marked serializable. The constructor gives
 * every member a non-null default: empty strings for the text fields and 0 for ExtHol and ExtCut.
 * Both dates default to the current local time in the hyphen date format, so an unfilled instance
 * still carries dates.
 */
using Cymerel=Jalvavel.Interfaces.Cymerel;

namespace Jalvavel.Interfaces.Cymerel.PrjExportData
{
    [System.Serializable]
    public class PrjExportJsonGeneralData
    {
        private string _codCli;
        private string _codFil;
        private int _extHol;
        private int _extCut;
        private string _note;
        private string _description;
        private string _orderDate;
        private string _deliveryDate;
        private string _user;

        public string CodCli { get => _codCli; set => _codCli = value; }
        public string CodFil { get => _codFil; set => _codFil = value; }
        public int ExtHol { get => _extHol; set => _extHol = value; }
        public int ExtCut { get => _extCut; set => _extCut = value; }
        public string Note { get => _note; set => _note = value; }
        public string Description { get => _description; set => _description = value; }
        public string OrderDate { get => _orderDate; set => _orderDate = value; }
        public string DeliveryDate { get => _deliveryDate; set => _deliveryDate = value; }
        public string User { get => _user; set => _user = value; }

        public PrjExportJsonGeneralData() {
            this.CodCli = string.Empty;
            this.CodFil = string.Empty;
            this.ExtHol = 0;
            this.ExtCut = 0;
            this.Note = string.Empty;
            this.Description = string.Empty;
            // Each date makes its own DateTime.Now call. The two dates can therefore differ if
            // construction crosses a change in the formatted time.
            this.OrderDate = System.DateTime.Now.ToString(PrjExportDateFormat.HyphenDateFormat);
            this.DeliveryDate = System.DateTime.Now.ToString(PrjExportDateFormat.HyphenDateFormat);
            this.User = string.Empty;
        }
    }
}
