/*
 * Turns lists of stock records (stock movements, inventories, stock levels, order details, price
 * enquiry details, purchase requests and price responses) into lists of IStockArticleWeightDto
 * keys without duplicates, and finds the key that matches a single record. Each region pairs a
 * list builder, a private Compare predicate and a GetStockArticleWeightDto lookup. The builder
 * uses Compare to skip records already covered by a key in its list, and the lookup uses the same
 * Compare to return the first matching key. A key is either profile-based (profile id, material
 * id, length and width) or product-based (product id alone). A record takes the profile form when
 * its profile id is positive, the product form when only its product id is positive, and is
 * dropped otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Mappers.Stock
{
/// <summary>
/// Holds no state; all the mapping is in the nested ToDto class.
/// </summary>
internal static class StockArticleWeightMapper
  {
    /// <summary>
    /// Groups the builders and lookups by source record type; every member is static and works only
    /// on its arguments.
    /// </summary>
    internal static class ToDto
    {
      #region StockMovement

      /// <summary>
      /// Builds one key per distinct article among the movements that lack a weight. Null or empty
      /// input gives an empty list, never null. Example: two movements of profile 7, material 3,
      /// length 6000 and width 0, both without weight, yield one profile key; a third with length
      /// 3000 adds a second key.
      /// </summary>
      internal static List<IStockArticleWeightDto> StockMovementList(List<IStockMovement> stockMovements)
      {
       List<IStockArticleWeightDto> StockArticleWeight= new List<IStockArticleWeightDto>();
        if (stockMovements != null)
        {
          if (stockMovements.Any())
          {
            // Only movements with a positive quantity, no plate offcut (offcut null or its Id 0)
            // and no recorded weight (null or 0.0) are keyed; a movement with Weight 12.5 is
            // skipped.
            foreach (var stockMovement in stockMovements.Where(x => x.Quantity > 0.0 && (x.PlateOffcut?.Id ?? 0) == 0 && x.Weight.GetValueOrDefault() == 0.0))
            {
              // Checked before the profile/product choice, so a movement already covered by an
              // earlier key adds nothing; each record scans every key built so far.
              if (StockArticleWeight.Any(x => Compare(x, stockMovement)))
                continue;

              // Profile id takes precedence: an article with both a positive profile id and a
              // product id gets a profile key and its product id is not used. A null material id
              // is passed as 0.
              if (stockMovement.StockArticle.ProfileId.GetValueOrDefault() > 0)
              {
                StockArticleWeight.Add(new StockArticleWeightDto(stockMovement.StockArticle.ProfileId.GetValueOrDefault(),
                stockMovement.StockArticle.MaterialId.GetValueOrDefault(), stockMovement.Length, stockMovement.Width, false));
              }
              else
              {
                // With neither a positive profile id nor a positive product id, the movement
                // cannot be keyed and is left out.
                if (stockMovement.StockArticle.ProductId.GetValueOrDefault() <= 0)
                  continue;

                StockArticleWeight.Add(new StockArticleWeightDto(stockMovement.StockArticle.ProductId.GetValueOrDefault()));
              }
            }
          }
        }

        return StockArticleWeight;
      }

      /// <summary>
      /// True when the key describes the same article as the movement. A profile key must match
      /// profile id, material id, length and width exactly; if that fails, or the key has no
      /// positive profile id, the product ids are compared instead. Record ids are read with
      /// GetValueOrDefault, so a null id on the record equals a key id of 0, but the key side must
      /// hold a value for any test to pass.
      /// </summary>
      private static bool Compare(IStockArticleWeightDto stockArticleWeight, IStockMovement stockMovement)
      {
        // Only keys with a positive profile id take the four-part test; product keys fall straight
        // through to the product comparison below.
        if (stockArticleWeight.ProfileId.ToInt32() > 0)
        {
          var existingProfileId = stockArticleWeight.ProfileId;
          var entityProfileId = stockMovement.StockArticle.ProfileId;
          // The non-short-circuit & evaluates both operands; since both are plain bool reads, the
          // result is the same as with &&.
          if (existingProfileId.GetValueOrDefault() == entityProfileId.GetValueOrDefault() & existingProfileId.HasValue)
          {
            var existingMaterialId = stockArticleWeight.MaterialId;
            var entityMaterialId = stockMovement.StockArticle.MaterialId;
            if (existingMaterialId.GetValueOrDefault() == entityMaterialId.GetValueOrDefault() & existingMaterialId.HasValue)
            {
              var existingLength = stockArticleWeight.Length;
              var entityLength = stockMovement.Length;
              // Length and width are compared with == and no tolerance, so any difference at all
              // means a different key.
              if (existingLength.GetValueOrDefault() == entityLength & existingLength.HasValue)
              {
                var existingWidth = stockArticleWeight.Width;
                var entityLength2 = stockMovement.Width;
                if (existingWidth.GetValueOrDefault() == entityLength2 & existingWidth.HasValue)
                {
                  return true;
                }
              }
            }
          }
        }

        // Reached when the profile test fails or does not apply; a key without a positive product
        // id can then never match.
        if (stockArticleWeight.ProductId.ToInt32() <= 0)
          return false;

        var existingProductId = stockArticleWeight.ProductId;
        var entityProductId = stockMovement.StockArticle.ProductId;
        return existingProductId.GetValueOrDefault() == entityProductId.GetValueOrDefault() & existingProductId.HasValue;
      }

      /// <summary>
      /// Finds the key a movement maps to, using the same Compare as the builder's duplicate check.
      /// Returns null when the list is null or no key matches; otherwise the first key Compare
      /// accepts.
      /// </summary>
      internal static IStockArticleWeightDto GetStockArticleWeightDto(List<IStockArticleWeightDto> stockArticleWeights, IStockMovement stockMovement)
      {
        if (stockArticleWeights == null)
          return null;

        return stockArticleWeights.FirstOrDefault(x=>Compare(x, stockMovement));
      }

      #endregion StockMovement

      #region Inventory

      /// <summary>
      /// Same steps as StockMovementList applied to inventory rows: the same quantity, offcut and
      /// missing-weight filter, the same duplicate check and the same profile-before-product
      /// choice. Null or empty input gives an empty list.
      /// </summary>
      internal static List<IStockArticleWeightDto> InventoryDtoList(List<IInventoryDto> inventoriesDto)
      {
       List<IStockArticleWeightDto> StockArticleWeight= new List<IStockArticleWeightDto>();
        if (inventoriesDto != null)
        {
          if (inventoriesDto.Any())
          {
            foreach (var inventory in inventoriesDto.Where(x => x.Quantity > 0.0 && (x.PlateOffcut?.Id ?? 0) == 0 && x.Weight.GetValueOrDefault() == 0.0))
            {
              if (StockArticleWeight.Any(x => Compare(x, inventory)))
                continue;

              if (inventory.StockArticle.ProfileId.GetValueOrDefault() > 0)
              {
                StockArticleWeight.Add(new StockArticleWeightDto(inventory.StockArticle.ProfileId.GetValueOrDefault(),
                inventory.StockArticle.MaterialId.GetValueOrDefault(), inventory.Length, inventory.Width, false));
              }
              else
              {
                if (inventory.StockArticle.ProductId.GetValueOrDefault() <= 0)
                  continue;

                StockArticleWeight.Add(new StockArticleWeightDto(inventory.StockArticle.ProductId.GetValueOrDefault()));
              }
            }
          }
        }
        return StockArticleWeight;
      }

      /// <summary>
      /// Same rules as the movement Compare: the four-part profile match first, then the product
      /// id, with the key side required to hold a value.
      /// </summary>
      private static bool Compare(IStockArticleWeightDto stockArticleWeight, IInventoryDto inventory)
      {
        if (stockArticleWeight.ProfileId.ToInt32() > 0)
        {
          var existingProfileId = stockArticleWeight.ProfileId;
          var entityProfileId = inventory.StockArticle.ProfileId;
          if (existingProfileId.GetValueOrDefault() == entityProfileId.GetValueOrDefault() & existingProfileId.HasValue)
          {
            var existingMaterialId = stockArticleWeight.MaterialId;
            var entityMaterialId = inventory.StockArticle.MaterialId;
            if (existingMaterialId.GetValueOrDefault() == entityMaterialId.GetValueOrDefault() & existingMaterialId.HasValue)
            {
              var existingLength = stockArticleWeight.Length;
              var entityLength = inventory.Length;
              if (existingLength.GetValueOrDefault() == entityLength & existingLength.HasValue)
              {
                var existingWidth = stockArticleWeight.Width;
                var entityWidth = inventory.Width;
                if (existingWidth.GetValueOrDefault() == entityWidth & existingWidth.HasValue)
                {
                  return true;
                }
              }
            }
          }
        }

        if (stockArticleWeight.ProductId.ToInt32() <= 0)
          return false;

        var existingProductId = stockArticleWeight.ProductId;
        var entityProductId = inventory.StockArticle.ProductId;
        return existingProductId.GetValueOrDefault() == entityProductId.GetValueOrDefault() & existingProductId.HasValue;
      }

      /// <summary>
      /// Null for a null list or when nothing matches; otherwise the first key Compare accepts for
      /// the inventory row.
      /// </summary>
      internal static IStockArticleWeightDto GetStockArticleWeightDto(List<IStockArticleWeightDto> stockArticleWeights, IInventoryDto inventory)
      {
        if (stockArticleWeights == null)
          return null;

        return stockArticleWeights.FirstOrDefault(x=>Compare(x, inventory));
      }

      #endregion Inventory

      #region StockLevel

      /// <summary>
      /// Builds keys from stock levels. Unlike the movement and inventory builders, there is no
      /// missing-weight filter, so levels are keyed whatever weight they carry.
      /// </summary>
      internal static List<IStockArticleWeightDto> StockLevelDtoList(List<IStockLevelDto> stockLevelsDto, bool processStockQuantity0 = false)
      {
        List<IStockArticleWeightDto> stockArticleWeights = new List<IStockArticleWeightDto>();

        if (stockLevelsDto != null)
        {
          if (stockLevelsDto.Any())
          {
            // processStockQuantity0 lets levels with quantity 0 or below through; offcut levels
            // are excluded either way. Example: StockQuantity 0 with no offcut is skipped when the
            // flag is false and keyed when it is true.
            foreach (var stockLevel in stockLevelsDto.Where(x => (x.StockQuantity > 0.0 || processStockQuantity0) && (x.PlateOffcut?.Id ?? 0) == 0))
            {
              if (stockArticleWeights.Any(x => Compare(x, stockLevel)))
                continue;

              if (stockLevel.StockArticle.ProfileId.GetValueOrDefault() > 0)
              {
                stockArticleWeights.Add(new StockArticleWeightDto(stockLevel.StockArticle.ProfileId.GetValueOrDefault(),
                stockLevel.StockArticle.MaterialId.GetValueOrDefault(), stockLevel.Length, stockLevel.Width, false));
              }
              else
              {
                if (stockLevel.StockArticle.ProductId.GetValueOrDefault() <= 0)
                  continue;

                stockArticleWeights.Add(new StockArticleWeightDto(stockLevel.StockArticle.ProductId.GetValueOrDefault()));
              }
            }
          }
        }

        return stockArticleWeights;
      }

      /// <summary>
      /// Same four-part profile test followed by the product test as the other single-record
      /// overloads, using the level's own length and width.
      /// </summary>
      private static bool Compare(IStockArticleWeightDto stockArticleWeight, IStockLevelDto stockLevel)
      {
        if (stockArticleWeight.ProfileId.ToInt32() > 0)
        {
          var existingProfileId = stockArticleWeight.ProfileId;
          var entityProfileId = stockLevel.StockArticle.ProfileId;
          if (existingProfileId.GetValueOrDefault() == entityProfileId.GetValueOrDefault() & existingProfileId.HasValue)
          {
            var existingMaterialId = stockArticleWeight.MaterialId;
            var entityMaterialId = stockLevel.StockArticle.MaterialId;
            if (existingMaterialId.GetValueOrDefault() == entityMaterialId.GetValueOrDefault() & existingMaterialId.HasValue)
            {
              var existingLength = stockArticleWeight.Length;
              var entityLength = stockLevel.Length;
              if (existingLength.GetValueOrDefault() == entityLength & existingLength.HasValue)
              {
                var existingWidth = stockArticleWeight.Width;
                var entityWidth = stockLevel.Width;
                if (existingWidth.GetValueOrDefault() == entityWidth & existingWidth.HasValue)
                {
                  return true;
                }
              }
            }
          }
        }

        if (stockArticleWeight.ProductId.ToInt32() <= 0)
          return false;

        var existingProductId = stockArticleWeight.ProductId;
        var entityProductId = stockLevel.StockArticle.ProductId;
        return existingProductId.GetValueOrDefault() == entityProductId.GetValueOrDefault() & existingProductId.HasValue;
      }

      /// <summary>
      /// Null for a null list or when nothing matches; otherwise the first key Compare accepts for
      /// the level.
      /// </summary>
      internal static IStockArticleWeightDto GetStockArticleWeightDto(List<IStockArticleWeightDto> stockArticleWeights, IStockLevelDto stockLevel)
      {
        if (stockArticleWeights == null)
          return null;

        return stockArticleWeights.FirstOrDefault(x=>Compare(x, stockLevel));
      }

      #endregion StockLevel

      #region OrderDetail

      /// <summary>
      /// Builds keys from order details with the same duplicate check and profile-before-product
      /// choice as the other builders; null or empty input gives an empty list.
      /// </summary>
      internal static List<IStockArticleWeightDto> OrderDetailDtoList(List<IOrderDetailDto> orderDetailsDto)
      {
       List<IStockArticleWeightDto> StockArticleWeight= new List<IStockArticleWeightDto>();
        if (orderDetailsDto != null)
        {
          if (orderDetailsDto.Any())
          {
            // Order details are filtered only on positive quantity and missing weight; unlike
            // movements, inventories and stock levels, there is no plate offcut test.
            foreach (var orderDetail in orderDetailsDto.Where(x => x.Quantity > 0.0 && x.Weight.GetValueOrDefault() == 0.0))
            {
              if (StockArticleWeight.Any(x => Compare(x, orderDetail)))
                continue;

              if (orderDetail.StockArticle.ProfileId.GetValueOrDefault() > 0)
              {
                StockArticleWeight.Add(new StockArticleWeightDto(orderDetail.StockArticle.ProfileId.GetValueOrDefault(),
                orderDetail.StockArticle.MaterialId.GetValueOrDefault(), orderDetail.Length, orderDetail.Width, false));
              }
              else
              {
                if (orderDetail.StockArticle.ProductId.GetValueOrDefault() <= 0)
                  continue;
                StockArticleWeight.Add(new StockArticleWeightDto(orderDetail.StockArticle.ProductId.GetValueOrDefault()));
              }
            }
          }
        }
        return StockArticleWeight;
      }

      /// <summary>
      /// Same matching rules as the movement Compare; the ids come from the detail's stock article,
      /// and length and width come from the detail itself.
      /// </summary>
      private static bool Compare(IStockArticleWeightDto stockArticleWeight, IOrderDetailDto orderDetail)
      {
        if (stockArticleWeight.ProfileId.ToInt32() > 0)
        {
          var existingProfileId = stockArticleWeight.ProfileId;
          var entityProfileId = orderDetail.StockArticle.ProfileId;
          if (existingProfileId.GetValueOrDefault() == entityProfileId.GetValueOrDefault() & existingProfileId.HasValue)
          {
            var existingMaterialId = stockArticleWeight.MaterialId;
            var entityMaterialId = orderDetail.StockArticle.MaterialId;
            if (existingMaterialId.GetValueOrDefault() == entityMaterialId.GetValueOrDefault() & existingMaterialId.HasValue)
            {
              var existingLength = stockArticleWeight.Length;
              var entityLength = orderDetail.Length;
              if (existingLength.GetValueOrDefault() == entityLength & existingLength.HasValue)
              {
                var existingWidth = stockArticleWeight.Width;
                var entityLength2 = orderDetail.Width;
                if (existingWidth.GetValueOrDefault() == entityLength2 & existingWidth.HasValue)
                {
                  return true;
                }
              }
            }
          }
        }

        if (stockArticleWeight.ProductId.ToInt32() <= 0)
          return false;

        var existingProductId = stockArticleWeight.ProductId;
        var entityProductId = orderDetail.StockArticle.ProductId;
        return existingProductId.GetValueOrDefault() == entityProductId.GetValueOrDefault() & existingProductId.HasValue;
      }

      /// <summary>
      /// Null for a null list or when nothing matches; otherwise the first key Compare accepts for
      /// the order detail.
      /// </summary>
      internal static IStockArticleWeightDto GetStockArticleWeightDto(List<IStockArticleWeightDto> stockArticleWeights, IOrderDetailDto orderDetail)
      {
        if (stockArticleWeights == null)
          return null;

        return stockArticleWeights.FirstOrDefault(x=>Compare(x, orderDetail));
      }

      #endregion OrderDetail

      #region PriceEnquiryDetail

      /// <summary>
      /// Builds keys for price enquiry details, which carry only a stock article id. The article is
      /// looked up first in existingStockArticleDictionary, then in stockArticleToCreateKeyList,
      /// and a detail whose id is in neither is left out.
      /// </summary>
      internal static List<IStockArticleWeightDto> PriceEnquiryDetailDtoList(IEnumerable<IPriceEnquiryDetailSave> priceEnquiryDetails, Dictionary<int, IStockArticleDto> existingStockArticleDictionary, IStockArticleKeyList stockArticleToCreateKeyList)
      {
       List<IStockArticleWeightDto> stockArticleWeights= new List<IStockArticleWeightDto>();
        if (priceEnquiryDetails != null)
        {
          if (priceEnquiryDetails.Any())
          {
            // Same positive-quantity and missing-weight filter as order details, with no offcut
            // test.
            foreach (var priceEnquiryDetail in priceEnquiryDetails.Where(x => x.Quantity > 0.0 && x.Weight.GetValueOrDefault() == 0.0))
            {
              if (existingStockArticleDictionary != null)
              {
                // A null dictionary skips this branch, so every detail is then resolved through
                // the key list alone.
                if (existingStockArticleDictionary.TryGetValue(priceEnquiryDetail.StockArticleId, out var existingStockArticle))
                {
                  if (stockArticleWeights.Any(x => Compare(x, priceEnquiryDetail, existingStockArticle)))
                    continue;

                  // The > 0 test ensures the id holds a value, so .Value below has something to
                  // return.
                  if (existingStockArticle.ProfileId.GetValueOrDefault() > 0)
                  {
                    // As with the other record types, a null MaterialId is stored as 0.
                    stockArticleWeights.Add(new StockArticleWeightDto(existingStockArticle.ProfileId.Value,
                    existingStockArticle.MaterialId.GetValueOrDefault(), priceEnquiryDetail.Length, priceEnquiryDetail.Width, false));
                  }
                  else
                  {
                    if (existingStockArticle.ProductId.GetValueOrDefault() <= 0)
                      continue;

                    stockArticleWeights.Add(new StockArticleWeightDto(existingStockArticle.ProductId.Value));
                  }
                  // Once an existing article is found, the detail is finished whether or not a key
                  // was added, so an entry for the same id in the key list is never consulted.
                  continue;
                }
              }


              // Reached when the dictionary is null or lacks the id; the key list is indexed only
              // after ContainsKey confirms the id.
              if (stockArticleToCreateKeyList.ContainsKey(priceEnquiryDetail.StockArticleId))
              {
                var stockArticleToCreate = stockArticleToCreateKeyList[priceEnquiryDetail.StockArticleId];
                if (stockArticleWeights.Any(x => Compare(x, priceEnquiryDetail, stockArticleToCreate)))
                  continue;

                // As on the existing-article path, the positive test ensures .Value has something
                // to return.
                if (stockArticleToCreate.ProfileId.GetValueOrDefault() > 0)
                {
                  // As with the existing-article path, a null MaterialId is stored as 0.
                  stockArticleWeights.Add(new StockArticleWeightDto(stockArticleToCreate.ProfileId.Value,
                  stockArticleToCreate.MaterialId.GetValueOrDefault(), priceEnquiryDetail.Length, priceEnquiryDetail.Width, false));
                }
                else
                {
                  if (stockArticleToCreate.ProductId.GetValueOrDefault() <= 0)
                    continue;

                  stockArticleWeights.Add(new StockArticleWeightDto(stockArticleToCreate.ProductId.Value));
                }
              }
            }
          }
        }
        return stockArticleWeights;
      }

      /// <summary>
      /// Matches keys against a detail resolved to an existing article: the ids come from the
      /// article, and length and width from the detail.
      /// </summary>
      private static bool Compare(IStockArticleWeightDto stockArticleWeight, IPriceEnquiryDetailSave priceEnquiryDetail, IStockArticleDto existingStockArticle)
      {
        if (stockArticleWeight.ProfileId.ToInt32() > 0)
        {
          var existingProfileId = stockArticleWeight.ProfileId;
          var entityProfileId = existingStockArticle.ProfileId;
          // Here HasValue must agree on both sides, where the single-record overloads test only
          // the key side; when the key id holds a positive value, equal values already mean the
          // article id is present.
          if (existingProfileId.GetValueOrDefault() == entityProfileId.GetValueOrDefault() & existingProfileId.HasValue == entityProfileId.HasValue)
          {
            var existingMaterialId = stockArticleWeight.MaterialId;
            var entityMaterialId = existingStockArticle.MaterialId;
            if (existingMaterialId.GetValueOrDefault() == entityMaterialId.GetValueOrDefault() & existingMaterialId.HasValue)
            {
              var existingLength = stockArticleWeight.Length;
              var entityLength = priceEnquiryDetail.Length;
              if (existingLength.GetValueOrDefault() == entityLength & existingLength.HasValue)
              {
                var existingWidth = stockArticleWeight.Width;
                var entityLength2 = priceEnquiryDetail.Width;
                if (existingWidth.GetValueOrDefault() == entityLength2 & existingWidth.HasValue)
                {
                  return true;
                }
              }
            }
          }
        }

        if (stockArticleWeight.ProductId.ToInt32() <= 0)
          return false;

        var existingProductId = stockArticleWeight.ProductId;
        var entityProductId = existingStockArticle.ProductId;
        return existingProductId.GetValueOrDefault() == entityProductId.GetValueOrDefault() & existingProductId.HasValue == entityProductId.HasValue;
      }

      /// <summary>
      /// Same test as the overload above, with the ids taken from an article that is still to be
      /// created.
      /// </summary>
      private static bool Compare(IStockArticleWeightDto stockArticleWeight, IPriceEnquiryDetailSave priceEnquiryDetail, IStockArticle stockArticleToCreate)
      {
        if (stockArticleWeight.ProfileId.ToInt32() > 0)
        {
          var existingProfileId = stockArticleWeight.ProfileId;
          var entityProfileId = stockArticleToCreate.ProfileId;
          if (existingProfileId.GetValueOrDefault() == entityProfileId.GetValueOrDefault() & existingProfileId.HasValue == entityProfileId.HasValue)
          {
            var existingMaterialId = stockArticleWeight.MaterialId;
            var entityMaterialId = stockArticleToCreate.MaterialId;
            if (existingMaterialId.GetValueOrDefault() == entityMaterialId.GetValueOrDefault() & existingMaterialId.HasValue)
            {
              var existingLength = stockArticleWeight.Length;
              var entityLength = priceEnquiryDetail.Length;
              if (existingLength.GetValueOrDefault() == entityLength & existingLength.HasValue)
              {
                var existingWidth = stockArticleWeight.Width;
                var entityLength2 = priceEnquiryDetail.Width;
                if (existingWidth.GetValueOrDefault() == entityLength2 & existingWidth.HasValue)
                {
                  return true;
                }
              }
            }
          }
        }

        if (stockArticleWeight.ProductId.ToInt32() <= 0)
          return false;

        var existingProductId = stockArticleWeight.ProductId;
        var entityProductId = stockArticleToCreate.ProductId;
        return existingProductId.GetValueOrDefault() == entityProductId.GetValueOrDefault() & existingProductId.HasValue == entityProductId.HasValue;
      }

      /// <summary>
      /// Resolves the article the same way the builder does. When the dictionary holds the id, the
      /// answer comes only from that article (null if nothing matches), and the key list is not
      /// tried. Returns null when the list is null or when neither source knows the id.
      /// </summary>
      internal static IStockArticleWeightDto GetStockArticleWeightDto(List<IStockArticleWeightDto> stockArticleWeights, IPriceEnquiryDetailSave priceEnquiryDetail, Dictionary<int, IStockArticleDto> existingStockArticleDictionary, IStockArticleKeyList stockArticleToCreateKeyList)
      {
        if (existingStockArticleDictionary != null)
        {
          if (existingStockArticleDictionary.TryGetValue(priceEnquiryDetail.StockArticleId, out var existingStockArticle))
          {
            if (stockArticleWeights == null)
              return null;

            return stockArticleWeights.FirstOrDefault(x=>Compare(x, priceEnquiryDetail, existingStockArticle));
          }
        }

        if (stockArticleToCreateKeyList.ContainsKey(priceEnquiryDetail.StockArticleId))
        {
          var stockArticleToCreate = stockArticleToCreateKeyList[priceEnquiryDetail.StockArticleId];

          if (stockArticleWeights == null)
            return null;

          return stockArticleWeights.FirstOrDefault(x => Compare(x, priceEnquiryDetail, stockArticleToCreate));
        }

        return null;
      }

      #endregion PriceEnquiryDetail

      #region PurchaseRequest

      /// <summary>
      /// Builds keys from purchase requests, which expose the article's ids as flat properties
      /// instead of through a StockArticle; null or empty input gives an empty list.
      /// </summary>
      internal static List<IStockArticleWeightDto> PurchaseRequestDtoList(IEnumerable<IPurchaseRequestsByStockArticle> purchaseRequestDto)
      {
       List<IStockArticleWeightDto> stockArticleWeights= new List<IStockArticleWeightDto>();
        if (purchaseRequestDto != null)
        {
          if (purchaseRequestDto.Any())
          {
            // Only a positive TotalQuantity is required; there is no weight or offcut test.
            foreach (var purchaseRequest in purchaseRequestDto.Where(x => x.TotalQuantity > 0.0))
            {
              if (stockArticleWeights.Any(x => Compare(x, purchaseRequest)))
                continue;

              if (purchaseRequest.StockArticleProfileId.GetValueOrDefault() > 0)
              {
                stockArticleWeights.Add(new StockArticleWeightDto(purchaseRequest.StockArticleProfileId.GetValueOrDefault(),
                purchaseRequest.StockArticleMaterialId.GetValueOrDefault(), purchaseRequest.Length, purchaseRequest.Width, false));
              }
              else
              {
                if (purchaseRequest.StockArticleProductId.GetValueOrDefault() <= 0)
                  continue;

                stockArticleWeights.Add(new StockArticleWeightDto(purchaseRequest.StockArticleProductId.GetValueOrDefault()));
              }
            }
          }
        }
        return stockArticleWeights;
      }

      /// <summary>
      /// Same rules as the movement Compare, reading the flattened StockArticle*Id properties and
      /// the request's length and width.
      /// </summary>
      private static bool Compare(IStockArticleWeightDto stockArticleWeight, IPurchaseRequestsByStockArticle purchaseRequest)
      {
        if (stockArticleWeight.ProfileId.ToInt32() > 0)
        {
          var existingProfileId = stockArticleWeight.ProfileId;
          var entityProfileId = purchaseRequest.StockArticleProfileId;
          if (existingProfileId.GetValueOrDefault() == entityProfileId.GetValueOrDefault() & existingProfileId.HasValue)
          {
            var existingMaterialId = stockArticleWeight.MaterialId;
            var entityMaterialId = purchaseRequest.StockArticleMaterialId;
            if (existingMaterialId.GetValueOrDefault() == entityMaterialId.GetValueOrDefault() & existingMaterialId.HasValue)
            {
              var existingLength = stockArticleWeight.Length;
              var entityLength = purchaseRequest.Length;
              if (existingLength.GetValueOrDefault() == entityLength & existingLength.HasValue)
              {
                var existingWidth = stockArticleWeight.Width;
                var entityLength2 = purchaseRequest.Width;
                if (existingWidth.GetValueOrDefault() == entityLength2 & existingWidth.HasValue)
                {
                  return true;
                }
              }
            }
          }
        }

        if (stockArticleWeight.ProductId.ToInt32() <= 0)
          return false;

        var existingProductId = stockArticleWeight.ProductId;
        var entityProductId = purchaseRequest.StockArticleProductId;
        return existingProductId.GetValueOrDefault() == entityProductId.GetValueOrDefault() & existingProductId.HasValue;
      }

      /// <summary>
      /// Null for a null list or when nothing matches; otherwise the first key Compare accepts for
      /// the request.
      /// </summary>
      internal static IStockArticleWeightDto GetStockArticleWeightDto(List<IStockArticleWeightDto> stockArticleWeights, IPurchaseRequestsByStockArticle purchaseRequest)
      {
        if (stockArticleWeights == null)
          return null;

        return stockArticleWeights.FirstOrDefault(x=>Compare(x, purchaseRequest));
      }

      #endregion PurchaseRequest

      #region PriceResponses

      /// <summary>
      /// Builds keys from pairs of a price response and the enquiry detail it answers. The ids
      /// always come from the detail's stock article, while length and width come from the response
      /// when positive and from the detail otherwise.
      /// </summary>
      internal static List<IStockArticleWeightDto> PriceResponseDtoList(List<(IPriceResponseDto priceResponse, IPriceEnquiryDetailDto existingpriceEnquiryDetail)> priceResponses)
      {
       List<IStockArticleWeightDto> stockArticleWeights= new List<IStockArticleWeightDto>();
        if (priceResponses != null)
        {
          if (priceResponses.Any())
          {
            // The filter looks only at the response: positive quantity and no weight.
            foreach (var priceResponse in priceResponses.Where(x => x.priceResponse.Quantity > 0.0 && x.priceResponse.Weight.GetValueOrDefault() == 0.0))
            {
              if (stockArticleWeights.Any(x => Compare(x, priceResponse)))
                continue;

              if (priceResponse.existingpriceEnquiryDetail.StockArticle.ProfileId.GetValueOrDefault() > 0)
              {
                // Example: a response with Length 0 and Width 250, paired with a detail of Length
                // 6000 and Width 300, gives a key with length 6000 and width 250.
                stockArticleWeights.Add(new StockArticleWeightDto(priceResponse.existingpriceEnquiryDetail.StockArticle.ProfileId.GetValueOrDefault(),
                priceResponse.existingpriceEnquiryDetail.StockArticle.MaterialId.GetValueOrDefault(),
                priceResponse.priceResponse.Length > 0 ? priceResponse.priceResponse.Length : priceResponse.existingpriceEnquiryDetail.Length,
                priceResponse.priceResponse.Width > 0 ? priceResponse.priceResponse.Width : priceResponse.existingpriceEnquiryDetail.Width, false));
              }
              else
              {
                if (priceResponse.existingpriceEnquiryDetail.StockArticle.ProductId.GetValueOrDefault() <= 0)
                  continue;

                stockArticleWeights.Add(new StockArticleWeightDto(priceResponse.existingpriceEnquiryDetail.StockArticle.ProductId.GetValueOrDefault()));
              }
            }
          }
        }
        return stockArticleWeights;
      }

      /// <summary>
      /// The tuple's second element is named differently from the builder's, but tuple names do not
      /// affect passing; it is the enquiry detail. Unlike the other overloads, neither test is
      /// gated on a positive key id.
      /// </summary>
      private static bool Compare(IStockArticleWeightDto stockArticleWeight, (IPriceResponseDto priceResponse, IPriceEnquiryDetailDto pricingEnquiryDetail) priceResponse)
      {
        // Without a gate, a key whose ProfileId holds a value equal to the detail's profile id (0
        // for null) passes this step even when that value is not positive.
        var existingProfileId = stockArticleWeight.ProfileId;
        var entityProfileId = priceResponse.pricingEnquiryDetail.StockArticle.ProfileId;
        if (existingProfileId.GetValueOrDefault() == entityProfileId.GetValueOrDefault() & existingProfileId.HasValue)
        {
          var existingMaterialId = stockArticleWeight.MaterialId;
          var entityMaterialId = priceResponse.pricingEnquiryDetail.StockArticle.MaterialId;
          if (existingMaterialId.GetValueOrDefault() == entityMaterialId.GetValueOrDefault() & existingMaterialId.HasValue)
          {
            var existingLength = stockArticleWeight.Length;
            // Same response-else-detail choice as the builder, so a pair is compared on the sizes
            // its own key would have been built with.
            var entityLength = priceResponse.priceResponse.Length > 0 ? priceResponse.priceResponse.Length : priceResponse.pricingEnquiryDetail.Length;
            if (existingLength.GetValueOrDefault() == entityLength & existingLength.HasValue)
            {
              var existingWidth = stockArticleWeight.Width;
              var entityLength2 = priceResponse.priceResponse.Width > 0 ? priceResponse.priceResponse.Width : priceResponse.pricingEnquiryDetail.Width;
              if (existingWidth.GetValueOrDefault() == entityLength2 & existingWidth.HasValue)
              {
                return true;
              }
            }
          }
        }

        // Reached whenever the profile test fails; the only conditions are equal product ids (a
        // null detail id reads as 0) and a key ProductId that holds a value.
        var existingProductId = stockArticleWeight.ProductId;
        var entityProductId = priceResponse.pricingEnquiryDetail.StockArticle.ProductId;
        return existingProductId.GetValueOrDefault() == entityProductId.GetValueOrDefault() & existingProductId.HasValue;
      }

      /// <summary>
      /// Null for a null list or when nothing matches; otherwise the first key Compare accepts for
      /// the response and detail pair.
      /// </summary>
      internal static IStockArticleWeightDto GetStockArticleWeightDto(List<IStockArticleWeightDto> stockArticleWeights, (IPriceResponseDto priceResponse, IPriceEnquiryDetailDto existingpriceEnquiryDetail) priceResponse)
      {
        if (stockArticleWeights == null)
          return null;

        return stockArticleWeights.FirstOrDefault(x=>Compare(x, priceResponse));
      }

      #endregion PriceResponses
    }
  }
}
