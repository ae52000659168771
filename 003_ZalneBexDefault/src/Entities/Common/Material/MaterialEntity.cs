using ZalneBex.Core;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace ZalneBex.Default.Entities.Common.Material;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
public sealed class MaterialEntity : BaseIdEntity
{
    public ICollection<StockArticleEntity> StockArticles { get; set; } = new List<StockArticleEntity>();
}
