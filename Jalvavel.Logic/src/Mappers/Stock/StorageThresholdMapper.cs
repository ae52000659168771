/*
 * Converts storage threshold records between the DTO shapes from ZalneBex.Stock and the
 * logic-layer objects, in both directions, as extension methods. Each single-item method returns
 * null for a null input. Otherwise it builds a new object by copying properties one at a time. The
 * list methods loop over their input and call the matching single-item method for each element,
 * keeping the input order. Only some conversions copy the article, storage and location names and
 * the profile category, so which path a record takes decides which of those values survive.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Stock;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Mappers.Stock
{
    /// <summary>
    /// Only the ToSaveDtoList overload over IStorageThresholdDto is public; every other member is
    /// internal, so code outside this assembly can reach just that one conversion.
    /// </summary>
    public static class StorageThresholdMapper
    {
        /// <summary>
        /// Copies the read DTO into the logic-layer read object, including StockArticleName and
        /// ProfileCategory. StorageName and LocationName are not read here, so the new object gets
        /// no value for them from this method. Each ToPoco overload is picked by the static type of
        /// the argument.
        /// </summary>
        internal static IStorageThreshold ToPoco(this IStorageThresholdDto storageThresholdDto)
        {
            // Stays null when the input is null, so a null DTO maps to null instead of throwing.
            IStorageThreshold storageThreshold = null;

            if (storageThresholdDto != null)
            {
                storageThreshold = new StorageThreshold()
                {
                    Id = storageThresholdDto.Id,
                    StockArticleId = storageThresholdDto.StockArticleId,
                    StockArticleName = storageThresholdDto.StockArticleName,
                    StorageId = storageThresholdDto.StorageId,
                    CompanyId = storageThresholdDto.CompanyId,
                    LocationId = storageThresholdDto.LocationId,
                    Width = storageThresholdDto.Width,
                    Length = storageThresholdDto.Length,
                    ProfileCategory = storageThresholdDto.ProfileCategory,
                    Minimum = storageThresholdDto.Minimum,
                    Maximum = storageThresholdDto.Maximum
                };
            }

            return storageThreshold;
        }

        /// <summary>
        /// Builds the logic-layer save object from a save DTO by copying the ids, Length, Width,
        /// Minimum and Maximum. No name or ProfileCategory is assigned. ToSavePocoList calls this
        /// for each element.
        /// </summary>
        internal static IStorageThresholdSave ToSavePoco(this IStorageThresholdSaveDto storageThresholdSaveDto)
        {
            IStorageThresholdSave storageThresholdSave = null;

            if (storageThresholdSaveDto != null)
            {
                storageThresholdSave = new StorageThresholdSave()
                {
                    Id = storageThresholdSaveDto.Id,
                    StockArticleId = storageThresholdSaveDto.StockArticleId,
                    StorageId = storageThresholdSaveDto.StorageId,
                    CompanyId = storageThresholdSaveDto.CompanyId,
                    LocationId = storageThresholdSaveDto.LocationId,
                    Length = storageThresholdSaveDto.Length,
                    Width = storageThresholdSaveDto.Width,
                    Minimum = storageThresholdSaveDto.Minimum,
                    Maximum = storageThresholdSaveDto.Maximum
                };
            }
            return storageThresholdSave;
        }

        /// <summary>
        /// Turns a save DTO straight into a read object without going through the save object. Only
        /// ids, size and limits are copied, so StockArticleName and ProfileCategory are left unset
        /// by this method.
        /// </summary>
        internal static IStorageThreshold ToPoco(this IStorageThresholdSaveDto storageThresholdSaveDto)
        {
            IStorageThreshold storageThreshold = null;

            if (storageThresholdSaveDto != null)
            {
                storageThreshold = new StorageThreshold()
                {
                    Id = storageThresholdSaveDto.Id,
                    StockArticleId = storageThresholdSaveDto.StockArticleId,
                    StorageId = storageThresholdSaveDto.StorageId,
                    CompanyId = storageThresholdSaveDto.CompanyId,
                    LocationId = storageThresholdSaveDto.LocationId,
                    Length = storageThresholdSaveDto.Length,
                    Width = storageThresholdSaveDto.Width,
                    Minimum = storageThresholdSaveDto.Minimum,
                    Maximum = storageThresholdSaveDto.Maximum
                };
            }
            return storageThreshold;
        }

        /// <summary>
        /// Lifts a save object into a read object with the same id, size and limit fields.
        /// ToPocoList over IStorageThresholdSave calls this for each element.
        /// </summary>
        internal static IStorageThreshold ToPoco(this IStorageThresholdSave storageThresholdSave)
        {
            IStorageThreshold storageThreshold = null;

            if (storageThresholdSave != null)
            {
                storageThreshold = new StorageThreshold()
                {
                    Id = storageThresholdSave.Id,
                    StockArticleId = storageThresholdSave.StockArticleId,
                    StorageId = storageThresholdSave.StorageId,
                    CompanyId = storageThresholdSave.CompanyId,
                    LocationId = storageThresholdSave.LocationId,
                    Length = storageThresholdSave.Length,
                    Width = storageThresholdSave.Width,
                    Minimum = storageThresholdSave.Minimum,
                    Maximum = storageThresholdSave.Maximum
                };
            }
            return storageThreshold;
        }

        /// <summary>
        /// Maps each DTO through ToPoco in input order. A null element gives a null entry, because
        /// the extension method accepts null and returns null. A null or empty input returns null
        /// rather than an empty list, so callers must check the result. Any and the loop each
        /// enumerate the sequence, so a deferred query behind it runs twice.
        /// </summary>
        internal static List<IStorageThreshold> ToPocoList(this IEnumerable<IStorageThresholdDto> storageThresholdDtoList)
        {
            List<IStorageThreshold> storageThresholdList = null;
            if (storageThresholdDtoList != null)
            {
                if (storageThresholdDtoList.Any())
                {
                    storageThresholdList = new List<IStorageThreshold>();
                    // The list is created only after Any has confirmed at least one element. This
                    // is why an empty input falls through to the null return.
                    foreach (IStorageThresholdDto storageThreshold in storageThresholdDtoList)
                    {
                        storageThresholdList.Add(storageThreshold.ToPoco());
                    }
                }
            }
            return storageThresholdList;
        }

        /// <summary>
        /// Same pattern as the DTO list overload: read objects are built by the ToPoco overload for
        /// IStorageThresholdSave. A null or empty input returns null, and null elements become null
        /// entries.
        /// </summary>
        internal static List<IStorageThreshold> ToPocoList(this IEnumerable<IStorageThresholdSave> storageThresholdSaveList)
        {
            List<IStorageThreshold> storageThresholdList = null;
            if (storageThresholdSaveList != null)
            {
                if (storageThresholdSaveList.Any())
                {
                    storageThresholdList = new List<IStorageThreshold>();
                    foreach (IStorageThresholdSave storageThreshold in storageThresholdSaveList)
                    {
                        storageThresholdList.Add(storageThreshold.ToPoco());
                    }
                }
            }
            return storageThresholdList;
        }

        /// <summary>
        /// Produces save objects through ToSavePoco, one per input element in the same order. A
        /// null or empty input returns null.
        /// </summary>
        internal static List<IStorageThresholdSave> ToSavePocoList(this IEnumerable<IStorageThresholdSaveDto> storageThresholdSaveDtoList)
        {
            List<IStorageThresholdSave> storageThresholdSaveList = null;
            if (storageThresholdSaveDtoList != null)
            {
                if (storageThresholdSaveDtoList.Any())
                {
                    storageThresholdSaveList = new List<IStorageThresholdSave>();
                    foreach (IStorageThresholdSaveDto storageThresholdSaveDto in storageThresholdSaveDtoList)
                    {
                        storageThresholdSaveList.Add(storageThresholdSaveDto.ToSavePoco());
                    }
                }
            }
            return storageThresholdSaveList;
        }

        #region To DTO

        /// <summary>
        /// Fills a concrete StorageThresholdDto from a save object. Only ids, Length, Width,
        /// Minimum and Maximum are set. The name fields and ProfileCategory are not assigned by
        /// this method. ToDtoList over IStorageThresholdSave uses it for each element.
        /// </summary>
        internal static StorageThresholdDto ToDto(this IStorageThresholdSave storageThresholdSave)
        {
            StorageThresholdDto storageThresholdDto = null;

            if (storageThresholdSave != null)
            {
                storageThresholdDto = new StorageThresholdDto()
                {
                    Id = storageThresholdSave.Id,
                    StockArticleId = storageThresholdSave.StockArticleId,
                    StorageId = storageThresholdSave.StorageId,
                    CompanyId = storageThresholdSave.CompanyId,
                    LocationId = storageThresholdSave.LocationId,
                    Length = storageThresholdSave.Length,
                    Width = storageThresholdSave.Width,
                    Minimum = storageThresholdSave.Minimum,
                    Maximum = storageThresholdSave.Maximum
                };
            }

            return storageThresholdDto;
        }

        /// <summary>
        /// This is the most complete conversion. Besides the ids, size and limits, it copies
        /// StockArticleName, StorageName, LocationName and ProfileCategory. ToDtoList over
        /// IStorageThreshold uses it for each element.
        /// </summary>
        internal static StorageThresholdDto ToDto(this IStorageThreshold storageThreshold)
        {
            StorageThresholdDto storageThresholdDto = null;

            if (storageThreshold != null)
            {
                storageThresholdDto = new StorageThresholdDto()
                {
                    Id = storageThreshold.Id,
                    StockArticleId = storageThreshold.StockArticleId,
                    StockArticleName = storageThreshold.StockArticleName,
                    StorageId = storageThreshold.StorageId,
                    StorageName = storageThreshold.StorageName,
                    CompanyId = storageThreshold.CompanyId,
                    LocationId = storageThreshold.LocationId,
                    LocationName = storageThreshold.LocationName,
                    Width = storageThreshold.Width,
                    Length = storageThreshold.Length,
                    ProfileCategory = storageThreshold.ProfileCategory,
                    Minimum = storageThreshold.Minimum,
                    Maximum = storageThreshold.Maximum
                };
            }

            return storageThresholdDto;
        }

        /// <summary>
        /// Reduces a read object to a save DTO by copying ids, Width, Length, Minimum and Maximum.
        /// Names and ProfileCategory are dropped. ToSaveDtoList over IStorageThreshold calls it per
        /// element.
        /// </summary>
        internal static StorageThresholdSaveDto ToSaveDto(this IStorageThreshold storageThreshold)
        {
            StorageThresholdSaveDto storageThresholdSaveDto = null;

            if (storageThreshold != null)
            {
                storageThresholdSaveDto = new StorageThresholdSaveDto()
                {
                    Id = storageThreshold.Id,
                    StockArticleId = storageThreshold.StockArticleId,
                    StorageId = storageThreshold.StorageId,
                    CompanyId = storageThreshold.CompanyId,
                    LocationId = storageThreshold.LocationId,
                    Width = storageThreshold.Width,
                    Length = storageThreshold.Length,
                    Minimum = storageThreshold.Minimum,
                    Maximum = storageThreshold.Maximum
                };
            }

            return storageThresholdSaveDto;
        }

        /// <summary>
        /// Builds a StorageThresholdSaveDto but is declared to return the interface, unlike the
        /// other ToSaveDto overloads. The public ToSaveDtoList calls it for each element. As with
        /// the other save conversions, StockArticleName and ProfileCategory are not carried over.
        /// </summary>
        internal static IStorageThresholdSaveDto ToSaveDto(this IStorageThresholdDto storageThresholdDto)
        {
            StorageThresholdSaveDto storageThresholdSaveDto = null;

            if (storageThresholdDto != null)
            {
                storageThresholdSaveDto = new StorageThresholdSaveDto()
                {
                    Id = storageThresholdDto.Id,
                    StockArticleId = storageThresholdDto.StockArticleId,
                    StorageId = storageThresholdDto.StorageId,
                    CompanyId = storageThresholdDto.CompanyId,
                    LocationId = storageThresholdDto.LocationId,
                    Width = storageThresholdDto.Width,
                    Length = storageThresholdDto.Length,
                    Minimum = storageThresholdDto.Minimum,
                    Maximum = storageThresholdDto.Maximum
                };
            }
            return storageThresholdSaveDto;
        }

        /// <summary>
        /// Copies a logic-layer save object into a save DTO field by field. ToSaveDtoList over
        /// IStorageThresholdSave calls it per element.
        /// </summary>
        internal static StorageThresholdSaveDto ToSaveDto(this IStorageThresholdSave storageThresholdSave)
        {
            StorageThresholdSaveDto storageThresholdSaveDto = null;

            if (storageThresholdSave != null)
            {
                storageThresholdSaveDto = new StorageThresholdSaveDto()
                {
                    Id = storageThresholdSave.Id,
                    StockArticleId = storageThresholdSave.StockArticleId,
                    StorageId = storageThresholdSave.StorageId,
                    CompanyId = storageThresholdSave.CompanyId,
                    LocationId = storageThresholdSave.LocationId,
                    Width = storageThresholdSave.Width,
                    Length = storageThresholdSave.Length,
                    Minimum = storageThresholdSave.Minimum,
                    Maximum = storageThresholdSave.Maximum
                };
            }
            return storageThresholdSaveDto;
        }

        /// <summary>
        /// Converts read objects to DTOs through the full ToDto overload, so names and profile
        /// category are kept. A null or empty input returns null, and null elements become null
        /// entries.
        /// </summary>
        internal static List<IStorageThresholdDto> ToDtoList(this IEnumerable<IStorageThreshold> storageThresholdList)
        {
            List<IStorageThresholdDto> storageThresholdDtoList = null;
            if (storageThresholdList != null)
            {
                if (storageThresholdList.Any())
                {
                    storageThresholdDtoList = new List<IStorageThresholdDto>();
                    foreach (IStorageThreshold storageThreshold in storageThresholdList)
                    {
                        storageThresholdDtoList.Add(storageThreshold.ToDto());
                    }
                }
            }
            return storageThresholdDtoList;
        }

        /// <summary>
        /// Converts read objects to save DTOs through the ToSaveDto overload for IStorageThreshold,
        /// dropping names and category. A null or empty input returns null.
        /// </summary>
        internal static List<IStorageThresholdSaveDto> ToSaveDtoList(this IEnumerable<IStorageThreshold> storageThresholdList)
        {
            List<IStorageThresholdSaveDto> storageThresholdSaveDtoList = null;
            if (storageThresholdList != null)
            {
                if (storageThresholdList.Any())
                {
                    storageThresholdSaveDtoList = new List<IStorageThresholdSaveDto>();
                    foreach (IStorageThreshold storageThreshold in storageThresholdList)
                    {
                        storageThresholdSaveDtoList.Add(storageThreshold.ToSaveDto());
                    }
                }
            }
            return storageThresholdSaveDtoList;
        }

        /// <summary>
        /// Converts save objects to save DTOs one by one in input order. A null or empty input
        /// returns null rather than an empty list.
        /// </summary>
        internal static List<IStorageThresholdSaveDto> ToSaveDtoList(this IEnumerable<IStorageThresholdSave> storageThresholdSaveList)
        {
            List<IStorageThresholdSaveDto> storageThresholdSaveDtoList = null;
            if (storageThresholdSaveList != null)
            {
                if (storageThresholdSaveList.Any())
                {
                    storageThresholdSaveDtoList = new List<IStorageThresholdSaveDto>();
                    foreach (IStorageThresholdSave storageThresholdSave in storageThresholdSaveList)
                    {
                        storageThresholdSaveDtoList.Add(storageThresholdSave.ToSaveDto());
                    }
                }
            }
            return storageThresholdSaveDtoList;
        }

        /// <summary>
        /// Public entry point. Unlike every other list method here, it never returns null, because
        /// the result list exists before any check. For example, passing null or an empty sequence
        /// gives a list with Count 0. Passing three DTOs gives three save DTOs in the same order,
        /// each built by the ToSaveDto overload for IStorageThresholdDto.
        /// </summary>
        public static List<IStorageThresholdSaveDto> ToSaveDtoList(this IEnumerable<IStorageThresholdDto> storageThresholdList)
        {
            List<IStorageThresholdSaveDto> storageThresholdSaveDtoList = new List<IStorageThresholdSaveDto>();
            if (storageThresholdList != null)
            {
                if (storageThresholdList.Any())
                {
                    // When there are elements, a fresh list replaces the one made above. Either
                    // way the caller receives a non-null list.
                    storageThresholdSaveDtoList = new List<IStorageThresholdSaveDto>();
                    foreach (IStorageThresholdDto storageThreshold in storageThresholdList)
                    {
                        storageThresholdSaveDtoList.Add(storageThreshold.ToSaveDto());
                    }
                }
            }
            return storageThresholdSaveDtoList;
        }

        /// <summary>
        /// Converts save objects to DTOs through the ToDto overload for IStorageThresholdSave, so
        /// the name fields are not filled. A null or empty input returns null.
        /// </summary>
        internal static List<IStorageThresholdDto> ToDtoList(this IEnumerable<IStorageThresholdSave> storageThresholdSaveList)
        {
            List<IStorageThresholdDto> storageThresholdDtoList = null;
            if (storageThresholdSaveList != null)
            {
                if (storageThresholdSaveList.Any())
                {
                    storageThresholdDtoList = new List<IStorageThresholdDto>();
                    foreach (IStorageThresholdSave storageThreshold in storageThresholdSaveList)
                    {
                        storageThresholdDtoList.Add(storageThreshold.ToDto());
                    }
                }
            }
            return storageThresholdDtoList;
        }
        #endregion
    }
}
