/*
 * Remaps a CAM origin value according to a quarter or half turn about one of the principal axes,
 * and moves a nonzero origin corrector from a CAM origin header into the file's unknown blocks.
 * GetOriginForWing reads the rotation's axis and angle in degrees. It picks a lookup table by
 * whichever of X, Y or Z that axis is colinear with and by the angle band, and returns the mapped
 * value, or the input when no table applies. AddUnknownBlockIfAny works on the CCam it is given:
 * it reads the OriginCorrector header, records its magnitude as a CamUnknown entry, then writes
 * the header back as 0. The two methods share no state and need no call order.
 */
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Globalization;
using System.Linq;

using Math = System.Math;
namespace Jalvavel.Processes.Plm.Import
{
    public partial class CamProjectImportManager : FileProjectImportManager
    {
        /// <summary>
        /// Returns origin unchanged when origin or rotation is null, when the angle is within
        /// epsilon of zero, when the axis is not colinear with X, Y or Z, or when the angle falls
        /// in no band for that axis. epsilon serves twice: as the colinearity tolerance and as a
        /// tolerance in degrees on the angle. With the default 0.01, an angle of 89.995 counts as
        /// 90 but 89.98 does not.
        /// </summary>
        private Origine? GetOriginForWing(Origine? origin, Rotation3D rotation, double epsilon = 0.01)
        {
            if (origin != null && rotation != null)
            {
                Vector3D axis = rotation.GetAxis();
                // The angle is measured about the returned axis and converted to degrees, so the
                // band checks below compare it against 90, 180 and 270 and keep its sign.
                double angle = Utility.RadiansToDegrees(rotation.GetAngle(axis));

                if (axis != null && Math.Abs(angle) > epsilon)
                {
                    // The axes are tried in the order X, Y, Z and only the first colinear one is
                    // used. Only X has quarter-turn tables; about Y and Z only a half turn changes
                    // the value.
                    if (Vector3D.AreColinear(Vector3D.AxisX, axis, epsilon))
                    {
                        // Because && binds tighter than ||, this band is +90 or -270 degrees.
                        // Planes move round the cycle YZ_AV, XY_HAUT, YZ_ARR, XY_FOND, and
                        // surfaces round XY_FOND, YZ_AV, YZ_ARR, XY_HAUT; PLAN_YZ_BAS maps to
                        // itself. Example: with epsilon 0.01 and angle -270.004, the gap to 270 is
                        // 0.004 and the angle is below -0.01, so PLAN_YZ_AV becomes PLAN_XY_HAUT.
                        if (Math.Abs(Math.Abs(angle) - 90) < epsilon && angle > epsilon || Math.Abs(Math.Abs(angle) - 270) < epsilon && angle < -1 * epsilon)
                        {
                            if (origin != null)
                            {
                                // Origine values with no case here leave the switch with their
                                // value unchanged.
                                switch (origin)
                                {
                                    case Origine.PLAN_YZ_AV:
                                        origin = Origine.PLAN_XY_HAUT;
                                        break;
                                    case Origine.PLAN_YZ_BAS:
                                        origin = Origine.PLAN_YZ_BAS;
                                        break;
                                    case Origine.PLAN_YZ_ARR:
                                        origin = Origine.PLAN_XY_FOND;
                                        break;
                                    case Origine.SURFACE_XY_FOND:
                                        origin = Origine.SURFACE_YZ_AV;
                                        break;
                                    case Origine.PLAN_XY_FOND:
                                        origin = Origine.PLAN_YZ_AV;
                                        break;
                                    case Origine.SURFACE_XY_HAUT:
                                        origin = Origine.SURFACE_XY_FOND;
                                        break;
                                    case Origine.SURFACE_YZ_AV:
                                        origin = Origine.SURFACE_YZ_ARR;
                                        break;
                                    case Origine.PLAN_XY_HAUT:
                                        origin = Origine.PLAN_YZ_ARR;
                                        break;
                                    case Origine.SURFACE_YZ_ARR:
                                        origin = Origine.SURFACE_XY_HAUT;
                                        break;
                                }
                            }
                        }
                        else if (Math.Abs(Math.Abs(angle) - 180) < epsilon)
                        {
                            // Half turn about X: each mapping equals applying the +90 table twice.
                            // For example, PLAN_XY_FOND goes to PLAN_YZ_AV and then to
                            // PLAN_XY_HAUT, which matches its case below.
                            if (origin != null)
                            {
                                switch (origin)
                                {
                                    case Origine.PLAN_YZ_AV:
                                        origin = Origine.PLAN_YZ_ARR;
                                        break;
                                    case Origine.PLAN_YZ_BAS:
                                        origin = Origine.PLAN_YZ_BAS;
                                        break;
                                    case Origine.PLAN_YZ_ARR:
                                        origin = Origine.PLAN_YZ_AV;
                                        break;
                                    case Origine.SURFACE_XY_FOND:
                                        origin = Origine.SURFACE_YZ_ARR;
                                        break;
                                    case Origine.PLAN_XY_FOND:
                                        origin = Origine.PLAN_XY_HAUT;
                                        break;
                                    case Origine.SURFACE_XY_HAUT:
                                        origin = Origine.SURFACE_YZ_AV;
                                        break;
                                    case Origine.SURFACE_YZ_AV:
                                        origin = Origine.SURFACE_XY_HAUT;
                                        break;
                                    case Origine.PLAN_XY_HAUT:
                                        origin = Origine.PLAN_XY_FOND;
                                        break;
                                    case Origine.SURFACE_YZ_ARR:
                                        origin = Origine.SURFACE_XY_FOND;
                                        break;
                                }
                            }
                        }
                        else if (Math.Abs(Math.Abs(angle) - 90) < epsilon && angle < -1 * epsilon || Math.Abs(Math.Abs(angle) - 270) < epsilon && angle > epsilon)
                        {
                            // This band is -90 or +270 degrees. Its table is the inverse of the
                            // +90 table, since each value mapped there maps back here. For
                            // example, PLAN_XY_HAUT returns to PLAN_YZ_AV, so a quarter turn
                            // followed by its reverse restores the starting origin.
                            if (origin != null)
                            {
                                switch (origin)
                                {
                                    case Origine.PLAN_YZ_AV:
                                        origin = Origine.PLAN_XY_FOND;
                                        break;
                                    case Origine.PLAN_YZ_BAS:
                                        origin = Origine.PLAN_YZ_BAS;
                                        break;
                                    case Origine.PLAN_YZ_ARR:
                                        origin = Origine.PLAN_XY_HAUT;
                                        break;
                                    case Origine.SURFACE_XY_FOND:
                                        origin = Origine.SURFACE_XY_HAUT;
                                        break;
                                    case Origine.PLAN_XY_FOND:
                                        origin = Origine.PLAN_YZ_ARR;
                                        break;
                                    case Origine.SURFACE_XY_HAUT:
                                        origin = Origine.SURFACE_YZ_ARR;
                                        break;
                                    case Origine.SURFACE_YZ_AV:
                                        origin = Origine.SURFACE_XY_FOND;
                                        break;
                                    case Origine.PLAN_XY_HAUT:
                                        origin = Origine.PLAN_YZ_AV;
                                        break;
                                    case Origine.SURFACE_YZ_ARR:
                                        origin = Origine.SURFACE_YZ_AV;
                                        break;
                                }
                            }
                        }
                    }
                    else if (Vector3D.AreColinear(Vector3D.AxisY, axis, epsilon))
                    {
                        // Half turn about Y: the three PLAN_YZ values stay put and PLAN_XY_FOND
                        // swaps with PLAN_XY_HAUT. The surfaces swap in pairs, XY_FOND with YZ_AV
                        // and XY_HAUT with YZ_ARR, so applying the table twice gives back the
                        // input. Any other angle about Y leaves the origin unchanged.
                        if (Math.Abs(Math.Abs(angle) - 180) < epsilon)
                        {
                            if (origin != null)
                            {
                                switch (origin)
                                {
                                    case Origine.PLAN_YZ_AV:
                                        origin = Origine.PLAN_YZ_AV;
                                        break;
                                    case Origine.PLAN_YZ_BAS:
                                        origin = Origine.PLAN_YZ_BAS;
                                        break;
                                    case Origine.PLAN_YZ_ARR:
                                        origin = Origine.PLAN_YZ_ARR;
                                        break;
                                    case Origine.SURFACE_XY_FOND:
                                        origin = Origine.SURFACE_YZ_AV;
                                        break;
                                    case Origine.PLAN_XY_FOND:
                                        origin = Origine.PLAN_XY_HAUT;
                                        break;
                                    case Origine.SURFACE_XY_HAUT:
                                        origin = Origine.SURFACE_YZ_ARR;
                                        break;
                                    case Origine.SURFACE_YZ_AV:
                                        origin = Origine.SURFACE_XY_FOND;
                                        break;
                                    case Origine.PLAN_XY_HAUT:
                                        origin = Origine.PLAN_XY_FOND;
                                        break;
                                    case Origine.SURFACE_YZ_ARR:
                                        origin = Origine.SURFACE_XY_HAUT;
                                        break;
                                }
                            }
                        }
                    }
                    else if (Vector3D.AreColinear(Vector3D.AxisZ, axis, epsilon))
                    {
                        // Half turn about Z: PLAN_YZ_AV and PLAN_YZ_ARR swap and the other planes
                        // stay. The surfaces swap XY_FOND with XY_HAUT and YZ_AV with YZ_ARR, so,
                        // like the Y table, this one is its own inverse.
                        if (Math.Abs(Math.Abs(angle) - 180) < epsilon)
                        {
                            if (origin != null)
                            {
                                switch (origin)
                                {
                                    case Origine.PLAN_YZ_AV:
                                        origin = Origine.PLAN_YZ_ARR;
                                        break;
                                    case Origine.PLAN_YZ_BAS:
                                        origin = Origine.PLAN_YZ_BAS;
                                        break;
                                    case Origine.PLAN_YZ_ARR:
                                        origin = Origine.PLAN_YZ_AV;
                                        break;
                                    case Origine.SURFACE_XY_FOND:
                                        origin = Origine.SURFACE_XY_HAUT;
                                        break;
                                    case Origine.PLAN_XY_FOND:
                                        origin = Origine.PLAN_XY_FOND;
                                        break;
                                    case Origine.SURFACE_XY_HAUT:
                                        origin = Origine.SURFACE_XY_FOND;
                                        break;
                                    case Origine.SURFACE_YZ_AV:
                                        origin = Origine.SURFACE_YZ_ARR;
                                        break;
                                    case Origine.PLAN_XY_HAUT:
                                        origin = Origine.PLAN_XY_HAUT;
                                        break;
                                    case Origine.SURFACE_YZ_ARR:
                                        origin = Origine.SURFACE_YZ_AV;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            // One variable carries the input through every branch, so a path that matched no band
            // or case returns the value as it was passed in.
            return origin;
        }

        /// <summary>
        /// Acts only on a CCam of type ORIGINE; a null file or any other type is left alone. It
        /// changes the file in place, both its Unknown list and its OriginCorrector header, and
        /// returns nothing.
        /// </summary>
        private void AddUnknownBlockIfAny(CCam camFile)
        {
            if (camFile != null && camFile.type == CamEntitee.ORIGINE)
            {
                string value = null;

                // A missing or empty header leaves the file untouched.
                value = camFile.ReadHead("OriginCorrector");
                if (!string.IsNullOrEmpty(value))
                {
                    CamUnknown unknown;
                    double originCorrector;
                    // The value is read with the invariant culture first, then with the current
                    // culture. A value that parses with neither is skipped, and the header then
                    // keeps its value.
                    if ((double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out originCorrector) || double.TryParse(value, out originCorrector)) && Math.Abs(originCorrector) > 0)
                    {
                        // The entry stores 0 with two decimals as the value and the corrector's
                        // magnitude as the body, so the sign is dropped. string.Format uses the
                        // current culture here: -1.5 gives OriginCorrectorValue=[0.00]
                        // OriginCorrectorBody=[1.5] under the invariant culture, while a culture
                        // with a decimal comma writes 0,00 and 1,5.
                        unknown = new CamUnknown("OriginCorrector", string.Format("OriginCorrectorValue=[{0:0.00}] OriginCorrectorBody=[{1}]", 0, Math.Abs(originCorrector)));
                        // The entry is added only when the list holds no equal entry, as judged by
                        // Contains.
                        if (!camFile.Unknown.Contains(unknown))
                            camFile.Unknown.Add(unknown);

                        // The header is reset even when an equal entry was already present. A
                        // later call then parses 0, fails the nonzero test and adds nothing.
                        camFile.WriteHead("OriginCorrector", "0");
                    }
                }
            }
        }
    }
}
