/*
 * A solid round bar profile that keeps its sizes in the inherited dimensions store, reached
 * through encoded keys. Diameter is read and written there, and Height simply returns it. Width
 * and web thickness come from their own keys, and every flange query returns null. GetContours
 * first checks the dimensions, then turns the diameter into one closed circle in the ZY plane
 * centred on the origin. Clone builds a new bar through the copy constructor.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;
using BP = BinaryProtector;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<RoundBar>))]
public sealed class RoundBar : BaseBar
{
    public override ProfileCategory? Category => ProfileCategory.RoundBar;
    /// <summary>
    /// Height returns the diameter, so any code that sizes profiles by Height reads the bar's
    /// diameter.
    /// </summary>
    public double Height => Diameter;
    public double Diameter
    {
        // Passes 0 as the second argument, unlike GetWidth below, which is why this getter yields
        // a plain double rather than a nullable one.
        get => TryGetDim(BP.pv(24741), 0);
        set
        {
            var v = value;
            var d = Diameter;
            // The loop body runs at most once. Add is used only when the value differs from the
            // current diameter and the key is not yet present. Every other case breaks out to the
            // indexer write below.
            while (true)
            {
                if (v == d)
                {
                    break;
                }

                if (dimensions.ContainsKey(BP.pv(24739)))
                {
                    break;
                }

                dimensions.Add(BP.pv(24739), value);
                return;
            }

            dimensions[BP.pv(24739)] = value;
        }
    }

    /// <summary>
    /// 參考see <see cref="CadData"/>
    /// </summary>
    public RoundBar() : this(string.Empty)
    {
    }

    /// <summary>
    /// 參考see <see cref="CadData"/>
    /// </summary>
    public RoundBar(string name) : base(name)
    {
        // Goes through the setter, so the diameter entry is written while the object is built.
        Diameter = 0;
    }

    /// <summary>
    /// 參考see <see cref="CadData"/>
    /// </summary>
    public RoundBar(RoundBar clone) : base(clone)
    {
    }

    public override object Clone() => new RoundBar(this);

    public override double? GetWidth()
        => TryGetDim(BP.pv(24737));

    /// <summary>
    /// A round bar has no flanges, so this query and the three flange-thickness queries after it
    /// all return null.
    /// </summary>
    public override double? GetTopFlangeWidth()
        => null;

    public override double? GetBottomFlangeWidth()
        => null;

    public override double? GetWebThickness(bool includeRadius = false)
        => TryGetDim(BP.pv(24751));

    public override double? GetTopFlangeThickness(bool includeRadius = false)
        => null;

    public override double? GetBottomFlangeThickness(bool includeRadius = false)
        => null;

    public override double? GetMinFlangeThickness(bool includeRadius = false)
        => null;

    public override double? GetMaxFlangeThickness(bool includeRadius = false)
        => null;

    public override List<Path> GetContours(bool useRealProfile, double precision = 1e-6)
    {
        // Invalid dimensions raise an exception here instead of producing an empty contour list.
        if (!HasValidDimensions())
        {
            throw new InvalidProfileDimensionException();
        }

        var segs = new List<ITrimmedCurve>();
        // The radius is half the diameter, rounded to the given precision. For example, Diameter
        // 20 gives a circle of radius 10.
        var a = MathHelper.Round(Height / 2, precision);
        segs.Add(new Circle(PlanarSurface.ZY, new(0, 0, 0), a));

        var p1 = new Path(segs);

        // The result always holds exactly one closed path.
        return new()
        {
            p1
        };
    }
}
