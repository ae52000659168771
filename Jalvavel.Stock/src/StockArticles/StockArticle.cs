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
        /// The key that identifies an article by what it stands for, as the stock library built it
        /// ("profile/material/treatment/product"), followed by the painting and the part that this article
        /// also stands for; a missing id leaves its place empty.
        /// </summary>
        public static string GetKey(IStockArticle stockArticle)
            => GetKey(stockArticle.ProfileId, stockArticle.MaterialId, stockArticle.TreatmentId, stockArticle.PaintingId,
                stockArticle.ProductId, stockArticle.PartId);

        public static string GetKey(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId)
            => $"{profileId}/{materialId}/{treatmentId}/{productId}/{paintingId}/{partId}";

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
