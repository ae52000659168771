/*
 * Extension methods that build Supplier domain objects from supplier DTOs or save models, and
 * build DTOs back from suppliers and supplier addresses, copying each field one to one. Every
 * single-object method returns null for null input, which lets the list methods call it on each
 * element without their own null check. The list methods return null for a null list, an empty
 * list for an empty one, and otherwise one entry per element in order; the nested address
 * conversion is handed to AddressMapper.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Base;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Mappers.Stock
{
    internal static class SupplierMapper
    {
        internal static ISupplier ToPoco(this ISupplierDto supplierDto)
        {
            ISupplier p = null;
            if (supplierDto != null)
                p = new Jalvavel.Logic.Objects.Stock.Supplier
                {
                    Id = supplierDto.Id,
                    Name = supplierDto.Name,
                    Description = supplierDto.Description,
                    Code = supplierDto.Code,
                    SupplierType = supplierDto.SupplierType,
                };
            return p;
        }

        /// <summary>
        /// Copies the same five fields as the DTO overload, so a save model and a DTO holding equal
        /// values give equal suppliers; a field added to Supplier has to be copied in both.
        /// </summary>
        internal static ISupplier ToPoco(this ISupplierSave supplierSave)
        {
            ISupplier p = null;
            if (supplierSave != null)
                p = new Jalvavel.Logic.Objects.Stock.Supplier
                {
                    Id = supplierSave.Id,
                    Name = supplierSave.Name,
                    Description = supplierSave.Description,
                    Code = supplierSave.Code,
                    SupplierType = supplierSave.SupplierType,
                };
            return p;
        }

        /// <summary>
        /// Returns the concrete SupplierDto, which the list overload below adds to a
        /// List&lt;ISupplierDto&gt; through the interface.
        /// </summary>
        internal static SupplierDto ToDto(this ISupplier supplier)
        {
            SupplierDto p = null;
            if (supplier != null)
                p = new SupplierDto
                {
                    Id = supplier.Id,
                    Name = supplier.Name,
                    Description = supplier.Description,
                    Code = supplier.Code,
                    SupplierType = supplier.SupplierType
                };
            return p;
        }

        internal static List<ISupplierDto> ToDto(this List<ISupplier> supplierList)
        {
            List<ISupplierDto> list = null;
            if (supplierList != null)
            {
                list = new List<ISupplierDto>();
                // This check does not change the result: an empty input still returns the new
                // empty list, not null, so callers can tell a missing list from an empty one.
                if (supplierList.Count > 0)
                {
                    foreach (ISupplier supplier in supplierList)
                    {
                        // Calling this extension on a null element is allowed because it is a
                        // static call; it adds a null entry, so [a, null] becomes [dtoA, null].
                        list.Add(supplier.ToDto());
                    }
                }
            }

            return list;
        }

        internal static SupplierAddressDto ToDto(this ISupplierAddress supplierAddress)
        {
            SupplierAddressDto p = null;
            if (supplierAddress != null)
            {
                p = new SupplierAddressDto();
                p.AddressId = supplierAddress.AddressId;
                p.Name = supplierAddress.Name;
                p.SupplierId = supplierAddress.SupplierId;
                // The as cast leaves Address null, rather than throwing, when AddressMapper.ToDto
                // yields something that is not an AddressDto.
                p.Address = AddressMapper.ToDto(supplierAddress.Address) as AddressDto;
                p.Description = supplierAddress.Description;
            }

            return p;
        }

        internal static List<ISupplierAddressDto> ToDto(this List<ISupplierAddress> supplierAddressList)
        {
            List<ISupplierAddressDto> list = null;
            if (supplierAddressList != null)
            {
                list = new List<ISupplierAddressDto>();
                if (supplierAddressList.Count > 0)
                {
                    foreach (ISupplierAddress supplierAddress in supplierAddressList)
                    {
                        // Works like the supplier list: a null list gives null, an empty one gives
                        // an empty list, and a null address stays as a null entry in the same
                        // position.
                        list.Add(supplierAddress.ToDto());
                    }
                }
            }

            return list;
        }
    }
}
