using Jalvavel.Stock;
using Jalvavel.Stock.StockArticles;
using Jalvavel.Stock.StorageThresholds;
