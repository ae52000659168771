/*
 * Handles the delete-stock-article command entirely in the IdDeleteCommandHandler base. The base
 * gets the command type, the database service and StockArticleLink as the stored type.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Delete;
using Jalvavel.Stock.Services.DataBase.StockArticles;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.Delete;

public class DeleteStockArticleHandler(
    ILogger<DeleteStockArticleHandler> logger,
    IMapper mapper,
    IDbStockArticleService dbService
) : IdDeleteCommandHandler<
    DeleteStockArticleCommandDto,
    IDbStockArticleService,
    StockArticleLink
    >(logger, mapper, dbService);
