namespace NormeLin.Base.StockArticle
{
    /// <summary>
    /// The dimension columns (thickness, length, linear weight) by which 082's ReplaceMaterialProcess matches the stock
    /// articles of two materials (another version's row properties), read by their names as the row's other properties are.
    /// </summary>
    public partial class StockArticle_Row
    {
        public object STA_THI
        {
            get { return this["STA_THI"]; }
            set { this["STA_THI"] = value; }
        }

        public object STA_LEN
        {
            get { return this["STA_LEN"]; }
            set { this["STA_LEN"] = value; }
        }

        public object STA_WEI_ML
        {
            get { return this["STA_WEI_ML"]; }
            set { this["STA_WEI_ML"] = value; }
        }
    }
}
