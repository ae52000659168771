/*
 * Finds the stored part set that contains a source part, and reads a material file's last-write
 * UTC time truncated to whole seconds.
 */
using System;
using System.IO;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Applications;

internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
{
    protected object? FindPartSet(dynamic aRin, dynamic partSetSrc)
    {
        dynamic? partSet = aRin.StoredPartSet;

        // A missing or empty stored collection yields null without scanning.
        if (partSet == null || partSet.Count == 0)
        {
            return null;
        }

        // Source parts drive the outer loop, so the first source part found in any stored set
        // decides which set is returned.
        foreach (var partSetSource in partSetSrc.Parts)
        {
            foreach (var part in aRin.StoredPartSet)
            {
                if (part.Parts[partSetSource.Reference] != null)
                {
                    return part;
                }
            }
        }

        return null;
    }

    protected DateTime GetAgiFileDate(MaterialData md)
    {
        var fileName = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.GetFileName());

        if (File.Exists(fileName))
        {
            var f = new FileInfo(fileName);
            var modified = f.LastWriteTimeUtc;

            // Rebuilding from fields drops sub-second ticks, e.g. 10:15:30.789 becomes 10:15:30.
            return new DateTime(modified.Year, modified.Month, modified.Day, modified.Hour, modified.Minute, modified.Second, modified.Kind);
        }

        // MinValue signals that no file exists.
        return DateTime.MinValue;
    }
}
