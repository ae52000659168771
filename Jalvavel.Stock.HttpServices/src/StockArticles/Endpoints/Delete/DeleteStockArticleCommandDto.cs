/*
 * Request to delete one stock article by id; the id goes to the base id-delete command, and the
 * parameterless constructor uses id 0.
 */
using GarteVia.Core.SqlData.Endpoints.DeleteById;

namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Delete;

/// <summary>
/// Delete request
/// </summary>
public record DeleteStockArticleCommandDto(int Id)
    : BaseIdDeleteCommandDto(Id)
{
    public DeleteStockArticleCommandDto()
        : this(0)
    {

    }

}
