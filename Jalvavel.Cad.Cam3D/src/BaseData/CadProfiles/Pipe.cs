/*
 * Describes a round tube whose only dimension of its own, the diameter, is stored under
 * EDCommon.DIAMETER and also serves as both Height and Width. All flange queries return null, the
 * web thickness is read from EDCommon.THICKNESS1, and the validity check ties the inherited
 * Thickness to the diameter.
 */
using Jalvavel.Cad.Cam3D.BaseData;
using System.Text.Json.Serialization;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<Pipe>))]
public sealed class Pipe : BaseTube
{
    /*
     * I - Ø
     * I - t
     * I - THICKNESS1
     */
    public override ProfileCategory? Category => ProfileCategory.Pipe;

    public double Height => this.Diameter;
    public double Width => this.Diameter;

    public double Diameter
    {
        get => this.TryGetDim(EDCommon.DIAMETER, 0);
        set
        {
            // Writes only when the value changes, adding the DIAMETER key on the first write and
            // overwriting it afterwards.
            if (Diameter != value)
            {
                if (!this.dimensions.ContainsKey(EDCommon.DIAMETER))
                    this.dimensions.Add(EDCommon.DIAMETER, value);
                else
                    this.dimensions[EDCommon.DIAMETER] = value;
            }
        }
    }

    public Pipe() : this(string.Empty)
    { }

    public Pipe(string name) : base(name)
    {
        this.Diameter = 0;
    }

    public Pipe(Pipe clone) : base(clone)
    { }

    public override object Clone() => new Pipe(this);

    public override bool HasValidDimensions()
    {
        // The wall must be thinner than the radius so the bore stays open: Diameter 60 accepts
        // Thickness 5 but rejects 30, since 30 is not below 60 / 2.
        return Diameter > 0 && Thickness > 0 && Thickness < Diameter / 2.0;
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
        return this.TryGetDim(EDCommon.THICKNESS1);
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
