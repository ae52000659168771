/*
 * A link wrapper around a material code mat, whose flags enum names the related links that can be
 * expanded.
 */
using System;

using NormeLin.MaterialCodeMats;
using NormeLin.Services.DataBase.MaterialCodes;

namespace NormeLin.Services.DataBase.MaterialCodeMats;

public partial class MaterialCodeMatLink : DomainLink<MaterialCodeMat, MaterialCodeMatLink.AdditionalProperties, MaterialCodeMatLink.ExpandLinks>
{
    [Flags]
    public enum ExpandLinks
    {
        None = 0,
        MaterialCode = 1,
        All = 3,
    }

    /// <summary>
    /// Stores and reads the related material code through the base class, keyed by the MaterialCode
    /// flag.
    /// </summary>
    public MaterialCodeLink? MaterialCode
    {
        get => this.GetLink<MaterialCodeLink>(ExpandLinks.MaterialCode);
        set => this.SetLink<MaterialCodeLink>(ExpandLinks.MaterialCode, value);
    }
}
