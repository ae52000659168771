/*
 * Copies the part, stock and cutting profile item lists of a deserialized _Cam3D buffer into a
 * Cad.Cam3D.Cam3D model, using one method per list. Each method builds a fresh domain object for
 * every buffer entry and keeps the buffer's order. The methods share no state and each touches
 * only its own list, so they can be called in any order. DomainWriter performs the reverse copy.
 */
using System;

using ValvoNia.Cad.Cam3D.ProfileItems;

namespace ValvoNia.Cad.Cam3D.File.Default.ProfileItems
{
    internal static class DomainReader
    {
        internal static void ReadPartProfileItems(_Cam3D buffer, Cad.Cam3D.Cam3D cam3D)
        {
            // The buffer's container must exist even when its lists are absent. cam3D.ProfileItems
            // is dereferenced without a check, so it must be non-null too.
            if (buffer.ProfileItems == null)
                throw new ArgumentNullException(nameof(buffer.ProfileItems));

            // A null list makes ?.Count null, and null > 0 is false, so a missing or empty list
            // skips the block and leaves any list already on cam3D untouched instead of clearing
            // it.
            if (buffer.ProfileItems.PartProfileItems?.Count > 0)
            {
                // Assigns a new list, so a second call replaces the earlier entries rather than
                // duplicating them.
                cam3D.ProfileItems.PartProfileItems = new();

                foreach (var bufferProfileItem in buffer.ProfileItems.PartProfileItems)
                {
                    var profileItem = new PartProfileItem();
                    profileItem.ProfileId = bufferProfileItem.ProfileId;
                    profileItem.Type = bufferProfileItem.Type;
                    profileItem.Length = bufferProfileItem.Length;
                    profileItem.ProfileType = bufferProfileItem.ProfileType;
                    profileItem.Id = bufferProfileItem.Id;

                    // Width is kept only for plates. For any other profile type the file's width
                    // is dropped, and the item keeps PartProfileItem's own default.
                    if (profileItem.ProfileType == ProfileType.Plate)
                        profileItem.Width = bufferProfileItem.Width;

                    cam3D.ProfileItems.PartProfileItems.Add(profileItem);
                }
            }
        }

        internal static void ReadStockProfileItems(_Cam3D buffer, Cad.Cam3D.Cam3D cam3D)
        {
            if (buffer.ProfileItems == null)
                throw new ArgumentNullException(nameof(buffer.ProfileItems));

            if (buffer.ProfileItems.StockProfileItems?.Count > 0)
            {
                cam3D.ProfileItems.StockProfileItems = new();

                foreach (var bufferProfileItem in buffer.ProfileItems.StockProfileItems)
                {
                    var profileItem = new StockProfileItem();
                    profileItem.ProfileId = bufferProfileItem.ProfileId;
                    profileItem.Type = bufferProfileItem.Type;
                    profileItem.Length = bufferProfileItem.Length;
                    profileItem.ProfileType = bufferProfileItem.ProfileType;
                    profileItem.Id = bufferProfileItem.Id;
                    // Unlike part items, stock items take Width for every profile type.
                    profileItem.Width = bufferProfileItem.Width;

                    cam3D.ProfileItems.StockProfileItems.Add(profileItem);
                }
            }
        }

        internal static void ReadCuttingProfileItems(_Cam3D buffer, Cad.Cam3D.Cam3D cam3D)
        {
            if (buffer.ProfileItems == null)
                throw new ArgumentNullException(nameof(buffer.ProfileItems));

            if (buffer.ProfileItems.CuttingProfileItems?.Count > 0)
            {
                cam3D.ProfileItems.CuttingProfileItems = new();

                foreach (var bufferProfileItem in buffer.ProfileItems.CuttingProfileItems)
                {
                    var profileItem = new CuttingProfileItem();
                    profileItem.ProfileId = bufferProfileItem.ProfileId;
                    profileItem.Type = bufferProfileItem.Type;
                    profileItem.Length = bufferProfileItem.Length;
                    profileItem.ProfileType = bufferProfileItem.ProfileType;
                    profileItem.Id = bufferProfileItem.Id;
                    // Cutting items also take Width for every profile type.
                    profileItem.Width = bufferProfileItem.Width;
                    cam3D.ProfileItems.CuttingProfileItems.Add(profileItem);
                }
            }
        }
    }
}
