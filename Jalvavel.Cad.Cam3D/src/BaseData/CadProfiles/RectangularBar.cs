/*
 * Outlines a solid rectangular bar as one closed four-segment path in the ZY plane, centred on the
 * origin, using the inherited Height and a Width stored under EDCommon.WIDTH. Unlike the tube and
 * beam outlines, GetContours never defers to a base class: it validates both dimensions first and
 * ignores useRealProfile.
 */
using Jalvavel.Cad.Cam3D.BaseData;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Helpers;
using System.Text.Json.Serialization;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<RectangularBar>))]
public sealed class RectangularBar : BaseBar
{
    //I - H - WebHeight
    //I - W - BarWidth
    
    public override ProfileCategory? Category => ProfileCategory.RectangularBar;

    public double Width
    {
        get => this.TryGetDim(EDCommon.WIDTH, 0);
        set
        {
            if (Width != value)
            {
                if (!this.dimensions.ContainsKey(EDCommon.WIDTH))
                    this.dimensions.Add(EDCommon.WIDTH, value);
                else
                    this.dimensions[EDCommon.WIDTH] = value;
            }
        }
    }

    public RectangularBar() : this(string.Empty)
    {
    }

    public RectangularBar(string name) : base(name)
    {
        this.Height = 0;
    }

    public RectangularBar(RectangularBar clone) : base(clone)
    { }

    public override object Clone() => new RectangularBar(this);

    public override bool HasValidDimensions()
    {
        return Height > 0 && Width > 0;
    }

    public override double? GetWidth() => this.TryGetDim(EDCommon.HEIGHT);

    public override double? GetWebThickness(bool includeRadius = false)
    {
        return this.Width;
    }

    public override List<Path> GetContours(bool useRealProfile, double precision = 0.000001)
    {
        // Both Height and Width must be positive; otherwise InvalidProfileDimensionException is
        // thrown in either contour mode.
        if (!HasValidDimensions())
            throw new InvalidProfileDimensionException();

        List<ITrimmedCurve> itcs = new List<ITrimmedCurve>();
        double yd = MathHelper.Round(Height / 2.0, precision);
        double zd = MathHelper.Round(Width / 2.0, precision);

        // The corners, given as (y, z), run (-yd,-zd), (yd,-zd), (yd,zd), (-yd,zd) and back.
        // Height 40 and Width 10 give yd 20 and zd 5, so the first side spans y -20 to 20 at z -5.
        itcs.Add(new Segment(0, -yd, -zd, 0, yd, -zd));
        itcs.Add(new Segment(0, yd, -zd, 0, yd, zd));
        itcs.Add(new Segment(0, yd, zd, 0, -yd, zd));
        itcs.Add(new Segment(0, -yd, zd, 0, -yd, -zd));

        Path p = new Path(itcs);
        return new List<Path>() { p };
    }
}
