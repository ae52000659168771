/*
 * Models a flat plate whose thickness is stored under EDCommon.THICKNESS and doubles as its web
 * thickness, while its height is read directly from EDCommon.HEIGHT. Width and every flange query
 * return null. The class is not sealed, so subclasses can build on these dimensions.
 */
using Jalvavel.Cad.Cam3D.BaseData;
using System.Text.Json.Serialization;
using NormeLin.Lib;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<Plate>))]
public class Plate : Profile
{
    /*
     * H - H
     * P - Thickness
     */
    public override ProfileCategory? Category => ProfileCategory.Plate;

    public double Thickness
    {
        get => this.TryGetDim(EDCommon.THICKNESS, 0);
        set
        {
            // The change check keeps an unchanged value from being rewritten, and a missing key is
            // added rather than indexed.
            if (Thickness != value)
            {
                if (!this.dimensions.ContainsKey(EDCommon.THICKNESS))
                    this.dimensions.Add(EDCommon.THICKNESS, value);
                else
                    this.dimensions[EDCommon.THICKNESS] = value;
            }
        }
    }

    public Plate() : this(string.Empty)
    { }

    public Plate(string name) : base(name)
    {
        this.Thickness = 0;
    }

    public Plate(Plate clone) : base(clone)
    { }

    public override object Clone() => new Plate(this);

    public override bool HasValidDimensions()
    {
        // Only the thickness is required, so a plate with no HEIGHT entry still counts as valid;
        // GetHeight then returns whatever TryGetDim yields when called without a fallback.
        return Thickness > 0;
    }

    public override double? GetHeight() => this.TryGetDim(EDCommon.HEIGHT);

    public override double? GetWidth()
    {
        return null;
    }

    public override double? GetTopFlangeWidth()
    {
        return null;
    }

    public override double? GetBottomFlangeWidth()
    {
        return null;
    }

    public override double? GetWebThickness(bool includeRadius = false)
    {
        return this.TryGetDim(EDCommon.THICKNESS);
    }

    public override double? GetTopFlangeThickness(bool includeRadius = false)
    {
        return null;
    }

    public override double? GetBottomFlangeThickness(bool includeRadius = false)
    {
        return null;
    }

    public override double? GetMinFlangeThickness(bool includeRadius = false)
    {
        return null;
    }

    public override double? GetMaxFlangeThickness(bool includeRadius = false)
    {
        return null;
    }
}
