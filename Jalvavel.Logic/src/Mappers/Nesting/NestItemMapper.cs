/*
 * Converts nest item records between Objects.Nesting.INestItem and ZalneBex.Nesting.INestItemDto
 * in the same shape as NestBarMapper: ToPoco.NestItemDto builds a concrete NestItem from a DTO,
 * ToDto.NestItem builds a concrete NestItemDto, and ToDto.NestItemList maps a list through
 * ToDto.NestItem. Both directions copy the same sixteen properties, so a round trip keeps the
 * values of those sixteen.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Mappers.Nesting 
{
    internal static class NestItemMapper
    {
        internal static class ToPoco
        {
            /// <summary>
            /// Returns null for a null DTO, otherwise a new NestItem filled property by property
            /// with no checks.
            /// </summary>
            internal static Objects.Nesting.INestItem NestItemDto(ZalneBex.Nesting.INestItemDto nestItemDto)
            {
                Objects.Nesting.INestItem nestItem = null;
                if (nestItemDto != null)
                {
                    // A property added to the item types has to be added to this initializer and
                    // to the one in ToDto.NestItem, or the conversion drops it.
                    nestItem = new Objects.Nesting.NestItem
                    {
                        BarId = nestItemDto.BarId,
                        Order = nestItemDto.Order,
                        Position = nestItemDto.Position,
                        NestDetId = nestItemDto.NestDetId,
                        KeyDiGUID = nestItemDto.KeyDiGUID,
                        KeyRiGUID = nestItemDto.KeyRiGUID,
                        PartRevision = nestItemDto.PartRevision,
                        SubAssemblyId = nestItemDto.SubAssemblyId,
                        SubBarId = nestItemDto.SubBarId,
                        PositionType = nestItemDto.PositionType,
                        Quantity = nestItemDto.Quantity,
                        RightNotchDistance = nestItemDto.RightNotchDistance,
                        RightNotchDistanceAuto = nestItemDto.RightNotchDistanceAuto,
                        Revision = nestItemDto.Revision,
                        SpaceCommonCut = nestItemDto.SpaceCommonCut,                        
                        Id = nestItemDto.Id,
                    };
                }
                return nestItem;
            }
        }

        internal static class ToDto
        {
            /// <summary>
            /// Mirror of ToPoco.NestItemDto; a null item gives a null DTO.
            /// </summary>
            internal static ZalneBex.Nesting.INestItemDto NestItem(Objects.Nesting.INestItem nestItem)
            {
                ZalneBex.Nesting.INestItemDto nestItemDto = null;
                if (nestItem != null)
                {
                    nestItemDto = new ZalneBex.Nesting.NestItemDto
                    {
                        BarId = nestItem.BarId,
                        Order = nestItem.Order,
                        Position = nestItem.Position,
                        NestDetId = nestItem.NestDetId,
                        KeyDiGUID = nestItem.KeyDiGUID,
                        KeyRiGUID = nestItem.KeyRiGUID,
                        PartRevision = nestItem.PartRevision,
                        SubAssemblyId = nestItem.SubAssemblyId,
                        SubBarId = nestItem.SubBarId,
                        PositionType = nestItem.PositionType,
                        Quantity = nestItem.Quantity,
                        RightNotchDistance = nestItem.RightNotchDistance,
                        RightNotchDistanceAuto = nestItem.RightNotchDistanceAuto,
                        Revision = nestItem.Revision,
                        SpaceCommonCut = nestItem.SpaceCommonCut,
                        Id = nestItem.Id,
                    };
                }
                return nestItemDto;
            }

            /// <summary>
            /// Always returns a new list; a null or empty input yields an empty list, and a null
            /// element becomes a null entry at the same index, so two input items always give two
            /// entries.
            /// </summary>
            internal static List<ZalneBex.Nesting.INestItemDto> NestItemList(List<Objects.Nesting.INestItem> nestItems)
            {
                var nestItemDtos = new List<ZalneBex.Nesting.INestItemDto>();
                if ((nestItems != null) && (nestItems.Count > 0))
                {
                    foreach (var nestItem in nestItems)
                        nestItemDtos.Add(NestItem(nestItem));
                }
                return nestItemDtos;
            }
        }
    }
}
