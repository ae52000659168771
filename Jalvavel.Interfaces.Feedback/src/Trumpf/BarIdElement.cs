/*
 * Pairs a bar identifier with its source file and a validity flag, and reads a leading number from
 * identifiers that pass a loose check.
 */
namespace Jalvavel.Interfaces.Feedback.Trumpf;

using ValvoNia.Base.Extensions;
using System;
using System.Linq;

internal class BarIdElement
{
    public string BarId { get; set; } = string.Empty;

    public string FileName { get; set; } = string.Empty;

    public bool IsValid { get; set; } = true;

    public bool IsValidGuid()
    {
        // Only length and braces are tested, so "{ab}xyz" passes without being a real GUID.
        if ((BarId.Length >= 7) && BarId.Contains("{") && BarId.Contains("}"))
        {
            return true;
        }

        return false;
    }

    public int GetNestBon()
    {
        if (!IsValidGuid())
        {
            return 0;
        }

        return BarId.Left(BarId.IndexOf("-")).ToInt32(0);
    }
}
