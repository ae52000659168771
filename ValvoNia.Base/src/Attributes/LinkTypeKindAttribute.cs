/*
 * Attaches a LinkTypeKind value to a field, stored at construction and read back only through
 * Kind.
 */
using System;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class LinkTypeKindAttribute: Attribute
{
    private LinkTypeKind kind;
    public LinkTypeKind Kind { get { return kind; } }

    public LinkTypeKindAttribute(LinkTypeKind kind)
    {
        this.kind = kind;
    }
}
