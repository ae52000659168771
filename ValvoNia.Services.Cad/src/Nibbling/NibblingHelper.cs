/*
 * Picks a nibbling tool that fits a hole and asks the hole to nibble itself with it. TryNibble
 * returns null when the hole is null, when conversion is off, when no tools are listed, when
 * Roughness is not positive, or when no tool fits. Otherwise it returns whatever hole.Nibble
 * builds from the roughness and the chosen tool's length, width and diameter.
 */
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Nibbling;
using ValvoNia.Cad.Cam3D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Services.Cad.Nibbling
{
    public static class NibblingHelper
    {
        public static List<PartHole> TryNibble(NibblingOptions nibblingOptions, PartHole hole)
        {
            if (hole != null)
            {
                if (nibblingOptions != null && nibblingOptions.ActivateConversion)
                {
                    if (nibblingOptions?.Tools?.Count>0 && nibblingOptions?.Roughness > 0)
                    {
                        if (hole.Geometry == PartHoleGeometry.Circle)
                        {
                            
                            // A circular hole needs a tool of the same diameter, within 0.0001,
                            // that is no longer than the hole; the longest such tool wins.
                            var nibblingTool = nibblingOptions.Tools.Where(t => Math.Abs(t.Diameter - hole.Diameter) < 0.0001 && t.Length <= hole.Length).OrderByDescending(t => t.Length).FirstOrDefault();
                            if (nibblingTool != null)
                                return hole.Nibble(nibblingOptions.Roughness, nibblingTool.Length, nibblingTool.Width, nibblingTool.Diameter);
                        }
                        else if (hole.Geometry == PartHoleGeometry.Rectangle)
                        {
                            // A rectangular hole first tries tools with zero diameter that fit
                            // within its length and width. The largest area wins, and the shorter
                            // length breaks a tie.
                            var nibblingTool = nibblingOptions.Tools.Where(t => t.Length <= hole.Length && t.Width <= hole.Width && t.Diameter == 0).OrderByDescending(t=>t.Length *t.Width ).ThenBy(t=>t.Length).FirstOrDefault();
                            if (nibblingTool==null)
                            {
                                // The fallback is a round tool whose diameter equals hole.Width
                                // minus hole.Diameter, for example width 10 and diameter 2 need an
                                // 8 tool. The longest wins, then the smallest diameter.
                                nibblingTool = nibblingOptions.Tools.Where(t => Math.Abs(t.Diameter - hole.Width + hole.Diameter) < 0.0001 && t.Length <= hole.Length).OrderByDescending(t => t.Length).ThenBy(t=>t.Diameter).FirstOrDefault();
                            }
                            if (nibblingTool != null)
                                return hole.Nibble(nibblingOptions.Roughness, nibblingTool.Length, nibblingTool.Width, nibblingTool.Diameter);
                        }
                    }
                }
            }
            return null;
        }
    }
}
