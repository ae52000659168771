/*
 * Translates each GUID in partsGuidUsed.PartsUsedInCurrentAgiList, in input order, into the
 * NestdetId of the matching part in materialData.NestParts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Solrozo.Base.Model
{
    public static class PartsGuidUsedHelper
    {
        #region Public Methods

        public static List<int> ConvertCurrentGuidToPlmId(MaterialData materialData, PartsGuidUsedInAgi partsGuidUsed)
        {
            List<int> nestdetIdList = new List<int>();

            // With no NestParts the result is an empty list, never null.
            if (materialData.NestParts != null)
            {
                materialData.GetRootName();

                foreach (var guid in partsGuidUsed.PartsUsedInCurrentAgiList)
                {
                    // The match ignores case, and only the first part with a given GUID counts; a
                    // GUID repeated in the input adds its id again, and unmatched GUIDs add
                    // nothing.
                    NestPart part = materialData.NestParts.FirstOrDefault(part1 => part1.Guid.Equals(guid, StringComparison.OrdinalIgnoreCase));
                    if (part != null)
                        nestdetIdList.Add(part.NestdetId);
                }
            }
            return nestdetIdList;
        }

        #endregion Public Methods
    }
}
