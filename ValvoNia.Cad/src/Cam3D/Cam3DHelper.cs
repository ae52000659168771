/*
 * Converts between the PartPlane enumeration and geometry, and places nested items in a bar.
 * GetPlane(PartPlane) and GetNormal turn a plane value into a surface or a unit normal, and
 * GetPlane(PlanarSurface, extrusion) classifies a surface back into a plane value from its normal.
 * GetCam3DPoint works on a clone of an input point: for most section types it shifts Y by half the
 * profile height and sets or offsets Z from web thickness or width, depending on the face.
 * GetPoint2D keeps two of a point's coordinates according to the face, and
 * GetBarNestingItemLocalMatrix builds a 4x4 placement from a Y offset, a symmetry and an X offset.
 * All methods are static and share no state.
 */
using System;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Extensions;

namespace ValvoNia.Cad.Cam3D
{
    public static partial class Cam3DHelper
    {
        /// <summary>
        /// Ritorna la superficie piana definita in questo contesto Cam3D dall'Enumeratore passato come parametro
        /// </summary>
        /// <param name="plane">L'Enumeratore della superficie piana da determinare</param>
        /// <returns></returns>
        public static PlanarSurface GetPlane(this PartPlane plane)
        {
            // Stays null for Unknown and for any value not listed, so callers must handle a null
            // surface.
            PlanarSurface result = null;

            switch (plane)
            {
                // Web and flange cases pass the origin and two direction vectors, while the two
                // section cases pass the origin and a single vector. The flange pairs match
                // GetNormal: TopFlange goes with InternalBottomFlange, and BottomFlange with
                // InternalTopFlange.
                case PartPlane.FrontWeb:
                    result = new PlanarSurface(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisY);
                    break;
                case PartPlane.BackWeb:
                    result = new PlanarSurface(Point3D.Origin, Vector3D.AxisX, Vector3D.NegativeAxisY);
                    break;
                case PartPlane.TopFlange:
                case PartPlane.InternalBottomFlange:
                    result = new PlanarSurface(Point3D.Origin, Vector3D.AxisX, Vector3D.NegativeAxisZ);
                    break;
                case PartPlane.BottomFlange:
                case PartPlane.InternalTopFlange:
                    result = new PlanarSurface(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisZ);
                    break;
                case PartPlane.FrontSection:
                    result = new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisX);
                    break;
                case PartPlane.BackSection:
                    result = new PlanarSurface(Point3D.Origin, Vector3D.AxisX);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Ritorna l'Enumeratore della superficie piana definita in questo contesto Cam3D dal piano passato come parametro
        /// </summary>
        /// <param name="plane">Il Piano della superficie piana da determinare</param>
        /// <param name="extrusion">L'Estrusione del profilo del componente</param>
        /// <returns></returns>
        public static PartPlane GetPlane(PlanarSurface plane, Vector3D extrusion = null)
        {
            // Classification happens only when this flag is set, which needs an extrusion that
            // normalizes exactly to one of the six axis vectors. A null or skewed extrusion leaves
            // it false, so the result is Unknown whatever the normal is.
            var normalUnit = false;

            if (plane != null && plane.Normal != null)
            {
                // The normal is normalized before comparison, so a normal of any length along an
                // axis can still match.
                var normal = plane.Normal;
                normal.Normalize();

                if (extrusion != null)
                {
                    // The extrusion is normalized on a clone, so the extrusion value the caller
                    // passed is not the vector being normalized.
                    var positiveExtrusion = (Vector3D)extrusion.Clone();
                    positiveExtrusion.Normalize();

                    if (positiveExtrusion == Vector3D.AxisX || positiveExtrusion == Vector3D.NegativeAxisX ||
                        positiveExtrusion == Vector3D.AxisY || positiveExtrusion == Vector3D.NegativeAxisY ||
                        positiveExtrusion == Vector3D.AxisZ || positiveExtrusion == Vector3D.NegativeAxisZ)
                    {
                        normalUnit = true;

                        // With a tolerance of 0.001, the normal is reversed only when it points
                        // along the extrusion direction; a perpendicular normal is kept.
                        if (Vector3D.AreCoincident(normal, positiveExtrusion, 0.001))
                            normal.Reverse();
                    }
                }

                if (normalUnit)
                {
                    // A switch with var patterns and when guards is used because vectors cannot be
                    // constant case labels. A normal that is not exactly an axis vector matches no
                    // case and falls through to Unknown.
                    switch (normal)
                    {
                        case var _ when normal == Vector3D.AxisX:
                            // Example: with extrusion AxisX, a normal along AxisX counts as
                            // coincident and is reversed to NegativeAxisX, giving FrontSection. A
                            // normal along NegativeAxisX is not reversed, so it also gives
                            // FrontSection.
                            return PartPlane.BackSection;

                        case var _ when normal == Vector3D.AxisY:
                            // AxisY maps to TopFlange, AxisZ to FrontWeb, and their negatives to
                            // BottomFlange and BackWeb, the inverse of GetNormal for these faces.
                            return PartPlane.TopFlange;

                        case var _ when normal == Vector3D.AxisZ:
                            return PartPlane.FrontWeb;

                        case var _ when normal == Vector3D.NegativeAxisX:
                            return PartPlane.FrontSection;

                        case var _ when normal == Vector3D.NegativeAxisY:
                            return PartPlane.BottomFlange;

                        case var _ when normal == Vector3D.NegativeAxisZ:
                            return PartPlane.BackWeb;
                    }
                }
            }

            return PartPlane.Unknown;
        }

        /// <summary>
        /// Ritorna il Versore Normale della superficie dal piano, in questo contesto Cam3D, passato come parametro
        /// </summary>
        /// <param name="plane">Il Piano della superficie da determinare</param>
        /// <returns></returns>
        public static Vector3D GetNormal(PartPlane plane)
        {
            // The internal flanges return the same normal as the outer flange on the opposite
            // side: InternalBottomFlange goes with TopFlange and InternalTopFlange with
            // BottomFlange. Unknown and any unlisted value return null.
            switch (plane)
            {
                case PartPlane.FrontWeb: return Vector3D.AxisZ;
                case PartPlane.BackWeb: return Vector3D.NegativeAxisZ;
                case PartPlane.BackSection: return Vector3D.AxisX;
                case PartPlane.FrontSection: return Vector3D.NegativeAxisX;
                case PartPlane.TopFlange:
                case PartPlane.InternalBottomFlange:
                    return Vector3D.AxisY;
                case PartPlane.BottomFlange:
                case PartPlane.InternalTopFlange:
                    return Vector3D.NegativeAxisY;
                default: return null;
            }
        }

        /// <summary>
        /// Ritorna il punto 3D in questo contesto Cam3D dal punto 3D passato come parametro
        /// </summary>
        /// <param name="camPoint">Il punto esterno da trasformare nel contesto Cam3D</param>
        /// <param name="profile">Il profilo del componente</param>
        /// <param name="useRealProfile">Se true calcola lo spessore reale del profilo, altrimenti lo spessore nominale</param>
        /// <param name="plane">Il Piano del componente contenente il punto</param>
        /// <returns></returns>
        public static Point3D GetCam3DPoint(Point3D camPoint, Profile profile, bool useRealProfile, PartPlane plane) => GetCam3DPoint(camPoint, profile, useRealProfile, plane, 0);

        /// <summary>
        /// Ritorna il punto 3D in questo contesto Cam3D dal punto 3D passato come parametro
        /// </summary>
        /// <param name="camPoint">Il punto esterno da trasformare nel contesto Cam3D</param>
        /// <param name="profile">Il profilo del componente</param>
        /// <param name="useRealProfile">Se true calcola lo spessore reale del profilo, altrimenti lo spessore nominale</param>
        /// <param name="plane">Il Piano del componente contenente il punto</param>
        /// <param name="radius">Raggio di raccordo</param>
        /// <returns></returns>
        public static Point3D GetCam3DPoint(Point3D camPoint, Profile profile, bool useRealProfile, PartPlane plane, double radius)
        {
            // Requires a non-null profile and camPoint, because profile.Type and camPoint.Clone
            // are used without a check. Each case works only on the clone assigned to cam3DPoint.
            var cam3DPoint = (Point3D)null;

            switch (profile.Type)
            {
                case SectionType.B:
                case SectionType.HB:
                    cam3DPoint = (Point3D)camPoint.Clone();
                    // Any Y above the 0.01 tolerance is moved down by a full height before the
                    // half-height shift. Example with height 200: Y 150 becomes -50 and then 50,
                    // while Y 0.005 stays and becomes 100.005.
                    if (cam3DPoint.Y > 0.01)
                    {
                        cam3DPoint.Y -= profile.GetHeight();
                    }

                    cam3DPoint.Y += profile.GetHeight() / 2.0;

                    // Only the two web faces set Z, to plus or minus half the web thickness.
                    // Flange and section faces keep the input Z.
                    switch (plane)
                    {
                        case PartPlane.BackWeb:
                            cam3DPoint.Z = -1.0 * profile.GetWebThickness() / 2.0;
                            break;

                        case PartPlane.FrontWeb:
                            cam3DPoint.Z = profile.GetWebThickness() / 2.0;
                            break;

                    }
                    break;

                case SectionType.BF:
                    cam3DPoint = (Point3D)camPoint.Clone();
                    if (cam3DPoint.Y > 0.01)
                    {
                        cam3DPoint.Y -= profile.GetHeight();
                    }

                    cam3DPoint.Y += profile.GetHeight() / 2.0;
                    // Z is set for every plane, not only the webs: it is the FrontWeb thickness at
                    // the already shifted point minus half the web thickness.
                    cam3DPoint.Z = (profile.GetThickness(cam3DPoint, radius, PartPlane.FrontWeb, useRealProfile) - profile.GetWebThickness() / 2.0);
                    break;
                case SectionType.I:
                    cam3DPoint = (Point3D)camPoint.Clone();

                    // For the outer flanges the input Y is discarded, so after the half-height
                    // shift a top-flange point lies at height/2. Example with height 300:
                    // TopFlange gives Y 150, and BottomFlange subtracts the height for -150.
                    if (plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
                    {
                        cam3DPoint.Y = 0.0;
                    }

                    cam3DPoint.Y += profile.GetHeight() / 2.0;

                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            // Thickness is read at cam3DPoint after the Y shift, so moving the
                            // shift below this line would change which point GetThickness sees.
                            cam3DPoint.Z = profile.GetThickness(cam3DPoint, radius, PartPlane.FrontWeb, useRealProfile) / 2.0;
                            break;

                        case PartPlane.BackWeb:
                            cam3DPoint.Z = -1.0 * profile.GetThickness(cam3DPoint, radius, PartPlane.BackWeb, useRealProfile) / 2.0;
                            break;

                        case PartPlane.BottomFlange:
                            cam3DPoint.Y -= profile.GetHeight();
                            break;

                        // The internal flanges keep their input Y, because only TopFlange and
                        // BottomFlange are zeroed above, and are then offset by the flange
                        // thickness.
                        case PartPlane.InternalTopFlange:
                            cam3DPoint.Y -= profile.GetTopFlangeThickness();
                            break;

                        case PartPlane.InternalBottomFlange:
                            cam3DPoint.Y -= (profile.GetHeight() - profile.GetBottomFlangeThickness());
                            break;

                    }
                    break;
                case SectionType.Z:
                    cam3DPoint = (Point3D)camPoint.Clone();

                    if (plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
                    {
                        cam3DPoint.Y = 0.0;
                    }

                    cam3DPoint.Y += profile.GetHeight() / 2.0;

                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            cam3DPoint.Z = profile.GetThickness(cam3DPoint, radius, PartPlane.FrontWeb, useRealProfile) / 2.0;
                            break;

                        case PartPlane.BackWeb:
                            cam3DPoint.Z = -1.0 * profile.GetThickness(cam3DPoint, radius, PartPlane.BackWeb, useRealProfile) / 2.0;
                            break;

                        // The two flanges of this section are pushed to opposite sides in Z: the
                        // top by minus half the top width, the bottom by plus half the bottom
                        // width.
                        case PartPlane.TopFlange:
                            cam3DPoint.Z -= profile.GetTopWidth() / 2.0;
                            break;

                        case PartPlane.BottomFlange:
                            cam3DPoint.Z += profile.GetBottomWidth() / 2.0;
                            cam3DPoint.Y -= profile.GetHeight();
                            break;

                    }
                    break;
                case SectionType.L:
                    cam3DPoint = (Point3D)camPoint.Clone();

                    if (plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
                    {
                        cam3DPoint.Y = 0.0;
                    }

                    cam3DPoint.Y += profile.GetHeight() / 2.0;

                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            cam3DPoint.Z = profile.GetWidth() / 2.0;
                            break;

                        case PartPlane.BackWeb:
                            cam3DPoint.Z = profile.GetWidth() / 2.0 - profile.GetThickness(cam3DPoint, radius, PartPlane.BackWeb, useRealProfile);
                            break;

                        case PartPlane.TopFlange:
                            cam3DPoint.Z += profile.GetWidth() / 2.0;
                            break;

                        case PartPlane.BottomFlange:
                            cam3DPoint.Z += profile.GetWidth() / 2.0;
                            // The bottom flange is lowered by the TopFlange thickness at the
                            // current point, not by the full height as in the other sections.
                            cam3DPoint.Y -= profile.GetThickness(cam3DPoint, radius, PartPlane.TopFlange, useRealProfile);
                            break;

                    }
                    break;

                // M, FB and Custom share this branch. Webs go to plus or minus half the width, and
                // both flanges are offset by plus half the width in Z.
                case SectionType.M:
                case SectionType.FB:
                case SectionType.Custom:

                    cam3DPoint = (Point3D)camPoint.Clone();

                    if (plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
                    {
                        cam3DPoint.Y = 0.0;
                    }

                    cam3DPoint.Y += profile.GetHeight() / 2.0;

                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            cam3DPoint.Z = profile.GetWidth() / 2.0;
                            break;

                        case PartPlane.BackWeb:
                            cam3DPoint.Z = -1.0 * profile.GetWidth() / 2.0;
                            break;

                        case PartPlane.TopFlange:
                            cam3DPoint.Z += profile.GetWidth() / 2.0;
                            break;

                        case PartPlane.BottomFlange:
                            cam3DPoint.Y -= profile.GetHeight();
                            cam3DPoint.Z += profile.GetWidth() / 2.0;
                            break;

                    }
                    break;

                case SectionType.RO:
                    // Round sections get no Y shift. Only FrontWeb changes Z, to half the width;
                    // every other plane returns the clone as it is.
                    cam3DPoint = (Point3D)camPoint.Clone();

                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            cam3DPoint.Z = profile.GetWidth() / 2.0;
                            break;

                    }
                    break;

                case SectionType.RU:
                    cam3DPoint = (Point3D)camPoint.Clone();

                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            cam3DPoint.Z = profile.GetWidth() / 2.0;
                            break;

                    }
                    break;
                // U adds both internal flanges to the M-style layout, each lowered from height/2
                // by its flange thickness and offset by half the width.
                case SectionType.U:
                    cam3DPoint = (Point3D)camPoint.Clone();

                    if (plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
                    {
                        cam3DPoint.Y = 0.0;
                    }

                    cam3DPoint.Y += profile.GetHeight() / 2.0;

                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            cam3DPoint.Z = profile.GetWidth() / 2.0;
                            break;

                        case PartPlane.BackWeb:
                            cam3DPoint.Z = profile.GetWidth() / 2.0 - profile.GetThickness(cam3DPoint, radius, PartPlane.BackWeb, useRealProfile);
                            break;

                        case PartPlane.TopFlange:
                            cam3DPoint.Z += profile.GetWidth() / 2.0;
                            break;

                        case PartPlane.BottomFlange:
                            cam3DPoint.Y -= profile.GetHeight();
                            cam3DPoint.Z += profile.GetWidth() / 2.0;
                            break;

                        case PartPlane.InternalTopFlange:
                            cam3DPoint.Y -= profile.GetTopFlangeThickness();
                            cam3DPoint.Z += profile.GetWidth() / 2.0;
                            break;

                        case PartPlane.InternalBottomFlange:
                            cam3DPoint.Y -= (profile.GetHeight() - profile.GetBottomFlangeThickness());
                            cam3DPoint.Z += profile.GetWidth() / 2.0;
                            break;

                    }
                    break;

                case SectionType.Plate:
                    // Plates get no Y shift. Only the web faces set Z, to plus or minus half the
                    // thickness at the point.
                    cam3DPoint = (Point3D)camPoint.Clone();

                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            cam3DPoint.Z = profile.GetThickness(cam3DPoint, radius, PartPlane.FrontWeb, useRealProfile) / 2.0;
                            break;

                        case PartPlane.BackWeb:
                            cam3DPoint.Z = -1.0 * profile.GetThickness(cam3DPoint, radius, PartPlane.BackWeb, useRealProfile) / 2.0;
                            break;

                    }
                    break;
                case SectionType.T:
                    cam3DPoint = (Point3D)camPoint.Clone();

                    if (plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
                    {
                        cam3DPoint.Y = 0.0;
                    }

                    cam3DPoint.Y += profile.GetHeight() / 2.0;

                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            cam3DPoint.Z = profile.GetThickness(cam3DPoint, radius, PartPlane.FrontWeb, useRealProfile) / 2.0;
                            break;

                        case PartPlane.BackWeb:
                            cam3DPoint.Z = -1.0 * profile.GetThickness(cam3DPoint, radius, PartPlane.BackWeb, useRealProfile) / 2.0;
                            break;

                        case PartPlane.BottomFlange:
                            cam3DPoint.Y -= profile.GetHeight();
                            break;

                    }
                    break;

                case SectionType.C:
                    // C uses the same offsets as the M, FB and Custom branch.
                    cam3DPoint = (Point3D)camPoint.Clone();

                    if (plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
                    {
                        cam3DPoint.Y = 0.0;
                    }

                    cam3DPoint.Y += profile.GetHeight() / 2.0;

                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            cam3DPoint.Z = profile.GetWidth() / 2.0;
                            break;

                        case PartPlane.BackWeb:
                            cam3DPoint.Z = -1.0 * profile.GetWidth() / 2.0;
                            break;

                        case PartPlane.TopFlange:
                            cam3DPoint.Z += profile.GetWidth() / 2.0;
                            break;

                        case PartPlane.BottomFlange:
                            cam3DPoint.Y -= profile.GetHeight();
                            cam3DPoint.Z += profile.GetWidth() / 2.0;
                            break;

                    }
                    break;

                case SectionType.W:
                    // The as cast yields null for a profile that is not a W_Profile. The FrontWeb
                    // and BackWeb cases read B from it, so they require a W_Profile, while the
                    // other planes never touch it.
                    var wProfile = profile as W_Profile;

                    cam3DPoint = (Point3D)camPoint.Clone();
                    if (plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
                    {
                        cam3DPoint.Y = 0.0;
                    }

                    cam3DPoint.Y += profile.GetHeight() / 2.0;

                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            cam3DPoint.Z = wProfile.B / 2.0;
                            break;

                        case PartPlane.BackWeb:
                            cam3DPoint.Z = -1.0 * (wProfile.B / 2.0);
                            break;

                        case PartPlane.BottomFlange:
                            cam3DPoint.Y -= profile.GetHeight();
                            break;
                    }
                    break;

                case SectionType.Unknown:
                default:
                    // Unknown and any unlisted type return the clone with no shift.
                    cam3DPoint = (Point3D)camPoint.Clone();
                    break;
            }
            return cam3DPoint;
        }

        /// <summary>
        /// Ritorna il punto 2D nella superficie passata come parametro dal punto 3D passato come parametro
        /// </summary>
        /// <param name="point3D">Punto 3D di riferimento</param>
        /// <param name="partPlane">Enumerativo della superficie</param>
        /// <returns></returns>
        public static Point2D GetPoint2D(Point3D point3D, PartPlane partPlane)
        {
            Point2D result = null;
            // The coordinates kept depend on the face: X and Y for webs, X and Z for outer
            // flanges, Z and Y for sections.
            switch (partPlane)
            {
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    result = new Point2D(point3D.X, point3D.Y);
                    break;
                case PartPlane.TopFlange:
                case PartPlane.BottomFlange:
                    result = new Point2D(point3D.X, point3D.Z);
                    break;
                case PartPlane.FrontSection:
                case PartPlane.BackSection:
                    result = new Point2D(point3D.Z, point3D.Y);
                    break;
                // InternalTopFlange and InternalBottomFlange are not listed, so they land here and
                // get X and Y, not the X and Z used for the outer flanges. A null point3D throws
                // on the property access.
                case PartPlane.Unknown:
                default:
                    result = new Point2D(point3D.X, point3D.Y);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Ritorna la matrice di trasformazione 3D del componente modello 3D in base alla posizione lineare, alla flangia e alla simmetria dell'oggetto passato come parametro
        /// </summary>
        /// <param name="linearPosition">Posizione lineare originale</param>
        /// <param name="flange">Posizione della flangia</param>
        /// <param name="symmetry">Simmetria originale</param>
        /// <param name="itemProfile">Profilo nestato</param>
        /// <param name="itemLength">Lunghezza nestata</param>
        /// <param name="barProfile">Profilo della barra da aggiornare</param>
        /// <returns></returns>
        public static Matrix GetBarNestingItemLocalMatrix(double linearPosition, NestingItemFlangePosition flange, SymmetryType symmetry, Profile itemProfile, double itemLength, Profile barProfile = null)
        {
            // The identity matrix is returned unchanged when linearPosition is negative,
            // itemProfile is null, or itemLength is zero or less.
            var result = Matrix.Identity(4);

            if (linearPosition >= 0.00 && itemProfile != null)
            {
                // Without a bar profile the item is measured against itself. Equal heights then
                // give no Y offset.
                if (barProfile == null)
                    barProfile = itemProfile;

                if (barProfile != null && itemLength > 0.00)
                {
                    var trans = Point3D.Origin + new Point3D(linearPosition, 0.0, 0.0);

                    var webHeight = itemProfile.GetHeight();
                    var barHeight = barProfile.GetHeight();

                    if (webHeight < barHeight)
                    {
                        // Heights are rounded to two decimals before halving, so the item is
                        // centred in the bar height. Example: bar 300 and item 200 give 150 - 100
                        // = 50 as the Y translation.
                        var displ = barHeight.Round(2) / 2 - webHeight.Round(2) / 2;

                        trans += new Point3D(0.00, displ.Round(2), 0.00);
                    }

                    // A Top flange overrides any symmetry passed in with SymmetryXY.
                    if (flange == NestingItemFlangePosition.Top)
                        symmetry = SymmetryType.SymmetryXY;

                    // Each translation matrix stays identity when its offset is exactly zero, so
                    // an item at linearPosition 0 gets no X move.
                    var matY = Matrix.Identity(4);
                    if (trans.Y != 0.00)
                    {
                        matY[0, 3] = 0.00;
                        matY[1, 3] = trans.Y;
                        matY[2, 3] = 0.00;
                    }

                    // The symmetry matrix depends on the item's section type and nested length,
                    // and uses the symmetry after a Top flange has forced SymmetryXY.
                    var matS = GetPartSymmetryTransformation(itemProfile.Type, itemLength, symmetry).Matrix;

                    var matX = Matrix.Identity(4);
                    if (trans.X != 0.00)
                    {
                        // The X offset is rounded to two decimals. Example: linearPosition
                        // 1234.567 gives 1234.57.
                        matX[0, 3] = trans.X.Round(2);
                        matX[1, 3] = 0.00;
                        matX[2, 3] = 0.00;
                    }

                    // The Y translation is applied first, then the symmetry, then the X
                    // translation, each multiplied onto the accumulated matrix. Reordering them
                    // changes the result, because a symmetry generally does not commute with
                    // translations.
                    result = matY.Multiply(result);
                    result = matS.Multiply(result);
                    result = matX.Multiply(result);

                    // The composed matrix is rounded to four decimals before it is returned.
                    result.Round(4);
                }
            }

            return result;
        }

    }
}
