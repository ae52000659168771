/*
 * Passes repository results through the mapper, and finds an image's bytes and MIME type from a
 * display id and a key made by hashing the image file's path. The display is loaded with its
 * options, and each document option's folder is scanned until a file's path hash equals the key.
 */
using Jalvavel.Logic.Mappers.WorkshopDisplay;
using Jalvavel.Logic.Objects.WorkshopDisplay.Items;
using Jalvavel.Logic.Repositories.WorkshopDisplay;
using ZalneBex.Enums.WorkshopDisplay;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using ZalneBex.WorkshopDisplay;

namespace Jalvavel.Logic.Services.WorkshopDisplay
{
    class WorkshopDisplayService : ServiceBase, IWorkshopDisplayService
    {
        private IWorkshopDisplayRepository workshopDisplayRepository;

        public WorkshopDisplayService(IWorkshopDisplayRepository workshopDisplayRepository)
        {
            this.workshopDisplayRepository = workshopDisplayRepository;
        }

        public List<IWorkshopDisplayDto> GetByIds(HashSet<int> ids, WorkshopDisplayExpandMode expand)
        {
            return WorkshopDisplayMapper.ToDto(workshopDisplayRepository.GetByIds(ids, expand), expand);
        }

        public List<IWorkshopDisplayDto> GetByCompanyId(int id, WorkshopDisplayExpandMode expand)
        {
            return WorkshopDisplayMapper.ToDto(workshopDisplayRepository.GetByCompanyId(id, expand), expand);
        }

        public (byte[] fileData, string? mimeType) GetImage(int id, string imageKey)
        {
            // Only the options are needed here, so only they are expanded. An unknown id yields no
            // display.
            var display = workshopDisplayRepository.GetByIds(new HashSet<int>() { id }, WorkshopDisplayExpandMode.Options).FirstOrDefault();

            if (display is null)
                return (null, null);

            if (display.Options is null)
                return (null, null);

            if (display.Options.List is null)
                return (null, null);

            foreach (var item in display.Options.List)
            {
                // Options that are not documents carry no folder path and are skipped.
                if (item is not WorkshopDisplayDocument document)
                    continue;

                // Any exception while listing or reading a document's folder is swallowed, and the
                // scan moves on to the next document.
                try
                {
                    foreach (var file in WorkshopDisplayHelper.GetImages(document.Path))
                    {
                        if (WorkshopDisplayHelper.GetHashForPath(file) != imageKey)
                            continue;

                        var type = WorkshopDisplayHelper.GetImageTypes(Path.GetExtension(file));
                        // The break ends the scan of this document's folder only, so later
                        // documents are still searched.
                        if (type is null)
                            break;

                        // Both streams are disposed when the method returns, and the result is a
                        // copy of the whole file.
                        using var stream = File.OpenRead(file);
                        using var mem = new MemoryStream();

                        stream.CopyTo(mem); 
                        return (mem.ToArray(), type);
                    }
                }
                catch { }
            }

            // A result of (null, null) means no matching, readable image was found.
            return (null, null);
        }
    }
}
