/*
 * Describes a property or field as a named parameter with a scope, tag, default value, unit and
 * feature id. All of these are fixed by the constructor and exposed read-only.
 */
using System;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class ParamInitAttribute: Attribute
{
    private string paramName;
    public string ParamName { get { return paramName; } }

    private object defaultValue;
    public object DefaultValue { get { return defaultValue; } }

    private ParamScope scope;
    public ParamScope Scope { get { return scope; } }

    private ParamTag tag;
    public ParamTag Tag { get { return tag; } }

    private Unite unit;
    public Unite Unit { get { return unit; } }

    private string features;
    public string FeaturedId { get { return features; } }

    /// <summary>
    /// Attribute arguments must be compile-time constants, typeof or arrays, so defaultValue is
    /// limited to those. Omitted arguments fall back to General, None, null, Metrique and null.
    /// </summary>
    public ParamInitAttribute(
        string paramName
        , ParamScope scope = ParamScope.General
        , ParamTag tag = ParamTag.None
        , object defaultValue = null
        , Unite unit = Unite.Metrique
        , string featureId = null
        )
    {
        this.paramName = paramName;
        this.scope = scope;
        this.tag = tag;
        this.defaultValue = defaultValue;
        this.unit = unit;
        features = featureId;
    }
}
