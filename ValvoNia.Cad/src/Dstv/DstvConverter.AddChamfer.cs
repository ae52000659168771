/*
 * Translates part modeling data into DSTV export values. Bevel descriptions become angle and
 * height fields on contour points, part planes plus user options become a reference edge (top
 * edge, axis or bottom edge), and level codes become face values. Every method is a static switch
 * with no shared state. Unmatched input leaves the point untouched or returns UNKNOW instead of
 * throwing, so callers must check for UNKNOW. GetScribingRef falls back to
 * GetMarkOrScribingRefFromOptions when a scribing has no reference of its own.
 */
#region Imports

using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Dstv.Entity;
using ValvoNia.Cad.Dstv.Export;
using ValvoNia.Cad.Tapping;
using System;

#endregion

namespace ValvoNia.Cad.Dstv
{
    public static partial class DstvConverter
    {
        #region Internal methods

        /// <summary>
        /// Writes bevel fields onto an exported contour point: W1/W2 carry angles, Y1/Y2 carry
        /// heights. A null or Unknown chamfer leaves the point unchanged; only null point throws.
        /// Thickness matters only for bottom-side V and Y bevels.
        /// </summary>
        internal static void AddChamfer(DstvExportPoint point, PartChamfer chamfer, double thickness = 0d)
        {
            if (point == null)
            {
                throw new System.ArgumentNullException(nameof(point));
            }

            if (chamfer != null)
            {
                // Unknown is filtered out here. The switch below has no default, so any chamfer
                // type not listed there also writes nothing.
                if (chamfer.Type != PartChamferType.Unknown)
                {
                    // Fields are only ever assigned, never cleared, so a reused point keeps W and
                    // Y values that a case does not touch.
                    switch (chamfer.Type)
                    {
                        case PartChamferType.V:
                           
                            // A side not matched here leaves the point unchanged. Top writes only
                            // the angle, while Bottom also needs the part thickness.
                            switch(chamfer.Side)
                            {
                                case PartChamferSide.Top:
                                    point.W1 = chamfer.Angle;
                                    break;
                                case PartChamferSide.Bottom:
                                    // A negative W1 marks a bottom-side bevel. For example, angle
                                    // 30 with thickness 12 gives W1 = -30 and Y1 = 12.
                                    point.W1 = -1d * chamfer.Angle;
                                    point.Y1 = thickness;
                                    break;
                            }
                            break;
                        case PartChamferType.Y:
                            switch(chamfer.Side)
                            {
                                case PartChamferSide.Top:
                                    // For a top Y bevel, the heel height is written directly as
                                    // Y1, with no dependence on thickness.
                                    point.W1 = chamfer.Angle;
                                    point.Y1 = chamfer.HeelHeight;
                                    break;
                                case PartChamferSide.Bottom:
                                    point.W1 = -1d * chamfer.Angle;
                                    // The bottom heel is measured from the opposite face.
                                    // Thickness 20 with heel height 4 gives Y1 = 16, but the
                                    // default thickness of 0 would give -4, so callers must pass
                                    // the real thickness for this case.
                                    point.Y1 = thickness - chamfer.HeelHeight;
                                    break;
                            }
                            break;
                        case PartChamferType.X:
                            // W1 is set before the heel switch, so an X bevel always gets its
                            // primary angle, even for None or an unmatched heel side.
                            point.W1 = chamfer.Angle;
                            switch(chamfer.HeelSide)
                            {
                                case PartChamferHeelSide.Top:
                                    // For X, a top heel position goes into Y1 as is. Compare the K
                                    // case, which adds the heel height.
                                    point.Y1 = chamfer.HeelPosition;
                                    break;
                                case PartChamferHeelSide.Bottom:
                                    // A bottom heel goes into Y2 and leaves Y1 as it was.
                                    point.Y2 = chamfer.HeelPosition;
                                    break;
                                case PartChamferHeelSide.None:
                                    break;
                                case PartChamferHeelSide.TopBottom:
                                    // A double-sided X bevel writes the second angle negated into
                                    // W2 and writes no heel position.
                                    point.W2 = -1d * chamfer.Angle2;
                                    break;
                            }
                            break;
                        case PartChamferType.K:
                            // The K switch has no None case, so None or any unmatched heel side
                            // leaves only W1 set.
                            point.W1 = chamfer.Angle;
                            switch (chamfer.HeelSide)
                            {
                                case PartChamferHeelSide.Top:
                                    // A top heel here is position plus height. For example,
                                    // position 5 and height 3 give Y1 = 8.
                                    point.Y1 = chamfer.HeelPosition + chamfer.HeelHeight;
                                    break;
                                case PartChamferHeelSide.TopBottom:
                                    point.W2 = -1d * chamfer.Angle2;
                                    break;
                                case PartChamferHeelSide.Bottom:
                                    // As with X, a bottom heel writes only Y2, and HeelHeight is
                                    // ignored.
                                    point.Y2 = chamfer.HeelPosition;
                                    break;

                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Webs default to the bottom edge and both flanges to the axis. Any other plane returns
        /// UNKNOW.
        /// </summary>
        internal static DstvRef GetDefaultRef(PartPlane plane)
        {
            switch (plane)
            {
                case PartPlane.FrontWeb:
                return DstvRef.BOTTOM_EDGE;
                case PartPlane.BottomFlange:
                    return DstvRef.AXIS;
                case PartPlane.TopFlange:
                    return DstvRef.AXIS;
                case PartPlane.BackWeb:
                    return DstvRef.BOTTOM_EDGE;
                default:
                    return DstvRef.UNKNOW;

            }
        }

        /// <summary>
        /// Each of the four planes reads its own outline option: Refo maps to TOP_EDGE, Refs to
        /// AXIS and Refu to BOTTOM_EDGE. Options are read only inside a matched plane case, so a
        /// null options object throws NullReferenceException there but not for other planes.
        /// </summary>
        internal static DstvRef GetContourRefFromOptions(DstvReferenceExportOptions options, PartPlane plane)
        {

            switch (plane)
            {
                case PartPlane.FrontWeb:
                    switch (options.RefOutlineWeb)
                    {
                        case DstvReferenceStructure.Refo:
                            return DstvRef.TOP_EDGE;
                        case DstvReferenceStructure.Refs:
                            return DstvRef.AXIS;
                        case DstvReferenceStructure.Refu:
                            return DstvRef.BOTTOM_EDGE;
                    }
                    // Using break instead of return lets an option value outside the three cases
                    // reach the shared UNKNOW return below.
                    break;
                case PartPlane.TopFlange:
                    switch (options.RefOutlineTop)
                    {
                        case DstvReferenceStructure.Refo:
                            return DstvRef.TOP_EDGE;
                        case DstvReferenceStructure.Refs:
                            return DstvRef.AXIS;
                        case DstvReferenceStructure.Refu:
                            return DstvRef.BOTTOM_EDGE;
                    }
                    break;
                case PartPlane.BottomFlange:
                    switch (options.RefOutlineBottom)
                    {
                        case DstvReferenceStructure.Refo:
                            return DstvRef.TOP_EDGE;
                        case DstvReferenceStructure.Refs:
                            return DstvRef.AXIS;
                        case DstvReferenceStructure.Refu:
                            return DstvRef.BOTTOM_EDGE;
                    }
                    break;
                case PartPlane.BackWeb:
                    switch (options.RefOutlineBackWeb)
                    {
                        case DstvReferenceStructure.Refo:
                            return DstvRef.TOP_EDGE;
                        case DstvReferenceStructure.Refs:
                            return DstvRef.AXIS;
                        case DstvReferenceStructure.Refu:
                            return DstvRef.BOTTOM_EDGE;
                    }
                    break;
            }

            // Reached for any plane other than the four handled above, or for any unmatched option
            // value.
            return DstvRef.UNKNOW;
        }

        /// <summary>
        /// Uses the same Refo/Refs/Refu mapping as GetContourRefFromOptions, but reads the mark
        /// options for each plane. GetScribingRef calls it when a scribing's reference is
        /// Undefined.
        /// </summary>
        internal static DstvRef GetMarkOrScribingRefFromOptions(DstvReferenceExportOptions options, PartPlane plane)
        {

            switch (plane)
            {
                case PartPlane.FrontWeb:
                    switch (options.RefMarkWeb)
                    {
                        case DstvReferenceStructure.Refo:
                            return DstvRef.TOP_EDGE;
                        case DstvReferenceStructure.Refs:
                            return DstvRef.AXIS;
                        case DstvReferenceStructure.Refu:
                            return DstvRef.BOTTOM_EDGE;
                    }
                    break;
                case PartPlane.TopFlange:
                    switch (options.RefMarkTop)
                    {
                        case DstvReferenceStructure.Refo:
                            return DstvRef.TOP_EDGE;
                        case DstvReferenceStructure.Refs:
                            return DstvRef.AXIS;
                        case DstvReferenceStructure.Refu:
                            return DstvRef.BOTTOM_EDGE;
                    }
                    break;
                case PartPlane.BottomFlange:
                    switch (options.RefMarkBottom)
                    {
                        case DstvReferenceStructure.Refo:
                            return DstvRef.TOP_EDGE;
                        case DstvReferenceStructure.Refs:
                            return DstvRef.AXIS;
                        case DstvReferenceStructure.Refu:
                            return DstvRef.BOTTOM_EDGE;
                    }
                    break;
                case PartPlane.BackWeb:
                    switch (options.RefMarkBackWeb)
                    {
                        case DstvReferenceStructure.Refo:
                            return DstvRef.TOP_EDGE;
                        case DstvReferenceStructure.Refs:
                            return DstvRef.AXIS;
                        case DstvReferenceStructure.Refu:
                            return DstvRef.BOTTOM_EDGE;
                    }
                    break;
            }

            // Reached for any plane other than the four handled above, or for an unmatched mark
            // option.
            return DstvRef.UNKNOW;
        }

        /// <summary>
        /// A null hole or null RefPoints returns UNKNOW. Options are never consulted, unlike
        /// scribings.
        /// </summary>
        internal static DstvRef GetHoleRef(PartHole hole)
        {
            if (hole != null)
            {
                if (hole.RefPoints != null)
                {
                    switch (hole.RefPoints.Reference)
                    {
                        case PartHoleReference.Middle:
                            return DstvRef.AXIS;
                        case PartHoleReference.Top:
                            return DstvRef.TOP_EDGE;
                        case PartHoleReference.Bottom:
                            return DstvRef.BOTTOM_EDGE;
                        // Undefined maps to AXIS, the same as Middle, instead of falling through
                        // to UNKNOW.
                        case PartHoleReference.Undefined:
                            return DstvRef.AXIS;
                    }
                }
            }

            return DstvRef.UNKNOW;
        }

        /// <summary>
        /// An explicit Middle, Top or Bottom on the scribing always wins over the options. Only
        /// Undefined defers to the per-plane mark setting.
        /// </summary>
        internal static DstvRef GetScribingRef(PartScribing scribing, DstvReferenceExportOptions options, PartPlane plane)
        {

            if (scribing != null)
            {
                switch (scribing.Reference)
                {
                    case PartScribingReference.Undefined:
                       // Can itself return UNKNOW when the plane or option value is unmatched.
                       return GetMarkOrScribingRefFromOptions(options,plane);
                    case PartScribingReference.Middle:
                        return DstvRef.AXIS;
                    case PartScribingReference.Top:
                        return DstvRef.TOP_EDGE;
                    case PartScribingReference.Bottom:
                        return DstvRef.BOTTOM_EDGE;
                }
            }

            // Reached for a null scribing, without reading options, or for any reference value not
            // listed.
            return DstvRef.UNKNOW;
        }

        /// <summary>
        /// Extension method on the level structure. Any value outside the four cases returns UNKNOW
        /// instead of throwing.
        /// </summary>
        internal static DstvNiv ToDstvNiv(this DstvNivStructure niv)
        {
            switch(niv)
            {
                case DstvNivStructure.v:
                    return DstvNiv.WEB;
                case DstvNivStructure.o:
                    return DstvNiv.TOP_FLANGE;
                case DstvNivStructure.u:
                    return DstvNiv.BOTTOM_FLANGE;
                case DstvNivStructure.h:
                    return DstvNiv.BACK_WEB;
            }

            return DstvNiv.UNKNOW;
        }

        #endregion
    }
}
