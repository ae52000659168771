/*
 * Copies the part, stock and cutting profile item lists of a Cad.Cam3D.Cam3D model into
 * _ProfileItem entries on a _Cam3D buffer for XML serialization, using one method per list and
 * keeping item order. It mirrors DomainReader, except that every list, part items included, writes
 * Width whatever the profile type is. Each method works only on its own list, so they can run in
 * any order.
 */
using System;

using ValvoNia.Cad.Cam3D.ProfileItems;

namespace ValvoNia.Cad.Cam3D.File.Default.ProfileItems
{
    internal static class DomainWriter
    {
        internal static void WritePartProfileItems(Cad.Cam3D.Cam3D cam3D, _Cam3D buffer)
        {
            // The caller must create buffer.ProfileItems first, because only the lists inside it
            // are created here.
            if (buffer.ProfileItems == null)
                throw new ArgumentNullException(nameof(buffer.ProfileItems));

            // A null or empty model list leaves the buffer's list as it was, which is null on a
            // fresh buffer, so no entries for it are serialized.
            if (cam3D.ProfileItems.PartProfileItems?.Count > 0)
            {
                // Assigns a new list, so repeated writes replace the entries rather than appending
                // to them.
                buffer.ProfileItems.PartProfileItems = new();

                foreach (var profileItem in cam3D.ProfileItems.PartProfileItems)
                {
                    var bufferProfileItem = new _ProfileItem();
                    bufferProfileItem.ProfileId = profileItem.ProfileId;
                    bufferProfileItem.Type = profileItem.Type;
                    bufferProfileItem.Length = profileItem.Length;
                    bufferProfileItem.ProfileType = profileItem.ProfileType;
                    bufferProfileItem.Id = profileItem.Id;
                    // A non-plate part item's width is still written here, but it is emitted only
                    // when above zero (see WidthSpecified), and DomainReader discards it on the
                    // way back.
                    bufferProfileItem.Width = profileItem.Width;

                    buffer.ProfileItems.PartProfileItems.Add(bufferProfileItem);
                }
            }
        }

        internal static void WriteStockProfileItems(Cad.Cam3D.Cam3D cam3D, _Cam3D buffer)
        {
            if (buffer.ProfileItems == null)
                throw new ArgumentNullException(nameof(buffer.ProfileItems));

            if (cam3D.ProfileItems.StockProfileItems?.Count > 0)
            {
                buffer.ProfileItems.StockProfileItems = new();

                foreach (var profileItem in cam3D.ProfileItems.StockProfileItems)
                {
                    var bufferProfileItem = new _ProfileItem();
                    bufferProfileItem.ProfileId = profileItem.ProfileId;
                    bufferProfileItem.Type = profileItem.Type;
                    bufferProfileItem.Length = profileItem.Length;
                    bufferProfileItem.ProfileType = profileItem.ProfileType;
                    bufferProfileItem.Id = profileItem.Id;
                    bufferProfileItem.Width = profileItem.Width;

                    buffer.ProfileItems.StockProfileItems.Add(bufferProfileItem);
                }
            }
        }

        internal static void WriteCuttingProfileItems(Cad.Cam3D.Cam3D cam3D, _Cam3D buffer)
        {
            if (buffer.ProfileItems == null)
                throw new ArgumentNullException(nameof(buffer.ProfileItems));

            if (cam3D.ProfileItems.CuttingProfileItems?.Count > 0)
            {
                buffer.ProfileItems.CuttingProfileItems = new();

                foreach (var profileItem in cam3D.ProfileItems.CuttingProfileItems)
                {
                    var bufferProfileItem = new _ProfileItem();
                    bufferProfileItem.ProfileId = profileItem.ProfileId;
                    bufferProfileItem.Type = profileItem.Type;
                    bufferProfileItem.Length = profileItem.Length;
                    bufferProfileItem.ProfileType = profileItem.ProfileType;
                    bufferProfileItem.Id = profileItem.Id;
                    bufferProfileItem.Width = profileItem.Width;
                    buffer.ProfileItems.CuttingProfileItems.Add(bufferProfileItem);
                }
            }
        }
    }
}
