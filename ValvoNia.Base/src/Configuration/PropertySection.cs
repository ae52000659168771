/*
 * A configuration section whose schema is built at run time. Add, Remove and Clear edit a static
 * property collection that the base class reads through Properties, and Get and Set read and write
 * values by name through the base indexer.
 */
using System;
using System.Configuration;

namespace ValvoNia.Base.Configuration;

public class PropertySection : ConfigurationSection
{
    /// <summary>
    /// Static, so every instance shares one schema; a property added through one section appears in
    /// all of them.
    /// </summary>
    static ConfigurationPropertyCollection propertySection;

    static PropertySection()
    {
        propertySection = new ConfigurationPropertyCollection();
    }

    protected override ConfigurationPropertyCollection Properties
    {
        get
        {
            return propertySection;
        }
    }

    public object Get(string sProperty)
    {
        return this[sProperty];
    }

    public void Set(string sProperty, Object value)
    {
        this[sProperty] = value;
    }

    public void Add(string sNomProperty, Type typeProperty)
    {
        propertySection.Add(new ConfigurationProperty(sNomProperty, typeProperty));
    }

    public void Add(string sNomProperty, Type typeProperty, Object defaultValue)
    {
        propertySection.Add(new ConfigurationProperty(sNomProperty, typeProperty, defaultValue));
    }

    public void Remove(string nomProperty)
    {
        if (propertySection.Contains(nomProperty))
        {
            propertySection.Remove(nomProperty);
        }
    }

    public void Clear()
    {
        propertySection.Clear();
    }
}
