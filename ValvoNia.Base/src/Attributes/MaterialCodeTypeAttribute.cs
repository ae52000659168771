/*
 * Attaches a MaterialCodeType value to a field, fixed at construction and exposed read-only
 * through MaterialCodeType.
 */
using System;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class MaterialCodeTypeAttribute : Attribute
{
    private MaterialCodeType materialCodeType;
    public MaterialCodeType MaterialCodeType { get { return materialCodeType; } }

    public MaterialCodeTypeAttribute(MaterialCodeType materialCodeType)
    {
        this.materialCodeType = materialCodeType;
    }
}
