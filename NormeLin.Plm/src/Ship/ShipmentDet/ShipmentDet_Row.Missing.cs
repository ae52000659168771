namespace NormeLin.Plm.Ship.ShipmentDet
{
    /// <summary>
    /// The columns of another version's shipment lines that 145's shipping repository matches a line on (the company,
    /// activity, calendar, CRC, reference, sequence, UPC and UPC valuation keys). This version's tables hold none of
    /// them: each reads its own column name where the row has it, else null. Text (chosen: nothing shows their types).
    /// </summary>
    public partial class ShipmentDet_Row
    {
        public string TG_CPY { get { return OtherVersionText(nameof(TG_CPY)); } }
        public string ID_DSC_ACT { get { return OtherVersionText(nameof(ID_DSC_ACT)); } }
        public string ID_CAL { get { return OtherVersionText(nameof(ID_CAL)); } }
        public string CRC { get { return OtherVersionText(nameof(CRC)); } }
        public string REF { get { return OtherVersionText(nameof(REF)); } }
        public string SEQ { get { return OtherVersionText(nameof(SEQ)); } }
        public string TG_UPC { get { return OtherVersionText(nameof(TG_UPC)); } }
        public string UPC_VWP { get { return OtherVersionText(nameof(UPC_VWP)); } }

        private string OtherVersionText(string column)
        {
            if (!ContainProperty(column) || this[column] == null || this[column] == System.DBNull.Value)
                return null;
            return this[column].ToString();
        }
    }
}
