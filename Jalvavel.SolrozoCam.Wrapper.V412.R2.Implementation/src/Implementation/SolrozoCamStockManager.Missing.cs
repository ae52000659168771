namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    /// <summary>
    /// The stock plate's custom fields that the nesting manager writes on a nesting and holds no piece of. The format id is
    /// the stock manager's own custom field (Additional_FormatId); the others are chosen in the same style.
    /// </summary>
    public partial class SolrozoCamStockManager
    {
        internal const string ALMACAM_STOCKPLATE_INDEX_CODE = "Additional_StockPlateIndex";
        internal const string ALMACAM_STOCKPLATE_PROFILE_CATEGORY_CODE = "Additional_ProfileCategory";
        internal const string ALMACAM_STOCKPLATE_MATERIAL_CODE = "Additional_MaterialCode";
        internal const string ALMACAM_STOCKPLATE_MULTIPLICITY_CODE = "Additional_Multiplicity";
        internal const string ALMACAM_STOCKPLATE_FILE_REF_CODE = "Additional_FileRef";
        internal const string ALMACAM_STOCKPLATE_FORMATID_CODE = "Additional_FormatId";
    }
}
