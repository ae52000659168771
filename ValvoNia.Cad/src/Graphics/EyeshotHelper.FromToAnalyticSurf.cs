/*
 * Converts surface and curve descriptions both ways between Eyeshot geometry types (AnalyticSurf
 * subclasses and ICurve) and the application's Geometry3D types. FromToAnalyticSurf sends an
 * Eyeshot surface to one per-kind From method, and each To method builds the Eyeshot counterpart
 * of a Geometry3D surface. Every converter first checks its argument for null and checks the parts
 * it reads. It then maps placement (origin, axis, reference direction) and shape values field by
 * field through the point, vector, plane and curve helpers of this partial class. ToICurve serves
 * the tabulated and revolved To converters.
 */
using devDept.Serialization;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using Newtonsoft.Json;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Linq;
using Material = devDept.Graphics.Material;
using Segment3D = ValvoNia.Cad.Geometry.Geometry3D.Segment3D;
using PlanarSurface = ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface;
using CylindricalSurface = ValvoNia.Cad.Geometry.Geometry3D.CylindricalSurface;
using RevolvedSurface = ValvoNia.Cad.Geometry.Geometry3D.RevolvedSurface;
using TabulatedSurface = ValvoNia.Cad.Geometry.Geometry3D.TabulatedSurface;

namespace ValvoNia.Cad.Graphics
{
    public static partial class EyeshotHelper
    {
        #region Surface

        /// <summary>
        /// Picks a converter by exact runtime type for eight surface kinds. GetType() ==
        /// typeof(...) does not match subclasses, so a type derived from, say, PlanarSurf reaches
        /// the last branch and returns null, as does any unlisted kind. Only a null argument
        /// throws.
        /// </summary>
        public static ISurface3D FromToAnalyticSurf(AnalyticSurf analyticSurf)
        {
            if (analyticSurf == null) throw new ArgumentNullException(nameof(analyticSurf));

            // Each branch casts after its type test. The order of the tests does not matter,
            // because exact type equality can match at most one branch.
            if (analyticSurf.GetType() == typeof(PlanarSurf))
                return FromPlanarSurface((PlanarSurf)analyticSurf);
            else if (analyticSurf.GetType() == typeof(CylindricalSurf))
                return FromCylindricalSurf((CylindricalSurf)analyticSurf);
            else if (analyticSurf.GetType() == typeof(ConicalSurf))
                return FromConicalSurf((ConicalSurf)analyticSurf);
            else if (analyticSurf.GetType() == typeof(DorledoralSurf))
                return FromDorledoralSurf((DorledoralSurf)analyticSurf);
            else if (analyticSurf.GetType() == typeof(TabulatedSurf))
                return FromTabulatedSurf((TabulatedSurf)analyticSurf);
            else if (analyticSurf.GetType() == typeof(NurbsSurf))
                return FromNurbsSurf((NurbsSurf)analyticSurf);
            else if (analyticSurf.GetType() == typeof(ToroidalSurf))
                return FromToroidalSurf((ToroidalSurf)analyticSurf);
            else if (analyticSurf.GetType() == typeof(RevolvedSurf))
                return FromRevolvedSurf((RevolvedSurf)analyticSurf);
            else
                return null;
        }

        #region PlanarSurface

        /// <summary>
        /// Rejects a coordinate system whose X or Z axis is zero, or whose X axis equals Z under
        /// Equals with 0.0001, since such axes cannot fix an orientation. The plane is then built
        /// from the surface point, with AxisZ passed before AxisX.
        /// </summary>
        public static PlanarSurf ToPlanarSurf(ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface planarSurface)
        {
            if (planarSurface == null) throw new ArgumentNullException(nameof(planarSurface));
            if (planarSurface.CS.AxisX.IsZero
                || planarSurface.CS.AxisZ.IsZero
                || planarSurface.CS.AxisX.Equals(planarSurface.CS.AxisZ, 0.0001))
                throw new ArgumentException(nameof(planarSurface));

            return new PlanarSurf(
                ToPoint3D(planarSurface.Point),
                ToVector3D(planarSurface.CS.AxisZ),
                ToVector3D(planarSurface.CS.AxisX));
        }

        /// <summary>
        /// A missing Plane throws ArgumentException before any axis is read. All three axes must be
        /// non-zero and X must differ from Z, tested here with == instead of the Equals overload
        /// used by ToPlanarSurf. The result takes the origin and the in-plane axes X and Y, whereas
        /// ToPlanarSurf passes Z and X.
        /// </summary>
        public static ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface FromPlanarSurface(PlanarSurf planarSurf)
        {
            if (planarSurf == null) throw new ArgumentNullException(nameof(planarSurf));
            if (planarSurf.Plane == null) throw new ArgumentException(nameof(planarSurf));
            if (planarSurf.Plane.AxisX.IsZero
                || planarSurf.Plane.AxisY.IsZero
                || planarSurf.Plane.AxisZ.IsZero
                || planarSurf.Plane.AxisX == planarSurf.Plane.AxisZ)
                throw new ArgumentException(nameof(planarSurf));

            return new PlanarSurface(
                FromPoint3D(planarSurf.Plane.Origin),
                FromVector3D(planarSurf.Plane.AxisX),
                FromVector3D(planarSurf.Plane.AxisY));
        }

        #endregion

        #region CylindricalSurface

        /// <summary>
        /// Plane must be non-null, as Plane.CS is read directly. The axis checks match
        /// ToPlanarSurf. The surface's Normal becomes the axis, Plane.CS.AxisX the reference
        /// direction, and Radius is copied unchanged.
        /// </summary>
        public static CylindricalSurf ToCylindricalSurf(ValvoNia.Cad.Geometry.Geometry3D.CylindricalSurface cylindricalSurface)
        {
            if (cylindricalSurface == null) throw new ArgumentNullException(nameof(cylindricalSurface));
            if (cylindricalSurface.Plane.CS.AxisX.IsZero
                || cylindricalSurface.Plane.CS.AxisZ.IsZero
                || cylindricalSurface.Plane.CS.AxisX.Equals(cylindricalSurface.Plane.CS.AxisZ, 0.0001))
                throw new ArgumentException(nameof(cylindricalSurface));

            return new CylindricalSurf(
                ToPoint3D(cylindricalSurface.Point),
                ToVector3D(cylindricalSurface.Normal),
                ToVector3D(cylindricalSurface.Plane.CS.AxisX),
                cylindricalSurface.Radius);
        }

        /// <summary>
        /// Same four axis checks as the other From converters. Plane.Origin becomes the point,
        /// Plane.AxisZ the axis and Plane.AxisX the reference direction, matching the argument
        /// order ToCylindricalSurf uses; Radius passes straight through.
        /// </summary>
        public static ValvoNia.Cad.Geometry.Geometry3D.CylindricalSurface FromCylindricalSurf(CylindricalSurf cylindricalSurf)
        {
            if (cylindricalSurf == null) throw new ArgumentNullException(nameof(cylindricalSurf));
            if (cylindricalSurf.Plane == null) throw new ArgumentException(nameof(cylindricalSurf));
            if (cylindricalSurf.Plane.AxisX.IsZero
                || cylindricalSurf.Plane.AxisY.IsZero
                || cylindricalSurf.Plane.AxisZ.IsZero
                || cylindricalSurf.Plane.AxisX == cylindricalSurf.Plane.AxisZ)
                throw new ArgumentException(nameof(cylindricalSurf));

            return new CylindricalSurface(
                FromPoint3D(cylindricalSurf.Plane.Origin),
                FromVector3D(cylindricalSurf.Plane.AxisZ),
                FromVector3D(cylindricalSurf.Plane.AxisX),
                cylindricalSurf.Radius);
        }

        #endregion

        #region ConicalSurface

        /// <summary>
        /// Follows the cylindrical pattern and adds HalfAngle after Radius. Both values are copied
        /// as they are, with no unit conversion here.
        /// </summary>
        public static ConicalSurf ToConicalSurf(ConicalSurface conicalSurface)
        {
            if (conicalSurface == null) throw new ArgumentNullException(nameof(conicalSurface));
            if (conicalSurface.Plane.CS.AxisX.IsZero
                || conicalSurface.Plane.CS.AxisZ.IsZero
                || conicalSurface.Plane.CS.AxisX.Equals(conicalSurface.Plane.CS.AxisZ, 0.0001))
                throw new ArgumentException(nameof(conicalSurface));

            return new ConicalSurf(
                ToPoint3D(conicalSurface.Point),
                ToVector3D(conicalSurface.Normal),
                ToVector3D(conicalSurface.Plane.CS.AxisX),
                conicalSurface.Radius,
                conicalSurface.HalfAngle);
        }

        /// <summary>
        /// Validation and axis mapping match FromCylindricalSurf. Radius and HalfAngle are passed
        /// in the same order that ToConicalSurf gives them to the ConicalSurf constructor.
        /// </summary>
        public static ConicalSurface FromConicalSurf(ConicalSurf conicalSurf)
        {
            if (conicalSurf == null) throw new ArgumentNullException(nameof(conicalSurf));
            if (conicalSurf.Plane == null) throw new ArgumentException(nameof(conicalSurf));
            if (conicalSurf.Plane.AxisX.IsZero
                || conicalSurf.Plane.AxisY.IsZero
                || conicalSurf.Plane.AxisZ.IsZero
                || conicalSurf.Plane.AxisX == conicalSurf.Plane.AxisZ)
                throw new ArgumentException(nameof(conicalSurf));

            return new ConicalSurface(
                FromPoint3D(conicalSurf.Plane.Origin),
                FromVector3D(conicalSurf.Plane.AxisZ),
                FromVector3D(conicalSurf.Plane.AxisX),
                conicalSurf.Radius,
                conicalSurf.HalfAngle);
        }

        #endregion

        #region DorledoralSurface

        /// <summary>
        /// Same shape as ToCylindricalSurf: point, Normal, Plane.CS.AxisX and one Radius, after the
        /// same zero and equal-axis checks.
        /// </summary>
        public static DorledoralSurf ToDorledoralSurf(DorledoralSurface dorledoralSurface)
        {
            if (dorledoralSurface == null) throw new ArgumentNullException(nameof(dorledoralSurface));
            if (dorledoralSurface.Plane.CS.AxisX.IsZero
                || dorledoralSurface.Plane.CS.AxisZ.IsZero
                || dorledoralSurface.Plane.CS.AxisX.Equals(dorledoralSurface.Plane.CS.AxisZ, 0.0001))
                throw new ArgumentException(nameof(dorledoralSurface));

            return new DorledoralSurf(
                ToPoint3D(dorledoralSurface.Point),
                ToVector3D(dorledoralSurface.Normal),
                ToVector3D(dorledoralSurface.Plane.CS.AxisX),
                dorledoralSurface.Radius);
        }

        public static DorledoralSurface FromDorledoralSurf(DorledoralSurf dorledoralSurf)
        {
            if (dorledoralSurf == null) throw new ArgumentNullException(nameof(dorledoralSurf));
            if (dorledoralSurf.Plane == null) throw new ArgumentException(nameof(dorledoralSurf));
            if (dorledoralSurf.Plane.AxisX.IsZero
                || dorledoralSurf.Plane.AxisY.IsZero
                || dorledoralSurf.Plane.AxisZ.IsZero
                || dorledoralSurf.Plane.AxisX == dorledoralSurf.Plane.AxisZ)
                throw new ArgumentException(nameof(dorledoralSurf));

            return new DorledoralSurface(
                FromPoint3D(dorledoralSurf.Plane.Origin),
                FromVector3D(dorledoralSurf.Plane.AxisZ),
                FromVector3D(dorledoralSurf.Plane.AxisX),
                dorledoralSurf.Radius);
        }

        #endregion

        #region TabulatedSurface

        /// <summary>
        /// Needs both Curve and Vector. The curve goes through ToICurve, which returns null for a
        /// curve kind it does not handle, so such a curve reaches TabulatedSurf as null instead of
        /// raising here.
        /// </summary>
        public static TabulatedSurf ToTabulatedSurf(TabulatedSurface tabulatedSurface)
        {
            if (tabulatedSurface == null) throw new ArgumentNullException(nameof(tabulatedSurface));
            if (tabulatedSurface.Curve == null
                || tabulatedSurface.Vector == null)
                throw new ArgumentException(nameof(tabulatedSurface));

            return new TabulatedSurf(
                ToICurve(tabulatedSurface.Curve),
                ToVector3D(tabulatedSurface.Vector));
        }

        /// <summary>
        /// Maps Eyeshot's Directrix to the Geometry3D curve and Generatrix to its vector, the
        /// inverse of the pairing in ToTabulatedSurf. Both must be non-null.
        /// </summary>
        public static TabulatedSurface FromTabulatedSurf(TabulatedSurf tabulatedSurf)
        {
            if (tabulatedSurf == null) throw new ArgumentNullException(nameof(tabulatedSurf));
            if (tabulatedSurf.Directrix == null
                || tabulatedSurf.Generatrix == null)
                throw new ArgumentException(nameof(tabulatedSurf));

            return new TabulatedSurface(
                FromICurve(tabulatedSurf.Directrix),
                FromVector3D(tabulatedSurf.Generatrix));
        }

        #endregion

        #region NurbsSurface

        /// <summary>
        /// Requires both knot lists and the control-point grid. Degrees are copied as they are, and
        /// the knot lists become new arrays through ToArray.
        /// </summary>
        public static NurbsSurf ToNurbsSurf(NurbsSurface nurbsSurface)
        {
            if (nurbsSurface == null) throw new ArgumentNullException(nameof(nurbsSurface));
            if (nurbsSurface.UKnotVectors == null
                || nurbsSurface.VKnotVectors == null
                || nurbsSurface.ControlPoints == null)
                throw new ArgumentException(nameof(nurbsSurface));

            // The new grid takes both dimensions from the source, and each cell is converted at
            // the same [i, j] position. For a 4 by 3 grid, ToPoint4D runs 12 times and the row and
            // column layout is kept. An empty grid yields an empty array without entering the loop
            // body.
            var controlPoints = new devDept.Geometry.Point4D[nurbsSurface.ControlPoints.GetLength(0), nurbsSurface.ControlPoints.GetLength(1)];
            for (int i = 0; i < nurbsSurface.ControlPoints.GetLength(0); i++)
            {
                for (int j = 0; j < nurbsSurface.ControlPoints.GetLength(1); j++)
                {
                    var controlPoint = ToPoint4D(nurbsSurface.ControlPoints[i, j]);
                    controlPoints[i, j] = controlPoint;
                }
            }

            return new NurbsSurf(
                nurbsSurface.UDegree,
                nurbsSurface.UKnotVectors.ToArray(),
                nurbsSurface.VDegree,
                nurbsSurface.VKnotVectors.ToArray(),
                controlPoints);
        }

        /// <summary>
        /// Inverse of ToNurbsSurf. Eyeshot's DegreeU/KnotVectorU and DegreeV/KnotVectorV fill the U
        /// and V slots of NurbsSurface, and the knots are copied into new lists with ToList.
        /// </summary>
        public static NurbsSurface FromNurbsSurf(NurbsSurf nurbsSurf)
        {
            if (nurbsSurf == null) throw new ArgumentNullException(nameof(nurbsSurf));
            if (nurbsSurf.KnotVectorU == null
                || nurbsSurf.KnotVectorV == null
                || nurbsSurf.ControlPoints == null)
                throw new ArgumentException(nameof(nurbsSurf));

            // Same cell-by-cell copy as ToNurbsSurf, but through FromPoint4D. Point4D is written
            // with its full namespace because both imported namespaces declare a Point4D, so the
            // short name would be ambiguous.
            var controlPoints = new ValvoNia.Cad.Geometry.Geometry3D.Point4D[nurbsSurf.ControlPoints.GetLength(0), nurbsSurf.ControlPoints.GetLength(1)];
            for (int i = 0; i < nurbsSurf.ControlPoints.GetLength(0); i++)
            {
                for (int j = 0; j < nurbsSurf.ControlPoints.GetLength(1); j++)
                {
                    var controlPoint = FromPoint4D(nurbsSurf.ControlPoints[i, j]);
                    controlPoints[i, j] = controlPoint;
                }
            }

            return new NurbsSurface(
                nurbsSurf.DegreeU,
                nurbsSurf.KnotVectorU.ToList(),
                nurbsSurf.DegreeV,
                nurbsSurf.KnotVectorV.ToList(),
                controlPoints);
        }

        #endregion

        #region ToroidalSurface

        /// <summary>
        /// Only the Plane is checked for null. Unlike the cylindrical and conical converters there
        /// is no axis check, so a zero or repeated axis is handed on to ToroidalSurf. Point, Normal
        /// and Plane.CS.AxisX give the placement, followed by MajorRadius and then MinorRadius.
        /// </summary>
        public static ToroidalSurf ToToroidalSurf(ToroidalSurface toroidalSurface)
        {
            if (toroidalSurface == null) throw new ArgumentNullException(nameof(toroidalSurface));
            if (toroidalSurface.Plane == null) throw new ArgumentException(nameof(toroidalSurface));

            var point = ToPoint3D(toroidalSurface.Point);
            var normal = ToVector3D(toroidalSurface.Normal);
            var axisX = ToVector3D(toroidalSurface.Plane.CS.AxisX);

            return new ToroidalSurf(
                point,
                normal,
                axisX,
                toroidalSurface.MajorRadius,
                toroidalSurface.MinorRadius);
        }

        /// <summary>
        /// The whole Eyeshot plane goes through FromPlane and becomes the placement of the
        /// ToroidalSurface, instead of its origin and axes being read one by one. The two radii
        /// keep their major-then-minor order.
        /// </summary>
        public static ToroidalSurface FromToroidalSurf(ToroidalSurf toroidalSurf)
        {
            if (toroidalSurf == null) throw new ArgumentNullException(nameof(toroidalSurf));

            if (toroidalSurf.Plane == null) throw new ArgumentException(nameof(toroidalSurf));

            return new ToroidalSurface(
                FromPlane(toroidalSurf.Plane),
                toroidalSurf.MajorRadius,
                toroidalSurf.MinorRadius);
        }

        #endregion

        #region RevolvedSurface

        /// <summary>
        /// The point comes from Plane.Point, not from a Point of the surface. Generatrix is not
        /// checked here, but ToICurve throws ArgumentNullException on null, so a missing generatrix
        /// still fails inside this call.
        /// </summary>
        public static RevolvedSurf ToRevolvedSurf(ValvoNia.Cad.Geometry.Geometry3D.RevolvedSurface revolvedSurface)
        {
            if (revolvedSurface == null) throw new ArgumentNullException(nameof(revolvedSurface));
            if (revolvedSurface.Plane == null) throw new ArgumentException(nameof(revolvedSurface));

            var point = ToPoint3D(revolvedSurface.Plane.Point);
            var normal = ToVector3D(revolvedSurface.Normal);
            var axisX = ToVector3D(revolvedSurface.Plane.CS.AxisX);
            var generatrix = ToICurve(revolvedSurface.Generatrix);

            return new RevolvedSurf(
                point,
                normal,
                axisX,
                generatrix);
        }

        /// <summary>
        /// Converts the plane with FromPlane and the profile with FromICurve. It then passes the
        /// curve first and the plane second, the reverse of the order in which they are read.
        /// </summary>
        public static ValvoNia.Cad.Geometry.Geometry3D.RevolvedSurface FromRevolvedSurf(RevolvedSurf revolvedSurf)
        {
            if (revolvedSurf == null) throw new ArgumentNullException(nameof(revolvedSurf));
            if (revolvedSurf.Plane == null) throw new ArgumentException(nameof(revolvedSurf));

            var plane = FromPlane(revolvedSurf.Plane);
            var generatrix = FromICurve(revolvedSurf.Generatrix);

            return new RevolvedSurface(
                generatrix,
                plane);
        }

        #endregion

        #endregion

        #region Curve

        /// <summary>
        /// Extension method that picks a converter with is tests. These also match subclasses, so
        /// order matters: an object passing several tests uses the first one, so an Arc3D that was
        /// also a Circle3D would go to ToArc. A curve matching none of the seven kinds leaves curve
        /// null, and null is returned without an exception; only a null argument throws.
        /// </summary>
        public static ICurve ToICurve(this ICurve3D iCurve3D)
        {
            if (iCurve3D == null) throw new ArgumentNullException(nameof(iCurve3D));
            ICurve curve = null;
            if (iCurve3D is Segment3D)
                curve = ToLine((Segment3D)iCurve3D);
            else if (iCurve3D is Arc3D)
                curve = ToArc((Arc3D)iCurve3D);
            else if (iCurve3D is Circle3D)
                curve = ToCircle((Circle3D)iCurve3D);
            else if (iCurve3D is EllipticalArc3D)
                curve = ToEllipticalArc((EllipticalArc3D)iCurve3D);
            else if (iCurve3D is Ellipse3D)
                curve = ToEllipse((Ellipse3D)iCurve3D);
            else if (iCurve3D is Spline3D)
                curve = ToCurve((Spline3D)iCurve3D);
            else if (iCurve3D is Path3D)
                curve = ToCompositeCurve((Path3D)iCurve3D);

            return curve;
        }
        #endregion
    }
}
