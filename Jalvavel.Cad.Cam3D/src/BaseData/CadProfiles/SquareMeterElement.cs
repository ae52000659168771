/*
 * Adds to UnknowElement only its category, reported as ProfileCategory.SquareMeterElement, JSON
 * handling through its typed converter, and a Clone that builds a new object through the copy
 * constructor.
 */
using System.Text.Json.Serialization;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

[JsonConverter(typeof(Cam3DItemJsonConverter<SquareMeterElement>))]
public sealed class SquareMeterElement : UnknowElement
{
    public override ProfileCategory? Category => ProfileCategory.SquareMeterElement;

    /// <summary>
    /// 參考see <see cref="CadData"/>
    /// </summary>
    public SquareMeterElement() : this(string.Empty)
    {
    }

    /// <summary>
    /// 參考see <see cref="CadData"/>
    /// </summary>
    public SquareMeterElement(string name) : base(name)
    {
    }

    /// <summary>
    /// 參考see <see cref="CadData"/>
    /// </summary>
    public SquareMeterElement(SquareMeterElement clone) : base(clone)
    {
    }

    public override object Clone() => new SquareMeterElement(this);
}
