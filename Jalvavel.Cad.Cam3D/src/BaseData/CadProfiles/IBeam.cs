/*
 * Builds the cross-section outline of an I-shaped profile whose web meets both flanges through
 * fillets of radius WebRadius, stored in the dimensions dictionary under EDCommon.R. GetContours
 * hands off to the BaseI outline when the real profile is not wanted or the radius is below
 * precision. Otherwise it validates the dimensions and traces one closed loop of segments and
 * trigonometric arcs in the ZY plane at x = 0, centred on the origin.
 */
using Jalvavel.Cad.Cam3D.BaseData;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<IBeam>))]
public sealed class IBeam : BaseI
{
    public override ProfileCategory? Category => ProfileCategory.IBeam;

    public double WebRadius
    {
        get => this.TryGetDim(EDCommon.R, 0);
        // Writes only on change and adds the R key on the first write. If the getter falls back to
        // 0 for a missing key, the constructor's assignment of 0 leaves the dictionary untouched.
        set
        {
            if (WebRadius != value)
            {
                if (!this.dimensions.ContainsKey(EDCommon.R))
                    this.dimensions.Add(EDCommon.R, value);
                else
                    this.dimensions[EDCommon.R] = value;
            }
        }
    }

    public IBeam() : this(string.Empty)
    { }

    public IBeam(string name) : base(name)
    {
        this.WebRadius = 0;
    }

    public IBeam(IBeam clone) : base(clone)
    { }

    public override object Clone() => new IBeam(this);

    public override List<Path> GetContours(bool useRealProfile, double precision = 0.000001)
    {
        // Dimension validity is checked only on the fillet branch, so the fallback relies on the
        // base outline.
        if (!useRealProfile || WebRadius < precision)
            return base.GetContours(useRealProfile, precision);

        if (!HasValidDimensions())
            throw new InvalidProfileDimensionException();

        List<ITrimmedCurve> itcs = new List<ITrimmedCurve>();
        // Halving the height and width makes the section symmetric about the origin. For example,
        // Height 200, Width 100, WebThickness 6, FlangeThickness 10 and WebRadius 12 give yd 100,
        // zd 50, ws 3, fs 10 and wr 12.
        double yd = MathHelper.Round(Height / 2.0, precision);
        double zd = MathHelper.Round(Width / 2.0, precision);
        double ws = MathHelper.Round(WebThickness / 2.0, precision);
        double fs = MathHelper.Round(FlangeThickness, precision);
        double wr = MathHelper.Round(WebRadius, precision);

        // Bottom flange
        itcs.Add(new Segment(0, -yd, -zd, 0, -yd + fs, -zd));
        itcs.Add(new Segment(0, -yd + fs, -zd, 0, -yd + fs, -ws - wr));
        // Fillet centred at (y -yd+fs+wr, z -ws-wr) that joins the bottom flange's inner face to
        // the -z web face; with the example numbers it runs from (-90, -15) to (-78, -3).
        itcs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -yd + fs + wr, -ws - wr), new Point3D(0, -yd + fs, -ws - wr), new Point3D(0, -yd + fs + wr, -ws), CurveOrientationType.Trigonometric));
        itcs.Add(new Segment(0, -yd + fs + wr, -ws, 0, yd - fs - wr, -ws));
        itcs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, yd - fs - wr, -ws - wr), new Point3D(0, yd - fs - wr, -ws), new Point3D(0, yd - fs, -ws - wr), CurveOrientationType.Trigonometric));

        // Top flange
        itcs.Add(new Segment(0, yd - fs, -ws - wr, 0, yd - fs, -zd));
        itcs.Add(new Segment(0, yd - fs, -zd, 0, yd, -zd));
        itcs.Add(new Segment(0, yd, -zd, 0, yd, zd));
        itcs.Add(new Segment(0, yd, zd, 0, yd - fs, zd));
        itcs.Add(new Segment(0, yd - fs, zd, 0, yd - fs, ws + wr));
        itcs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, yd - fs - wr, ws + wr), new Point3D(0, yd - fs, ws + wr), new Point3D(0, yd - fs - wr, ws), CurveOrientationType.Trigonometric));
        itcs.Add(new Segment(0, yd - fs - wr, ws, 0, -yd + fs + wr, ws));
        itcs.Add(new Arc(PlanarSurface.ZY, new Point3D(0, -yd + fs + wr, ws + wr), new Point3D(0, -yd + fs + wr, ws), new Point3D(0, -yd + fs, ws + wr), CurveOrientationType.Trigonometric));
        itcs.Add(new Segment(0, -yd + fs, ws + wr, 0, -yd + fs, zd));
        itcs.Add(new Segment(0, -yd + fs, zd, 0, -yd, zd));
        itcs.Add(new Segment(0, -yd, zd, 0, -yd, -zd));

        Path p = new Path(itcs);
        p.RemoveNullElements(precision);

        return new List<Path> {p };
    }
}
