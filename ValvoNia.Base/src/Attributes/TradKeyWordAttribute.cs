/*
 * Attaches a keyword string to a property or field, stored as given, null included, and read
 * through Keyword.
 */
using System;

namespace ValvoNia.Base.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class TradKeyWordAttribute : Attribute
{
    private string keyword;
    public string Keyword { get { return keyword; } }

    public TradKeyWordAttribute(string keyword)
    {
        this.keyword = keyword;
    }
}
