/*
 * Reads workshop display DTOs by a set of ids or by a company id, each with an expand mode. It
 * also returns one image as raw bytes plus a MIME type, found by display id and image key.
 */
using System.Collections.Generic;
using ZalneBex.Enums.WorkshopDisplay;
using ZalneBex.WorkshopDisplay;

namespace Jalvavel.Logic.Services.WorkshopDisplay
{
    public interface IWorkshopDisplayService
    {
        List<IWorkshopDisplayDto> GetByIds(HashSet<int> ids, WorkshopDisplayExpandMode expand);

        List<IWorkshopDisplayDto> GetByCompanyId(int id, WorkshopDisplayExpandMode expand);

        (byte[] fileData, string mimeType) GetImage(int id, string imageKey);
    }
}
