/*
 * Converts workshop display entities into DTOs, moving down from the display to its item
 * collection, then to each item, then to the document details. The same WorkshopDisplayExpandMode
 * flags are passed unchanged through every call. The Company flag replaces the company id with a
 * full company DTO. The DocumentList flag makes document items list hashed image paths from their
 * folder. A null input at the display, collection or item level gives null rather than an
 * exception, so callers must expect null members.
 */
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Objects.Analysis;
using Jalvavel.Logic.Objects.WorkshopDisplay;
using Jalvavel.Logic.Objects.WorkshopDisplay.Items;
using Jalvavel.Logic.Services.WorkshopDisplay;
using ZalneBex.Base;
using ZalneBex.Enums.WorkshopDisplay;
using System;
using System.Collections.Generic;
using ZalneBex.WorkshopDisplay;

namespace Jalvavel.Logic.Mappers.WorkshopDisplay
{    
    internal static class WorkshopDisplayMapper
    {
        /// <summary>
        /// Only one of Company or CompanyId is filled, chosen by the Company flag. Items is built
        /// from the entity's Options collection.
        /// </summary>
        public static IWorkshopDisplayDto ToDto(this IWorkshopDisplay workshopDisplay, WorkshopDisplayExpandMode expand = WorkshopDisplayExpandMode.None)
        {
            IWorkshopDisplayDto result = null;
            if (workshopDisplay != null)
            {
                result = new WorkshopDisplayDto();
                result.Id = workshopDisplay.Id;
                if (expand.HasFlag(WorkshopDisplayExpandMode.Company))
                { 
                    result.Company = (ICompanyDto) workshopDisplay.Company.CompanyToCompanyDto();
                }
                else
                {
                    result.CompanyId = workshopDisplay.CompanyId;
                }
                result.Name = workshopDisplay.Name;
                result.Items = workshopDisplay.Options.ToDto(expand);
            }
            return result;
        }

        public static IWorkshopDisplayItemsDto ToDto(this WorkshopDisplayItems items, WorkshopDisplayExpandMode expand = WorkshopDisplayExpandMode.None)
        {
            // A null or empty source list gives null, not an empty DTO. A non-empty list whose
            // items all fail to map gives an empty DTO instead.
            if(items != null && items.List != null)
            {
                if(items.List.Count > 0)
                {
                    IWorkshopDisplayItemsDto result = new WorkshopDisplayItemsDto();

                    foreach(WorkshopDisplayItem item in items.List)
                    {
                        IWorkshopDisplayItemDto mapped = item.ToDto(expand);

                        // Items of unsupported kinds map to null and are dropped, so the result
                        // can hold fewer entries than the source.
                        if(mapped != null)
                        {
                            result.Add(mapped);
                        }
                    }

                    return result;
                }
            }
            return null;
        }

        internal static IWorkshopDisplayItemDto ToDto(this WorkshopDisplayItem item, WorkshopDisplayExpandMode expand = WorkshopDisplayExpandMode.None)
        {
            IWorkshopDisplayItemDto result = null;

            // Only WorkshopDisplayDocument items are supported. Any other item kind leaves result
            // null, and the caller skips it.
            if((item as WorkshopDisplayDocument) is var workshopDisplay && workshopDisplay != null)
            {
                result = workshopDisplay.ToDto(expand);
            }

            // Time and Comment come from the base item, so they are set here after the
            // kind-specific mapping and not in each specific mapper.
            if(result != null)
            {
                result.Time = item.Time;
                result.Comment = item.Comment;
            }

            return result;
        }

        internal static IWorkshopDisplayDocumentItemDto ToDto(this WorkshopDisplayDocument item, WorkshopDisplayExpandMode expand = WorkshopDisplayExpandMode.None)
        {
            // The item mapper never passes null here because of its type check, so this guard only
            // affects other callers.
            if(item == null)
            {
                throw new ArgumentNullException();
			}

            WorkshopDisplayDocumentItemDto result = new WorkshopDisplayDocumentItemDto();
            result.FolderPath = item.Path;
            // Listing images reads the folder at Path, so that work is done only when the
            // DocumentList flag is set.
            if(expand.HasFlag(WorkshopDisplayExpandMode.DocumentList))
            {
                result.Documents = new List<string>();
                try
                {
                    foreach(string filePath in WorkshopDisplayHelper.GetImages(item.Path))
                    {
                        // Each file path is replaced by its GetHashForPath result instead of being
                        // exposed as a path.
                        result.Documents.Add(filePath.GetHashForPath());
                    }
                }
                catch
                {
                    // Any failure while listing or hashing throws away the partial list. Documents
                    // becomes null, unlike the empty list produced when the folder holds no
                    // images.
                    result.Documents = null;
                }
			}

            return result;
        }

        internal static List<IWorkshopDisplayDto> ToDto(this List<IWorkshopDisplay> workshopDisplayList, WorkshopDisplayExpandMode expand = WorkshopDisplayExpandMode.None)
        {
            // A null list gives null. Elements are added without filtering, so a null element
            // becomes a null entry in the same position.
            List<IWorkshopDisplayDto> result = null;
            if (workshopDisplayList != null)
            {
                result = new List<IWorkshopDisplayDto>();
                foreach (IWorkshopDisplay item in workshopDisplayList)
                {
                    result.Add(item.ToDto(expand));
                }
            }

            return result;
        }
    }
}
