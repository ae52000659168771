/*
 * Copies the bend angles of a part's breaks into the start and end cut fields of the DSTV entity.
 * WriteBreaks walks the part's break toolings in order and turns each break into four angles by
 * its side and type. It writes each angle whose magnitude exceeds 0.0001 to its matching field on
 * dstv.StEntity. Front breaks feed the start cuts and Back breaks feed the end cuts, and flange
 * angles have their sign flipped. Because each break writes straight to the entity, a later break
 * overwrites a field an earlier one set.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Dstv.Export;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Dstv
{
    public static partial class DstvConverter
    {
        /// <summary>
        ///     Writes the breaks.
        /// </summary>
        /// <param name="part">The part.</param>
        /// <param name="dstv">The DSTV.</param>
        /// <param name="options">The DSTV export <see cref="Export.DstvExportOptions"/>.</param>
        /// <returns><c>true</c> if the breaks were written, <c>false</c> otherwise.</returns>
        internal static bool WriteBreaks(Part part, Dstv dstv, DstvExportOptions options)
        {
            // Null arguments throw before the try block, so they reach the caller as exceptions
            // instead of turning into a false result.
            if (part == null)
                throw new ArgumentNullException(nameof(part));
            if (dstv == null)
                throw new ArgumentNullException(nameof(dstv));
            if (options == null)
                throw new ArgumentNullException(nameof(options));

            try
            {
                double webTopAngle = 0;
                double webBottomAngle = 0;
                double flangeTopAngle = 0;
                double flangeBottomAngle = 0;

                PartToolings toolings = part.GetToolings();
                if (toolings != null && toolings.Count > 0)
                {
                    List<PartBreak> array = part.GetToolings().Breaks;
                    if (array != null && array.Count > 0)
                    {
                        // Breaks are written only when cut export is enabled; otherwise nothing is
                        // written and the method still returns true.
                        if (options.Toolings.Cuts.Enabled)
                        {
                            part.GetProfile();

                            foreach (PartBreak br in part.GetToolings().Breaks)
                            {
                                br.UpdateWithAllTransformations();

                                // Reset state between breaks so that a break without a given angle
                                // (e.g. Web-only break leaving Flange=0) does not leak the previous
                                // break's angle into the unwritten field of the NC1 output.
                                webTopAngle = 0;
                                webBottomAngle = 0;
                                flangeTopAngle = 0;
                                flangeBottomAngle = 0;

                                // A break marked DoNotMachine is skipped after the reset, so all
                                // four of its angles stay at zero and it writes nothing.
                                if (br.Status == ToolingStatus.DoNotMachine)
                                    continue;

                                PartBreakSide side = br.Side;

                                // A side other than Front or Back, or a type other than Web,
                                // Flange or Both, leaves all four angles at zero, so that break
                                // writes nothing.
                                if (side == PartBreakSide.Front)
                                {
                                    if (br.Type == PartBreakType.Web)
                                    {
                                        webTopAngle = br.WebAngle;
                                    }
                                    else if (br.Type == PartBreakType.Flange)
                                    {
                                        // Flange angles are stored negated: a Front Flange break
                                        // with FlangeAngle 3 sets Flange_startcut to -3.
                                        flangeTopAngle = -1 * br.FlangeAngle;
                                    }
                                    else if (br.Type == PartBreakType.Both)
                                    {
                                        webTopAngle = br.WebAngle;
                                        flangeTopAngle = -1 * br.FlangeAngle;
                                    }
                                }
                                else if (side == PartBreakSide.Back)
                                {
                                    // Back breaks follow the same pattern as Front but fill the
                                    // bottom angles, which map to the end cut fields.
                                    if (br.Type == PartBreakType.Web)
                                    {
                                        webBottomAngle = br.WebAngle;
                                    }
                                    else if (br.Type == PartBreakType.Flange)
                                    {
                                        flangeBottomAngle = -1 * br.FlangeAngle;
                                    }
                                    else if (br.Type == PartBreakType.Both)
                                    {
                                        webBottomAngle = br.WebAngle;
                                        flangeBottomAngle = -1 * br.FlangeAngle;
                                    }
                                }

                                // Only angles larger than 0.0001 in magnitude are written, so a
                                // break cannot clear a field that an earlier break set. For
                                // example, two Front Web breaks of 5 then 7 leave Web_startcut at
                                // 7, while 5 then 0 leave it at 5.
                                if (Math.Abs(webTopAngle) > 0.0001)
                                    dstv.StEntity.Web_startcut = webTopAngle;
                                if (Math.Abs(webBottomAngle) > 0.0001)
                                    dstv.StEntity.Web_endcut = webBottomAngle;
                                if (Math.Abs(flangeTopAngle) > 0.0001)
                                    dstv.StEntity.Flange_startcut = flangeTopAngle;
                                if (Math.Abs(flangeBottomAngle) > 0.0001)
                                    dstv.StEntity.Flange_endcut = flangeBottomAngle;
                            }
                        }
                    }
                }

                // True is also returned when the part has no toolings or no breaks, so true does
                // not mean that any field was set.
                return true;
            }
            catch
            {
                // Any exception from reading the toolings or writing the entity is swallowed and
                // reported as false, and fields written before the failure keep their values.
                return false;
            }
        }
    }
}
