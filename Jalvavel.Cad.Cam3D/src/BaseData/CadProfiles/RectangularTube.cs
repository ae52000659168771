/*
 * Produces the outline of a rectangular hollow section with rounded corners as two loops, outer
 * then inner, each made of four straight sides and four clockwise corner arcs in the ZY plane,
 * centred on the origin. The corner radius is stored under EDCommon.RADIUS. When the real profile
 * is not requested or the radius is not positive, the BaseTube outline is used instead. Validity
 * adds to the base checks that the radius stays below both half the width and half the height.
 */
using System.Text.Json.Serialization;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<RectangularTube>))]
public sealed class RectangularTube : BaseTube
{
    /*
     * H - H
     * H - B
     * P - t
     * P - r
     */
    public override ProfileCategory? Category => ProfileCategory.RectangularTube;

    public double Radius
    {
        get => this.TryGetDim(EDCommon.RADIUS, 0);
        set
        {
            // Like the other dimension setters, this writes only on change and adds the key on the
            // first write.
            if (Radius != value)
            {
                if (!this.dimensions.ContainsKey(EDCommon.RADIUS))
                    this.dimensions.Add(EDCommon.RADIUS, value);
                else
                    this.dimensions[EDCommon.RADIUS] = value;
            }
        }
    }

    public RectangularTube() : this(string.Empty)
    { }

    public RectangularTube(string name) : base(name)
    {
        this.Radius = 0;
    }

    public RectangularTube(RectangularTube clone) : base(clone)
    { }

    public override object Clone() => new RectangularTube(this);

    public override bool HasValidDimensions()
    {
        bool dimValid = base.HasValidDimensions();
        // The inequalities are strict: with Width 50 a radius of 25 is rejected, so the outer
        // straight sides keep a positive length of Width - 2 * Radius.
        return dimValid && Radius < this.Width / 2.0 && Radius < this.Height / 2.0;
    }

    public override List<Path> GetContours(bool useRealProfile, double precision = 0.000001)
    {
        if (!useRealProfile || Radius <= 0) return base.GetContours(useRealProfile, precision);

        if (!this.HasValidDimensions())
            throw new InvalidProfileDimensionException();

        List<Path> paths = new List<Path>();
        double yd = MathHelper.Round(Height / 2.0, precision);
        double zd = MathHelper.Round(Width / 2.0, precision);
        double ts = MathHelper.Round(Thickness, precision);
        double el = MathHelper.Round(Radius, precision);

        // The traversal goes up the -z side, across the +y side, down the +z side and back along
        // -y. Each arc is centred el in from its corner, for example at (yd - el, -zd + el).
        Path p1 = new Path(new List<ITrimmedCurve>
        {
            new Segment(0, -yd + el, -zd, 0, yd - el, -zd),
            new Arc(PlanarSurface.ZY, new Point3D(0, yd - el, -zd + el), new Point3D(0, yd - el, -zd), new Point3D(0, yd, -zd + el), CurveOrientationType.Clockwise),
            new Segment(0, yd, -zd + el, 0, yd, zd - el),
            new Arc(PlanarSurface.ZY, new Point3D(0, yd - el, zd - el), new Point3D(0, yd, zd - el), new Point3D(0, yd - el, zd), CurveOrientationType.Clockwise),
            new Segment(0, yd - el, zd, 0, -yd + el, zd),
            new Arc(PlanarSurface.ZY, new Point3D(0, -yd + el, zd - el), new Point3D(0, -yd + el, zd), new Point3D(0, -yd, zd - el), CurveOrientationType.Clockwise),
            new Segment(0, -yd, zd - el, 0, -yd, -zd + el),
            new Arc(PlanarSurface.ZY, new Point3D(0, -yd + el, -zd + el), new Point3D(0, -yd, -zd + el), new Point3D(0, -yd + el, -zd), CurveOrientationType.Clockwise)
        });
        p1.RemoveNullElements(precision);
        paths.Add(new Path(p1));

        List<ITrimmedCurve> itcs = new List<ITrimmedCurve>();
        // When the outer radius exceeds the wall, the inner arcs share the outer centres with
        // radius el - ts, which keeps the wall uniform. Height 100, Width 50, t 4 and r 8 give
        // inner arcs of radius 4, the first centred at (42, -17).
        if (el > ts)
        {
            itcs.Add(new Segment(0, -yd + el, -zd + ts, 0, yd - el, -zd + ts));
            itcs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, yd - el, -zd + el), new Point3D(0, yd - el, -zd + ts), new Point3D(0, yd - ts, -zd + el), CurveOrientationType.Clockwise));
            itcs.Add(new Segment(0, yd - ts, -zd + el, 0, yd - ts, zd - el));
            itcs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, yd - el, zd - el), new Point3D(0, yd - ts, zd - el), new Point3D(0, yd - el, zd - ts), CurveOrientationType.Clockwise));
            itcs.Add(new Segment(0, yd - el, zd - ts, 0, -yd + el, zd - ts));
            itcs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -yd + el, zd - el), new Point3D(0, -yd + el, zd - ts), new Point3D(0, -yd + ts, zd - el), CurveOrientationType.Clockwise));
            itcs.Add(new Segment(0, -yd + ts, zd - el, 0, -yd + ts, -zd + el));
            itcs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -yd + el, -zd + el), new Point3D(0, -yd + ts, -zd + el), new Point3D(0, -yd + el, -zd + ts), CurveOrientationType.Clockwise));
        }
        else
        {
            // Otherwise the inner loop is the outer shape inset by ts, keeping radius el with the
            // centres moved ts further in. With r 3 and t 4 on the same section, the first inner
            // arc is centred at (43, -18).
            itcs.Add(new Segment(0, -yd + ts + el, -zd + ts, 0, yd - ts - el, -zd + ts));
            itcs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, yd - ts - el, -zd + ts + el), new Point3D(0, yd - ts - el, -zd + ts), new Point3D(0, yd - ts, -zd + el + ts), CurveOrientationType.Clockwise));
            itcs.Add(new Segment(0, yd - ts, -zd + el + ts, 0, yd - ts, zd - el - ts));
            itcs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, yd - el - ts, zd - el - ts), new Point3D(0, yd - ts, zd - el - ts), new Point3D(0, yd - el - ts, zd - ts), CurveOrientationType.Clockwise));
            itcs.Add(new Segment(0, yd - el - ts, zd - ts, 0, -yd + el + ts, zd - ts));
            itcs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -yd + ts + el, zd - el - ts), new Point3D(0, -yd + ts + el, zd - ts), new Point3D(0, -yd + ts, zd - el - ts), CurveOrientationType.Clockwise));
            itcs.Add(new Segment(0, -yd + ts, zd - el - ts, 0, -yd + ts, -zd + ts + el));
            itcs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -yd + el + ts, -zd + el + ts), new Point3D(0, -yd + ts, -zd + el + ts), new Point3D(0, -yd + el + ts, -zd + ts), CurveOrientationType.Clockwise));
        }

        Path p2 = new Path(itcs);
        // Inset sides can shrink to zero length, for example when ts + el equals half the width.
        // The cleanup runs with the same precision used for rounding.
        p2.RemoveNullElements(precision);
        paths.Add(new Path(p2));

        return paths;
    }
}
