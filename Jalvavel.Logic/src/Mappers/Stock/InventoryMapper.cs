/*
 * Converts inventory records between three shapes: the ZalneBex.Stock DTO interfaces, the
 * IInventorySave save model, and the Inventory object with its nested children. The extension
 * methods build save models either from a save DTO plus a company id and storage id passed in by
 * the caller, or from a full inventory DTO, and they can also turn a full DTO into a save DTO.
 * ToPoco turns DTOs into Inventory objects, and ToDto goes the other way; both hand nested objects
 * to the sibling mappers. Single-item converters return null for null input, while the two list
 * converters return an empty list. No state is kept, and each call builds a new top-level object.
 */
namespace Jalvavel.Logic.Mappers.Stock
{
    using System.Collections.Generic;

    using ZalneBex.Stock;
    using Jalvavel.Logic.Mappers.Base;
    using Jalvavel.Logic.Mappers.Nesting;
    using Jalvavel.Logic.Objects.Stock;

    /// <summary>
    /// Static holder for extension and helper conversions, grouped so that ToPoco.* means DTO to
    /// object and ToDto.* means object to DTO.
    /// </summary>
    public static class InventoryMapper
    {
        /// <summary>
        /// CompanyId and StorageId come from the arguments and not from the DTO. Every other value
        /// is copied as it is, so a StockArticleId or LocationId of 0 passes through unchanged,
        /// unlike the IInventoryDto overload below. A null DTO yields null no matter what ids are
        /// passed.
        /// </summary>
        internal static IInventorySave ToInventorySave(this IInventorySaveDto inventorySaveDto, int companyId, int storageId)
        {
            IInventorySave inventorySave = null;

            if (inventorySaveDto != null)
            {
                inventorySave = new InventorySave
                {
                    CompanyId = companyId,
                    InventoryId = inventorySaveDto.InventoryId,
                    StockArticleId = inventorySaveDto.StockArticleId,
                    TrackingId = inventorySaveDto.TrackingId,
                    PlateOffcutId = inventorySaveDto.PlateOffcutId,
                    StorageId = storageId,
                    LocationId = inventorySaveDto.LocationId,
                    InventoryDateTime = inventorySaveDto.InventoryDateTime,
                    Quantity = inventorySaveDto.Quantity,
                    Length = inventorySaveDto.Length,
                    Width = inventorySaveDto.Width,
                    ErrorMessage = inventorySaveDto.ErrorMessage,
                    CertificateNumber = inventorySaveDto.CertificateNumber,
                    HeatNumbers = inventorySaveDto.HeatNumbers,
                    SupplierId = inventorySaveDto.SupplierId,
                    Price = inventorySaveDto.Price
                };
            }

            return inventorySave;
        }

        /// <summary>
        /// Builds the save model from the full DTO alone, taking company and storage from the DTO
        /// and turning its Id into InventoryId.
        /// </summary>
        internal static IInventorySave ToInventorySave(this IInventoryDto inventoryDto)
        {
            IInventorySave inventorySave = null;

            if (inventoryDto != null)
            {
                // StockArticleId, StorageId and LocationId are normalized: any value of zero or
                // below becomes null, so for example a StorageId of 0 or -3 is saved as null,
                // while 7 stays 7. The (int?) cast gives both branches of each conditional the
                // same nullable type. TrackingId, PlateOffcutId and SupplierId are copied without
                // this check.
                inventorySave = new InventorySave
                {
                    CompanyId = inventoryDto.CompanyId,
                    InventoryId = inventoryDto.Id,
                    StockArticleId = inventoryDto.StockArticleId <= 0 ? (int?)null : inventoryDto.StockArticleId,
                    TrackingId = inventoryDto.TrackingId,
                    PlateOffcutId = inventoryDto.PlateOffcutId,
                    StorageId = inventoryDto.StorageId <= 0 ? (int?)null : inventoryDto.StorageId,
                    LocationId = inventoryDto.LocationId <= 0 ? (int?)null : inventoryDto.LocationId,
                    InventoryDateTime = inventoryDto.InventoryDateTime,
                    Quantity = inventoryDto.Quantity,
                    Length = inventoryDto.Length,
                    Width = inventoryDto.Width,
                    ErrorMessage = inventoryDto.ErrorMessage,
                    CertificateNumber = inventoryDto.CertificateNumber,
                    HeatNumbers = inventoryDto.HeatNumbers,
                    SupplierId = inventoryDto.SupplierId,
                    Price = inventoryDto.Price
                };
            }

            return inventorySave;
        }

        /// <summary>
        /// Produces a save DTO without setting CompanyId or StorageId, and StockArticleId is copied
        /// raw, without the zero-to-null rule used above.
        /// </summary>
        internal static IInventorySaveDto ToInventorySaveDto(this IInventoryDto inventoryDto)
        {
            IInventorySaveDto inventorySaveDto = null;

            if (inventoryDto != null)
            {
                // ProfileId, MaterialId, TreatmentId and ProductId are read from the nested
                // StockArticle and fall back to 0 when it is null. A DTO with StockArticleId 12
                // but no loaded StockArticle therefore gets 12 and four zeros.
                inventorySaveDto = new InventorySaveDto
                {
                    InventoryId = inventoryDto.Id,
                    StockArticleId = inventoryDto.StockArticleId,
                    ProfileId = inventoryDto.StockArticle?.ProfileId ?? 0,
                    MaterialId = inventoryDto.StockArticle?.MaterialId ?? 0,
                    TreatmentId = inventoryDto.StockArticle?.TreatmentId ?? 0,
                    ProductId = inventoryDto.StockArticle?.ProductId ?? 0,
                    TrackingId = inventoryDto.TrackingId,
                    PlateOffcutId = inventoryDto.PlateOffcutId,
                    LocationId = inventoryDto.LocationId,
                    InventoryDateTime = inventoryDto.InventoryDateTime,
                    Quantity = inventoryDto.Quantity,
                    Length = inventoryDto.Length,
                    Width = inventoryDto.Width,
                    ErrorMessage = inventoryDto.ErrorMessage,
                    CertificateNumber = inventoryDto.CertificateNumber,
                    HeatNumbers = inventoryDto.HeatNumbers,
                    SupplierId = inventoryDto.SupplierId,
                    Price = inventoryDto.Price
                };
            }

            return inventorySaveDto;
        }

        /// <summary>
        /// DTO to Inventory conversions, covering single items and lists.
        /// </summary>
        internal static class ToPoco
        {
            internal static Inventory InventoryDto(IInventoryDto inventoryDto)
            {
                Inventory inventory = null;

                if (inventoryDto != null)
                {
                    // Scalars are copied exactly, with no zero-to-null normalization of the ids.
                    inventory = new Inventory();

                    inventory.Id = inventoryDto.Id;
                    inventory.CompanyId = inventoryDto.CompanyId;
                    inventory.StockArticleId = inventoryDto.StockArticleId;
                    inventory.TrackingId = inventoryDto.TrackingId;
                    inventory.PlateOffcutId = inventoryDto.PlateOffcutId;
                    inventory.StorageId = inventoryDto.StorageId;
                    inventory.LocationId = inventoryDto.LocationId;
                    inventory.InventoryDateTime = inventoryDto.InventoryDateTime;
                    inventory.Quantity = inventoryDto.Quantity;
                    inventory.Length = inventoryDto.Length;
                    inventory.Width = inventoryDto.Width;
                    inventory.ErrorMessage = inventoryDto.ErrorMessage;
                    inventory.CertificateNumber = inventoryDto.CertificateNumber;
                    inventory.HeatNumbers = inventoryDto.HeatNumbers;
                    inventory.IsPMP = inventoryDto.IsPMP;
                    // The supplier id is read from the flat SupplierId, falling back to the
                    // Supplier object when the flat id is not set.
                    inventory.SupplierId = inventoryDto.SupplierId ?? inventoryDto.Supplier?.Id;
                    inventory.StockArticleName = inventoryDto.StockArticleName;
                    inventory.TrackingName = inventoryDto.TrackingName;
                    inventory.Price = inventoryDto.Price;
                    // The nested objects are passed to their mappers without null checks, even
                    // when the DTO leaves them null, unlike ToDto.Inventory, which checks four of
                    // them first. What a null nested DTO becomes is up to each of those mappers.
                    inventory.StockArticle = StockArticleMapper.ToPoco.StockArticleDto(inventoryDto.StockArticle);
                    inventory.PlateOffcut = PlateOffcutMapper.ToPoco.PlateOffcutDto(inventoryDto.PlateOffcut);
                    inventory.Tracking = TrackingMapper.ToPoco.TrackingDto(inventoryDto.Tracking);
                    inventory.Location = LocationMapper.ToPoco.LocationDto(inventoryDto.Location);
                    inventory.Storage = StorageMapper.ToPoco(inventoryDto.Storage);
                    inventory.Supplier = SupplierMapper.ToPoco(inventoryDto.Supplier);
                }

                return inventory;
            }

            /// <summary>
            /// A null list gives an empty InventoryList rather than null. Each element goes through
            /// InventoryDto, so a null element adds a null entry, and the order of the input is
            /// kept.
            /// </summary>
            internal static InventoryList InventoryDtoList(InventoryDtoList inventoryDtoList)
            {
                var inventoryList = new InventoryList();

                if (inventoryDtoList != null)
                {
                    foreach (var invtoryDto in inventoryDtoList)
                    {
                        var inventory = InventoryDto(invtoryDto);
                        inventoryList.Add(inventory);
                    }
                }

                return inventoryList;
            }
        }

        /// <summary>
        /// Inventory to DTO conversions, covering single items and lists.
        /// </summary>
        internal static class ToDto
        {
            /// <summary>
            /// A null or empty source gives an empty List. Otherwise each item goes through
            /// Inventory in order, and null items become null entries.
            /// </summary>
            internal static List<IInventoryDto> InventoryList(IInventoryList inventoryList)
            {
                var inventoryDtoList = new List<IInventoryDto>();

                if (inventoryList != null && inventoryList.Count > 0)
                {
                    foreach (var inventory in inventoryList)
                    {
                        inventoryDtoList.Add(Inventory(inventory));
                    }
                }

                return inventoryDtoList;
            }

            /// <summary>
            /// Unlike ToPoco.InventoryDto, SupplierId is copied directly with no fallback to
            /// Supplier.Id, so a missing flat id stays missing here.
            /// </summary>
            internal static IInventoryDto Inventory(IInventory inventory)
            {
                IInventoryDto inventoryDto = null;

                if (inventory != null)
                {
                    inventoryDto = new InventoryDto();
                    inventoryDto.Id = inventory.Id;
                    inventoryDto.CompanyId = inventory.CompanyId;
                    inventoryDto.StockArticleId = inventory.StockArticleId;
                    inventoryDto.TrackingId = inventory.TrackingId;
                    // IInventory has no flat PlateOffcutId, so the offcut id is taken from the
                    // loaded PlateOffcut object, which the stored row fills whenever it has one.
                    inventoryDto.PlateOffcutId = inventory.PlateOffcut?.Id;
                    inventoryDto.StorageId = inventory.StorageId;
                    inventoryDto.LocationId = inventory.LocationId;
                    inventoryDto.InventoryDateTime = inventory.InventoryDateTime;
                    inventoryDto.Quantity = inventory.Quantity;
                    inventoryDto.Length = inventory.Length;
                    inventoryDto.Width = inventory.Width;
                    inventoryDto.ErrorMessage = inventory.ErrorMessage;
                    inventoryDto.CertificateNumber = inventory.CertificateNumber;
                    inventoryDto.HeatNumbers = inventory.HeatNumbers;
                    inventoryDto.IsPMP = inventory.IsPMP;
                    inventoryDto.SupplierId = inventory.SupplierId;
                    inventoryDto.StockArticleName = inventory.StockArticleName;
                    inventoryDto.TrackingName = inventory.TrackingName;
                    inventoryDto.Price = inventory.Price;
                    // StockArticle, Location, Storage and Supplier are checked for null here, so a
                    // missing child becomes null without calling its mapper. PlateOffcut and
                    // Tracking are passed straight to their mappers even when null.
                    inventoryDto.StockArticle = inventory.StockArticle != null ? StockArticleMapper.ToDto.StockArticle(inventory.StockArticle) : null;
                    inventoryDto.PlateOffcut = PlateOffcutMapper.ToDto.PlateOffcut(inventory.PlateOffcut);
                    inventoryDto.Tracking = TrackingMapper.ToDto.Tracking(inventory.Tracking);
                    inventoryDto.Location = inventory.Location != null ? LocationMapper.ToDto.Location(inventory.Location) : null;
                    inventoryDto.Storage = inventory.Storage != null ? StorageMapper.ToDto(inventory.Storage) : null;
                    inventoryDto.Supplier = inventory.Supplier != null ? SupplierMapper.ToDto(inventory.Supplier) : null;
                }

                // Null when the source inventory was null, otherwise the new InventoryDto with its
                // converted children.
                return inventoryDto;
            }
        }
    }
}
