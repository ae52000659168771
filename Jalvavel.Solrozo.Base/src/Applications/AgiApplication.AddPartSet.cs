/*
 * Gathers the part sets of a source's parts into one set within aRin and returns that set's name.
 */
using System;
using Jalvavel.Solrozo.Base.Interfaces;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
        protected string AddPartSet(dynamic aRin, dynamic partSetSrc)
        {
            // Nothing is gathered unless the source has an inviter and at least two parts; null is
            // returned then.
            if (aRin.PartSets == null || partSetSrc.PartSetInviter == null ||
                partSetSrc.Parts.Count <= 1) return null;
            dynamic e = null;
            dynamic inviter = FindPartSetInviter(aRin, partSetSrc);
            if (inviter != null) e = inviter.PartSetInviter;
            foreach (var part in partSetSrc.Parts)
            {
                if (part == null) continue;
                var partSet = aRin.PartSets[part.Name];
                if (partSet == null) continue;
                // Without an existing inviter, the first part that has a set becomes the target.
                if (e == null)
                {
                    e = partSet;
                    continue;
                }

                if (e.IsGroup)
                {
                    try
                    {
                        // Removing first keeps a set that is already in the group from being added
                        // twice.
                        if (e.Group.Parts[partSet.Name] != null)
                            e.Group.Remove(partSet);
                        e.Group.Add(partSet);
                    }
                    catch (Exception)
                    {
                    }
                    continue;
                }

                // Each join yields a new inviter whose set becomes the target for the next part.
                inviter = aRin.PartSetBuilder.Join(e, partSet);
                e = inviter.PartSetInviter;
            }
            return e?.Name;
        }
    }
}
