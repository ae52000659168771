/*
 * Describes a C-section with optional return lips and an optional recessed flat band in the web,
 * answering wall-thickness queries and tracing its cross-section. The thickness getters reduce to
 * the wall a, or a + r when the root radius is counted, and GetThickness picks between them by
 * plane and position. GetContour builds one closed outline in the YZ plane from the same
 * dimensions, with the outer web face at Z = +B/2 and the flange tips at Z = -B/2. IsEqual and
 * Clone cover the four extra dimensions on top of the base profile.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public partial class C4_Profile : C_Profile
    {
        public override bool HasRealProfile()
        {
            return true;
        }
        public override double GetWebThickness(bool includeRadius)
        {
            if (includeRadius)
            {
                return (a + r);
            }
            return a;
        }
        /// <summary>
        /// Both flange getters return a whatever the flag is, so the root radius only enters flange
        /// values through GetMaxFlangeThickness.
        /// </summary>
        public override double GetFlangeThickness(bool removeRadius)
        {
            return a;
        }
        public override double GetMinFlangeThickness(bool removeRadius)
        {
            return a;
        }
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            if(includeRadius)
            {
                return (a + r);
            }
            return a;
        }
        public override double GetWebRadius()
        {
            return r;
        }
        /// <summary>
        /// Devuelve el grosor disponible hasta la primera intersección entre solrozo y alas / Returns the available thickness until the first intersection between web and wings
        /// </summary>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
        {
            // Planes other than the two webs and two flanges fall through and yield 0.
            double result = 0;

            if (plane == PartPlane.FrontWeb || plane == PartPlane.BackWeb)
            {
                // Near a flange the root radius adds to the wall. Example: h=200, a=5, r=5,
                // radius=2 gives a threshold of 100-10-2=88, so Y=90 returns 10.
                if (useRealProfile && Math.Abs(point.Y) > h / 2 - GetMaxFlangeThickness(true) - radius)
                {
                    result = GetWebThickness(true);
                }
                else if (Math.Abs(point.Y) < h / 2 - b1)
                {
                    result = a + h1;
                }
                else
                {
                    result = GetWebThickness(false);
                }
            }
            else if (plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
            {
                // Z is compared as given, without an absolute value, against b/2 - (a + r), which
                // is the +Z side where the contour places the web.
                if (useRealProfile && point.Z + radius > b / 2 - GetWebThickness(true))
                {
                    result = GetMaxFlangeThickness(true);
                }
                else
                {
                    result = GetFlangeThickness(false);
                }
            }

            return result;
        }
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            // Any other profile type, a failed base comparison, or any of r, c, b1, h1 differing
            // by precision or more returns false.
            if (otherProfile is C4_Profile other)
            {
                
                if (base.IsEqual(other, precision)) {

                    if (Math.Abs(r - other.R) < precision)
                    {
                        if (Math.Abs(c - other.C) < precision)
                            if (Math.Abs(b1 - other.B1) < precision)
                                return Math.Abs(h1 - other.H1) < precision;
                    }
                }
            }
            return false;
        }
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-06)
        {
            Face3D contour = new Face3D(); //el outline es exterior
            // Curves are appended so each one starts where the previous one ends. This traces one
            // closed loop from the lower flange tip along the inner faces and then back along the
            // outer faces, and changing the order breaks that chain.
            List<ICurve3D> curves = new List<ICurve3D>();

            // The half extents center the section on the origin. With useRealProfile false, wR
            // stays 0, so every arc is skipped and every corner comes out sharp.
            double fH = ValvoNia.Base.Tools.Math.Round(H / 2, 1e-06);
            double fB = ValvoNia.Base.Tools.Math.Round(B / 2, 1e-06);
            double wT = ValvoNia.Base.Tools.Math.Round(A, 1e-06);
            double wR = 0;
            if (useRealProfile) wR = ValvoNia.Base.Tools.Math.Round(R, 1e-06);
            double fC = ValvoNia.Base.Tools.Math.Round(C, 1e-06);

            bool existsFlatJoint = false;
            double widthJoint = 0;

            //width plane joint is always "h1" and height plane joint is always "b1" although the place 
            //where the plane joint is depends on these values
            if (h1 > 0)
            {
                // widthJoint, about 0.383 times the wall, shifts the inner recess corners along Y
                // relative to the outer ones.
                widthJoint = Math.Sin(Math.PI / 8) * wT;
                // A recess needs h1 > 0 and a b1 large enough to clear the wall plus that shift;
                // otherwise the web is drawn straight. Example: wT=5 and h1=10 give
                // widthJoint≈1.91, so b1=30 qualifies.
                if (b1 >= wT + widthJoint)//este caso también implica que el joint es plano paralelo a al solrozo
                {
                    existsFlatJoint = true;
                }
            }
            //if not centered because it is not default in these profiles
            if (fC > wT)
            {
                curves.Add(new Segment3D(0, -fH + wR, -fB, 0, -fH +fC, -fB));
                curves.Add(new Segment3D(0, -fH +fC, -fB, 0, -fH +fC, -fB + wT));
                curves.Add(new Segment3D(0, -fH +fC, -fB + wT, 0, -fH + wT + wR, -fB + wT));
                if (wR > 0)
                {
                    curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -fH + wT + wR, -fB + wT + wR), wR, Math.PI, Math.PI * 1.5));
                }
                curves.Add(new Segment3D(0, -fH + wT, -fB + wT + wR, 0, -fH + wT, +fB - wT - wR));
            }
            else //normal
            {
                curves.Add(new Segment3D(0, -fH + wR, -fB, 0, -fH + wT, -fB));
                curves.Add(new Segment3D(0, -fH + wT, -fB, 0, -fH + wT, +fB - wT - wR));
            }

            if (wR > 0)
            {
                curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -fH + wT + wR, fB - wT - wR), wR, Math.PI * 1.5, Math.PI * 2));
            }

            if (existsFlatJoint)
            {
                // The inner web face with the recess steps by h1 at 45 degrees, since Y and Z both
                // change by h1. It starts b1 - widthJoint from the outer lower flange face.
                curves.Add(new Segment3D(0, -fH + wT + wR, fB - wT, 0, -fH + b1 - widthJoint, fB - wT));
                curves.Add(new Segment3D(0, -fH + b1 - widthJoint, fB - wT, 0, -fH + b1 + h1 - widthJoint, fB - h1 - wT));
                curves.Add(new Segment3D(0, -fH + b1 + h1 - widthJoint, fB - h1 - wT, 0, +fH - b1 - h1 + widthJoint, fB - h1 - wT));
                curves.Add(new Segment3D(0, +fH - b1 - h1 + widthJoint, fB - h1 - wT, 0, +fH - b1 + widthJoint, fB - wT));
                curves.Add(new Segment3D(0, +fH - b1 + widthJoint, fB - wT, 0, +fH - wT - wR, fB - wT));
            }
            else
            {
                curves.Add(new Segment3D(0, -fH + wT + wR, fB - wT, 0, +fH - wT - wR, fB - wT));
            }

            if (wR > 0)
            {
                curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, +fH - wT - wR, fB - wT - wR), wR, 0, Math.PI * 0.5));
            }
            //if not centeredxq no siempre es centrado
            if (fC > wT)
            {
                curves.Add(new Segment3D(0, +fH - wT, fB - wT - wR, 0, +fH - wT, -fB + wT + wR));
                if (wR > 0)
                {
                    curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, +fH - wT - wR, -fB + wT + wR), wR, Math.PI * 0.5, Math.PI));
                }
                curves.Add(new Segment3D(0, +fH - wT - wR, -fB + wT, 0, +fH - fC, -fB + wT));
                curves.Add(new Segment3D(0, +fH - fC, -fB + wT, 0, +fH - fC, -fB));
                curves.Add(new Segment3D(0, +fH - fC, -fB, 0, +fH - wR, -fB));
            }
            else //normal
            {
                curves.Add(new Segment3D(0, +fH - wT, fB - wT - wR, 0, +fH - wT, -fB));
                curves.Add(new Segment3D(0, +fH - wT, -fB, 0, +fH - wR, -fB));
            }
            if (wR > 0)
            {
                curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, +fH - wR, -fB + wR), wR, Math.PI * 0.5, Math.PI));
            }
            curves.Add(new Segment3D(0, +fH, -fB + wR, 0, +fH, fB - wR));
            if (wR > 0)
            {
                curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, +fH - wR, fB - wR), wR, 0, Math.PI * 0.5));
            }

            if (existsFlatJoint)
            {
                // The outer web face carries the matching recess, h1 deep, with transitions
                // starting at Y = ±(fH - b1). With fH=100 and b1=30, the step begins at 70.
                curves.Add(new Segment3D(0, +fH - wR, fB, 0, +fH - b1, fB));
                curves.Add(new Segment3D(0, +fH - b1, fB, 0, +fH - b1 - h1, fB - h1));
                curves.Add(new Segment3D(0, +fH - b1 - h1, fB - h1, 0, -fH + b1 + h1, fB - h1));
                curves.Add(new Segment3D(0, -fH + b1 + h1, fB - h1, 0, -fH + b1, fB));
                curves.Add(new Segment3D(0, -fH + b1, fB, 0, -fH + wR, fB));
            }
            else
            {
                curves.Add(new Segment3D(0, +fH - wR, fB, 0, -fH + wR, fB));
            }
            if (wR > 0)
            {
                curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -fH + wR, fB - wR), wR, Math.PI * 1.5, Math.PI * 2));
            }
            curves.Add(new Segment3D(0, -fH, fB - wR, 0, -fH, -fB + wR));
            if (wR > 0)
            {
                curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -fH + wR, -fB + wR), wR, Math.PI, Math.PI * 1.5));
            }
            // The finished outline is rounded again to the caller's precision, on top of the 1e-06
            // rounding already applied to the inputs.
            contour.Outline = new Path3D(curves);
            contour.Outline.Round(precision);
            return contour;
        }
        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.C;
        }

        public override object Clone()
        {
            // Copies through the copy constructor, which takes the base data plus r, c, b1 and h1.
            return new C4_Profile(this);
        }
    }
}
