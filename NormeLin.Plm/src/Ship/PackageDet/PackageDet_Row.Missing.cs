namespace NormeLin.Plm.Ship.PackageDet
{
    /// <summary>
    /// The columns of another version's package lines that 145's shipping repository matches a line on (the company,
    /// activity, calendar, CRC, origin, reference, sequence, UPC and UPC valuation keys; the package part and its
    /// master-item flag). This version's tables hold none of them: each reads its own column name where the row has
    /// it, else null (the part columns DBNull, as the row's other optional columns). Key texts (chosen: nothing shows their types).
    /// </summary>
    public partial class PackageDet_Row
    {
        public string TG_CPY { get { return OtherVersionText(nameof(TG_CPY)); } }
        public string ID_DSC_ACT { get { return OtherVersionText(nameof(ID_DSC_ACT)); } }
        public string ID_CAL { get { return OtherVersionText(nameof(ID_CAL)); } }
        public string CRC { get { return OtherVersionText(nameof(CRC)); } }
        public string COMM_KEY { get { return OtherVersionText(nameof(COMM_KEY)); } }
        public string REF { get { return OtherVersionText(nameof(REF)); } }
        public string SEQ { get { return OtherVersionText(nameof(SEQ)); } }
        public string TG_UPC { get { return OtherVersionText(nameof(TG_UPC)); } }
        public string UPC_VWP { get { return OtherVersionText(nameof(UPC_VWP)); } }
        public object PKG_PART_ID { get { return ContainProperty(nameof(PKG_PART_ID)) ? this[nameof(PKG_PART_ID)] : System.DBNull.Value; } }
        public object PKG_PART_IS_MSTR_ITEM { get { return ContainProperty(nameof(PKG_PART_IS_MSTR_ITEM)) ? this[nameof(PKG_PART_IS_MSTR_ITEM)] : System.DBNull.Value; } }

        private string OtherVersionText(string column)
        {
            if (!ContainProperty(column) || this[column] == null || this[column] == System.DBNull.Value)
                return null;
            return this[column].ToString();
        }
    }
}
