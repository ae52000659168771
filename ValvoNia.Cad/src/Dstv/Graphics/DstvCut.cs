/*
 * Builds the solid that a DSTV end cut removes from a profile: a sloped web cut, a sloped flange
 * cut, or both at once, at the front or the back end. GetGeometry3D turns the two angles and the
 * three profile dimensions into a planar triangle or quadrilateral lying on one outer face of the
 * part's box. It then sets an extrusion vector from the reversed contour normal, scaled to the
 * profile size. GetSolid wraps that prism as red break tooling. Callers must set ProfileHeight,
 * ProfileWidth and PartLength after construction, because both constructors leave them at zero and
 * GetGeometry3D then returns null.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.Drawing;
using System.Xml.Serialization;
using Jalvavel.Graphics.Solids;

namespace ValvoNia.Cad.Dstv.Graphics
{
    /// <summary>
    /// The segment coordinates below use x along the part (0 at the front, PartLength at the back),
    /// y across ProfileHeight and z across ProfileWidth.
    /// </summary>
    internal class DstvCut
    {
        private PartBreakSide side;
        private PartBreakType type;
        /// <summary>
        /// Angles are in degrees; their sign chooses which corner the slope starts from, while only
        /// their magnitude sets the length of the offset.
        /// </summary>
        private double webAngle;
        private double flangeAngle;
        /// <summary>
        /// Profile sizes share the units of the segment coordinates, and each must be positive for
        /// any geometry to be built.
        /// </summary>
        private double profileHeight;
        private double profileWidth;
        private double partLength;

        public PartBreakType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }
        public PartBreakSide Side
        {
            get { return this.side; }
            set { this.side = value; }
        }
        public double WebAngle
        {
            get { return this.webAngle; }
            set { this.webAngle = value; }
        }
        public double FlangeAngle
        {
            get { return this.flangeAngle; }
            set { this.flangeAngle = value; }
        }
        public double ProfileHeight
        {
            get { return this.profileHeight; }
            set { this.profileHeight = value; }
        }
        public double ProfileWidth
        {
            get { return this.profileWidth; }
            set { this.profileWidth = value; }
        }
        public double PartLength
        {
            get { return this.partLength; }
            set { this.partLength = value; }
        }

        /// <summary>
        /// Starts with Unknown type and side and all sizes at zero, a state GetGeometry3D rejects
        /// until every value is filled in.
        /// </summary>
        internal DstvCut()
        {
            this.type = PartBreakType.Unknown;
            this.side = PartBreakSide.Unknown;
            this.webAngle = 0.0;
            this.flangeAngle = 0.0;
            this.profileHeight = 0.0;
            this.profileWidth = 0.0;
            this.partLength = 0.0;
        }

        /// <summary>
        /// Only type, side and angles are set here; the three sizes stay at zero from the chained
        /// default constructor.
        /// </summary>
        internal DstvCut(PartBreakType type, PartBreakSide side, double webAngle, double flangeAngle)
          : this()
        {
            this.type = type;
            this.side = side;
            this.webAngle = webAngle;
            this.flangeAngle = flangeAngle;
        }

        public PartSolid3D GetGeometry3D()
        {
            // Every condition must hold, or the method returns null: a known type and side, at
            // least one non-zero angle, and a positive height, width and length.
            if (this.type != PartBreakType.Unknown && this.side != PartBreakSide.Unknown && (this.webAngle != 0.0 || this.flangeAngle != 0.0) && this.profileHeight > 0.0 && this.profileWidth > 0.0 && this.partLength > 0.0)
            {
                PartSolid3D part = new PartSolid3D(GeometryType.Break);
                Path3D contour = new Path3D();
                Vector3D extrusion = new Vector3D();
                // num1 is how far the web slope runs along the part: height 200 at a web angle of
                // 45 gives |200 * tan 45°| = 200. num2 does the same for the flange, so width 100
                // at 30 gives about 57.7. Abs keeps both offsets positive, so the branches below
                // handle the sign.
                double num1 = Math.Abs(this.profileHeight * Math.Tan(Utility.DegreesToRadians(this.webAngle)));
                double num2 = Math.Abs(this.profileWidth * Math.Tan(Utility.DegreesToRadians(this.flangeAngle)));
                // length1 is the width (z), length2 the height (y) and length3 the part length
                // (x), matching where each appears in the segment endpoints.
                double length1 = this.profileWidth;
                double length2 = this.profileHeight;
                double length3 = this.partLength;
                // A side or type outside the cases below adds no curve, so the Count test after
                // the switch leads to null.
                switch (this.side)
                {
                    case PartBreakSide.Front:
                        switch (this.type)
                        {
                            case PartBreakType.Web:
                                // Front web cut: a triangle in the plane z = width, closed end to
                                // start, with its right angle at the origin. A positive angle puts
                                // the num1 offset at y = 0, otherwise at y = height.
                                if (this.webAngle > 0.0)
                                {
                                    contour.Curves.Add((ICurve3D)new Segment3D(0.0, 0.0, length1, num1, 0.0, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(num1, 0.0, length1, 0.0, length2, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(0.0, length2, length1, 0.0, 0.0, length1));
                                    break;
                                }
                                contour.Curves.Add((ICurve3D)new Segment3D(0.0, length2, length1, 0.0, 0.0, length1));
                                contour.Curves.Add((ICurve3D)new Segment3D(0.0, 0.0, length1, num1, length2, length1));
                                contour.Curves.Add((ICurve3D)new Segment3D(num1, length2, length1, 0.0, length2, length1));
                                break;
                            case PartBreakType.Flange:
                                // Front flange cut: a triangle in the plane y = height spanning
                                // the width in z. A positive angle puts the num2 offset at z = 0,
                                // otherwise at z = width.
                                if (this.flangeAngle > 0.0)
                                {
                                    contour.Curves.Add((ICurve3D)new Segment3D(0.0, length2, 0.0, 0.0, length2, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(0.0, length2, length1, num2, length2, 0.0));
                                    contour.Curves.Add((ICurve3D)new Segment3D(num2, length2, 0.0, 0.0, length2, 0.0));
                                    break;
                                }
                                contour.Curves.Add((ICurve3D)new Segment3D(0.0, length2, length1, num2, length2, length1));
                                contour.Curves.Add((ICurve3D)new Segment3D(num2, length2, length1, 0.0, length2, 0.0));
                                contour.Curves.Add((ICurve3D)new Segment3D(0.0, length2, 0.0, 0.0, length2, length1));
                                break;
                            // For Both, web and flange offsets add up, so the quadrilateral
                            // reaches num1 + num2 along the part. Only the sign pair decides the
                            // branch; a zero angle beside a positive one takes the positive pair,
                            // otherwise it falls through to the last case.
                            case PartBreakType.Both:
                                // Plane y = 0; the cut reaches num1 at z = 0 and num1 + num2 at z
                                // = width. For height 200, width 100, web 45 and flange -30, that
                                // is 200 and about 257.7.
                                if (this.webAngle > 0.0 && this.flangeAngle < 0.0)
                                {
                                    contour.Curves.Add((ICurve3D)new Segment3D(0.0, 0.0, length1, 0.0, 0.0, 0.0));
                                    contour.Curves.Add((ICurve3D)new Segment3D(0.0, 0.0, 0.0, num1, 0.0, 0.0));
                                    contour.Curves.Add((ICurve3D)new Segment3D(num1, 0.0, 0.0, num1 + num2, 0.0, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(num1 + num2, 0.0, length1, 0.0, 0.0, length1));
                                    break;
                                }
                                // Plane y = height; the cut reaches num1 at z = width and num1 +
                                // num2 at z = 0.
                                if (this.webAngle < 0.0 && this.flangeAngle > 0.0)
                                {
                                    contour.Curves.Add((ICurve3D)new Segment3D(0.0, length2, 0.0, 0.0, length2, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(0.0, length2, length1, num1, length2, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(num1, length2, length1, num1 + num2, length2, 0.0));
                                    contour.Curves.Add((ICurve3D)new Segment3D(num1 + num2, length2, 0.0, 0.0, length2, 0.0));
                                    break;
                                }
                                // Plane y = 0; the cut reaches num1 + num2 at z = 0 and num1 at z
                                // = width.
                                if (this.webAngle >= 0.0 && this.flangeAngle >= 0.0)
                                {
                                    contour.Curves.Add((ICurve3D)new Segment3D(0.0, 0.0, length1, 0.0, 0.0, 0.0));
                                    contour.Curves.Add((ICurve3D)new Segment3D(0.0, 0.0, 0.0, num1 + num2, 0.0, 0.0));
                                    contour.Curves.Add((ICurve3D)new Segment3D(num1 + num2, 0.0, 0.0, num1, 0.0, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(num1, 0.0, length1, 0.0, 0.0, length1));
                                    break;
                                }
                                // Remaining sign pairs use the plane y = height; the cut reaches
                                // num1 at z = 0 and num1 + num2 at z = width.
                                contour.Curves.Add((ICurve3D)new Segment3D(0.0, length2, 0.0, 0.0, length2, length1));
                                contour.Curves.Add((ICurve3D)new Segment3D(0.0, length2, length1, num1 + num2, length2, length1));
                                contour.Curves.Add((ICurve3D)new Segment3D(num1 + num2, length2, length1, num1, length2, 0.0));
                                contour.Curves.Add((ICurve3D)new Segment3D(num1, length2, 0.0, 0.0, length2, 0.0));
                                break;
                        }
                        break;
                    // Back cuts mirror the front ones, measuring offsets back from x = length3 and
                    // placing the offsets at the opposite corners.
                    case PartBreakSide.Back:
                        switch (this.type)
                        {
                            case PartBreakType.Web:
                                // Back web triangle in z = width: a positive angle puts the num1
                                // offset at y = height, otherwise at y = 0.
                                if (this.WebAngle > 0.0)
                                {
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3, length2, length1, length3 - num1, length2, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3 - num1, length2, length1, length3, 0.0, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3, 0.0, length1, length3, length2, length1));
                                    break;
                                }
                                contour.Curves.Add((ICurve3D)new Segment3D(length3, 0.0, length1, length3, length2, length1));
                                contour.Curves.Add((ICurve3D)new Segment3D(length3, length2, length1, length3 - num1, 0.0, length1));
                                contour.Curves.Add((ICurve3D)new Segment3D(length3 - num1, 0.0, length1, length3, 0.0, length1));
                                break;
                            case PartBreakType.Flange:
                                // Back flange triangle in y = height: a positive angle puts the
                                // num2 offset at z = width, otherwise at z = 0.
                                if (this.flangeAngle > 0.0)
                                {
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3, length2, length1, length3, length2, 0.0));
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3, length2, 0.0, length3 - num2, length2, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3 - num2, length2, length1, length3, length2, length1));
                                    break;
                                }
                                contour.Curves.Add((ICurve3D)new Segment3D(length3, length2, 0.0, length3 - num2, length2, 0.0));
                                contour.Curves.Add((ICurve3D)new Segment3D(length3 - num2, length2, 0.0, length3, length2, length1));
                                contour.Curves.Add((ICurve3D)new Segment3D(length3, length2, length1, length3, length2, 0.0));
                                break;
                            case PartBreakType.Both:
                                // Plane y = height; the cut reaches num1 + num2 at z = 0 and num1
                                // at z = width.
                                if (this.webAngle > 0.0 && this.flangeAngle < 0.0)
                                {
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3, length2, length1, length3, length2, 0.0));
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3, length2, 0.0, length3 - num1 - num2, length2, 0.0));
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3 - num1 - num2, length2, 0.0, length3 - num1, length2, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3 - num1, length2, length1, length3, length2, length1));
                                    break;
                                }
                                // Plane y = 0; the cut reaches num1 at z = 0 and num1 + num2 at z
                                // = width.
                                if (this.webAngle < 0.0 && this.flangeAngle > 0.0)
                                {
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3, 0.0, 0.0, length3, 0.0, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3, 0.0, length1, length3 - num1 - num2, 0.0, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3 - num1 - num2, 0.0, length1, length3 - num1, 0.0, 0.0));
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3 - num1, 0.0, 0.0, length3, 0.0, 0.0));
                                    break;
                                }
                                // Plane y = height; the cut reaches num1 at z = 0 and num1 + num2
                                // at z = width.
                                if (this.webAngle >= 0.0 && this.flangeAngle >= 0.0)
                                {
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3, length2, length1, length3, length2, 0.0));
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3, length2, 0.0, length3 - num1, length2, 0.0));
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3 - num1, length2, 0.0, length3 - num1 - num2, length2, length1));
                                    contour.Curves.Add((ICurve3D)new Segment3D(length3 - num1 - num2, length2, length1, length3, length2, length1));
                                    break;
                                }
                                // Remaining sign pairs use the plane y = 0; the cut reaches num1
                                // at z = width and num1 + num2 at z = 0.
                                contour.Curves.Add((ICurve3D)new Segment3D(length3, 0.0, 0.0, length3, 0.0, length1));
                                contour.Curves.Add((ICurve3D)new Segment3D(length3, 0.0, length1, length3 - num1, 0.0, length1));
                                contour.Curves.Add((ICurve3D)new Segment3D(length3 - num1, 0.0, length1, length3 - num1 - num2, 0.0, 0.0));
                                contour.Curves.Add((ICurve3D)new Segment3D(length3 - num1 - num2, 0.0, 0.0, length3, 0.0, 0.0));
                                break;
                        }
                        break;
                }
                // The solid is built only for a non-empty contour that passes IsValid at a 1e-6
                // tolerance; otherwise control falls through to the final null.
                if (contour != (Path3D)null && contour.Curves.Count > 0 && contour.IsValid(1E-06))
                {
                    // The reversed contour normal gives the direction; the switch below then
                    // scales its length so the prism spans the profile.
                    extrusion = contour.GetNormal() * -1.0;
                    double num3 = 0.0;
                    switch (this.type)
                    {
                        // Web triangles sit on z = width and are pushed through the full width;
                        // flange triangles sit on y = height and are pushed through the full
                        // height.
                        case PartBreakType.Web:
                            num3 = length1;
                            extrusion.Length *= num3;
                            break;
                        case PartBreakType.Flange:
                            num3 = length2;
                            extrusion.Length *= num3;
                            break;
                        // A combined cut tilts the direction by the web angle so the prism follows
                        // the slope. X gains -sin on the front and +sin on the back, Y is scaled
                        // by cos, and the length is multiplied by height / cos. At 45 degrees and
                        // height 200 the factor is about 282.8.
                        case PartBreakType.Both:
                            num3 = length2 / Math.Cos(Utility.DegreesToRadians(this.webAngle));
                            if (this.side == PartBreakSide.Front)
                                extrusion.X -= Math.Sin(Utility.DegreesToRadians(Math.Abs(this.webAngle)));
                            else
                                extrusion.X += Math.Sin(Utility.DegreesToRadians(Math.Abs(this.webAngle)));
                            extrusion.Y *= Math.Cos(Utility.DegreesToRadians(Math.Abs(this.webAngle)));
                            extrusion.Length *= num3;
                            break;
                    }
                    // Contour and vector are rounded to 0.01 before they are stored, so the face
                    // and the extrusion path use the rounded coordinates.
                    contour.Round(0.01);
                    extrusion.Round(0.01, true);
                    part.Solid.Face = new Face3D(contour);
                    // The extrusion is stored as a one-segment path built from the vector.
                    part.Solid.Extrusion = new Path3D((ICurve3D)(Segment3D)extrusion, true);
                    return part;
                }
            }
            // Reached whenever a guard or the contour check fails, so callers must handle null.
            return (PartSolid3D)null;
        }

        /// <summary>
        /// Wraps the break prism in an ExtrudedSolid tagged as red break tooling with no precision
        /// type, and returns null whenever GetGeometry3D does.
        /// </summary>
        public SolidData GetSolid()
        {
            PartSolid3D geometry3D = this.GetGeometry3D();
            if (geometry3D != null)
                return new SolidData()
                {
                    Solid = new ExtrudedSolid(geometry3D.Solid),
                    ElementData = {
          Type = Jalvavel.Graphics.ElementType.Tooling,
          Subtype = Jalvavel.Graphics.ElementSubtype.BreakTooling,
          Precision = Jalvavel.Graphics.PrecisionType.None,
          Color = Color.Red
        }
                };
            return (SolidData)null;
        }
    }
}
