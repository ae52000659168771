/*
 * Defines a profile type that adds no dimensions or geometry to UnknowElement: it reports the
 * LinearMeterElement category, serializes through Cam3DItemJsonConverter and clones through its
 * copy constructor.
 */
using System.Text.Json.Serialization;
using NormeLin.Lib.Enums;
using Jalvavel.Cad.Cam3D.BaseData;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<LinearMeterElement>))]
public sealed class LinearMeterElement : UnknowElement
{
    public override ProfileCategory? Category => ProfileCategory.LinearMeterElement;

    public LinearMeterElement() : this(string.Empty)
    { }

    public LinearMeterElement(string name) : base(name)
    {
    }

    public LinearMeterElement(LinearMeterElement clone) : base(clone)
    {
    }

    public override object Clone() => new LinearMeterElement(this);
}
