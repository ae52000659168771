/*
 * Marker for fields that carries no data, so only its presence matters.
 */
using System;

namespace ValvoNia.Base.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class NumericSortAttribute : Attribute
{
    public NumericSortAttribute()
    {
    }
}
