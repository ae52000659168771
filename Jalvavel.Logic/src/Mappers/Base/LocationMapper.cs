/*
 * Converts locations between domain objects and DTOs, and hands each location's nested storage to
 * StorageMapper. ToPoco holds the DTO-to-domain direction and ToDto the reverse, along with list
 * and dictionary helpers that all build on ToDto.Location. The ToDto collection helpers return
 * null, not an empty collection, when given a null or empty list.
 */
using System.Collections.Generic;
using ZalneBex.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Mappers.Stock;

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class LocationMapper

    {
        internal static class ToPoco
        {

            /// <summary>
            /// Returns null for a null DTO. Otherwise it copies the scalar fields and maps Storage
            /// through StorageMapper.ToPoco.
            /// </summary>
            internal static ILocation LocationDto(ILocationDto locationDto)
            {
                ILocation retVal = null;
                if (locationDto != null)
                {
                    retVal = new Objects.Base.Location
                    {
                        Id = locationDto.Id,
                        Name = locationDto.Name,
                        StorageId = locationDto.StorageId,
                        IsDefault = locationDto.IsDefault,
                        Storage = StorageMapper.ToPoco(locationDto.Storage)
                    };
                }
                return retVal;
            }

        }
        internal static class ToDto
        {

            /// <summary>
            /// Mirror of ToPoco.LocationDto, so a field added to one should also be added to the
            /// other.
            /// </summary>
            internal static LocationDto Location(ILocation location)
            {
                LocationDto retVal = null;
                if (location != null)
                {
                    retVal = new LocationDto
                    {
                        Id = location.Id,
                        Name = location.Name,
                        IsDefault = location.IsDefault,
                        StorageId = location.StorageId,
                        Storage = StorageMapper.ToDto(location.Storage)
                    };
                }
                return retVal;
            }
            internal static List<ILocationDto> LocationList(List<ILocation> locationList)
            {
                List<ILocationDto> dtoList = null;
                // Empty input is treated like null, so callers get null in both cases.
                if (locationList != null && locationList.Count > 0)
                {
                    dtoList = new List<ILocationDto>();
                    foreach (var location in locationList)
                    {

                        // A null element gives a null entry, which keeps the input's order and
                        // count.
                        dtoList.Add(ToDto.Location(location));
                    }

                }
                return dtoList;
            }
            /// <summary>
            /// Builds a lookup of DTOs keyed by location Id.
            /// </summary>
            internal static Dictionary<int, ILocationDto> LocationDictionary(List<ILocation> locationList)
            {
                Dictionary<int, ILocationDto> dtoDdic = null;
                if (locationList != null && locationList.Count > 0)
                {
                    dtoDdic = new Dictionary<int, ILocationDto>();
                    foreach (var location in locationList)
                    {

                        // Dictionary.Add throws on a repeated key, so the Ids in the list must be
                        // unique. A null element fails here when its Id is read.
                        dtoDdic.Add(location.Id,ToDto.Location(location));
                    }

                    

                }
                return dtoDdic;
            }
            /// <summary>
            /// Groups DTOs by StorageId and keeps input order within each group. For StorageIds 3,
            /// 3, 5 the result is {3: [first, second], 5: [third]}.
            /// </summary>
            internal static Dictionary<int, List<ILocationDto>> LocationDictionaryByStorageId(List<ILocation> locationList)
            {
                Dictionary<int, List<ILocationDto>> dtoDdic = null;
                if (locationList != null && locationList.Count > 0)
                {
                    dtoDdic = new Dictionary<int, List<ILocationDto>>();
                    foreach (var location in locationList)
                    {
                        // Creates the bucket the first time a StorageId appears, so the Add below
                        // always finds a list.
                        if (!dtoDdic.ContainsKey(location.StorageId))
                        {
                            dtoDdic[location.StorageId] = new List<ILocationDto>();
                        }

                        dtoDdic[location.StorageId].Add(ToDto.Location(location));
                    }



                }
                return dtoDdic;
            }
        }
    }
}
