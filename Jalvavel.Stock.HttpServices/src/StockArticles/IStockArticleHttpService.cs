using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Add;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Delete;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetAll;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetById;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetIsUsed;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetTemplate;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Update;

namespace Jalvavel.Stock.HttpServices.StockArticles;

/// <summary>
///     Interface for the stock article http service.
/// </summary>
public interface IStockArticleHttpService
{
  /// <summary>
  ///     Gets all stock articles.
  /// </summary>
  /// <param name="query">The GetAll query</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="ItemsResponseDto{StockArticleDto}" />
  /// </returns>
  Task<Result<ItemsResponseDto<StockArticleDto>>> GetAll(GetAllStockArticleQueryDto query, CancellationToken cancellationToken = default);

  /// <summary>
  ///     Gets a stock article by ID.
  /// </summary>
  /// <param name="query">The query to get the article by id</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="StockArticleDto" />
  /// </returns>
  Task<Result<StockArticleDto>> GetById(GetStockArticleByIdQueryDto query, CancellationToken cancellationToken = default);

  /// <summary>
  ///     Adds a <see cref="StockArticleDto" />
  /// </summary>
  /// <param name="command">The command to add a stock article</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="StockArticleDto" />
  /// </returns>
  Task<Result<StockArticleDto>> Add(AddStockArticleCommandDto command, CancellationToken cancellationToken = default);

  /// <summary>
  ///     Updates a <see cref="StockArticleDto" />
  /// </summary>
  /// <param name="command">The command to update a stock article</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="StockArticleDto" />
  /// </returns>
  Task<Result<StockArticleDto>> Update(UpdateStockArticleCommandDto command, CancellationToken cancellationToken = default);

  /// <summary>
  ///     Deletes a <see cref="StockArticleDto" />
  /// </summary>
  /// <param name="command">The command to delete a stock article</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="DeleteResponseDto" />
  /// </returns>
  Task<Result<DeleteResponseDto>> Delete(DeleteStockArticleCommandDto command, CancellationToken cancellationToken = default);

  /// <summary>
  ///     Gets the detail page template of a <see cref="StockArticleDto" />
  /// </summary>
  /// <param name="query">The query to get the template</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="TemplateResponseDto{DataStockArticleDto}" />
  /// </returns>
  Task<Result<TemplateResponseDto<DataStockArticleDto>>> GetTemplate(GetStockArticleTemplateQueryDto query, CancellationToken cancellationToken = default);

  /// <summary>
  ///     Gets if a stock article is used in a order, stock or other
  /// </summary>
  /// <param name="command">The stock article id</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="DeleteResponseDto" />
  /// </returns>
  Task<Result<DeleteResponseDto>> GetIsUsed(GetStockArticleIsUsedQueryDto command, CancellationToken cancellationToken = default);
}
