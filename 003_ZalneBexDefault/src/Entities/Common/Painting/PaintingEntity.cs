using ZalneBex.Core;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace ZalneBex.Default.Entities.Common.Painting;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
public sealed class PaintingEntity : BaseIdEntity
{
    public ICollection<StockArticleEntity> StockArticles { get; set; } = new List<StockArticleEntity>();
    public string Name { get; set; } = string.Empty;
}
