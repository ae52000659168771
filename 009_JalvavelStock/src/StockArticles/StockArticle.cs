namespace Jalvavel.Stock.StockArticles
{
    /// <summary>
    /// A stock article: the profile, material, treatment, painting, product and part it stands for.
    /// </summary>
    public partial class StockArticle : IStockArticleShared
    {
        public string Name { get; set; }

        public int? ProfileId { get; set; }

        public int? MaterialId { get; set; }

        public int? TreatmentId { get; set; }

        public int? PaintingId { get; set; }

        public int? ProductId { get; set; }

        public int? PartId { get; set; }

        public int? ValuationUnitId { get; set; }

        public string ExternalKey { get; set; }

        /// <summary>
        /// At least one of the profile, material, treatment, painting, product or part ids must be set.
        /// </summary>
        public static (bool IsValid, string ErrorMessage) AreStockArticleIdsValid(IStockArticleShared stockArticle)
        {
            if (stockArticle.ProfileId > 0 || stockArticle.MaterialId > 0 || stockArticle.TreatmentId > 0
                || stockArticle.PaintingId > 0 || stockArticle.ProductId > 0 || stockArticle.PartId > 0)
            {
                return (true, null);
            }

            return (false, "At least one of the profile, material, treatment, painting, product or part ids must be set.");
        }
    }
}
