/*
 * Describes one keyed configuration entry that holds a check flag and a criteria string. The
 * static constructor builds its attribute schema once, Properties hands that schema to the base
 * class, and each accessor reads its value through the indexer.
 */
using System.Configuration;

namespace Jalvavel.Edition.Config;
    
public sealed class ReportCriteriaElement : ConfigurationElement
{
    private static readonly ConfigurationPropertyCollection _properties;
    private static readonly ConfigurationProperty _propertyName;
    private static readonly ConfigurationProperty _propertyCheckedValue;
    private static readonly ConfigurationProperty _propertyCriteriaValue;
    protected override ConfigurationPropertyCollection Properties
    {
        get { return _properties; }
    }

    public string Name
    {
        // Indexer keys must match the schema names exactly, including the lowercase "name".
        get { return (string)this["name"]; }
        set { this["name"] = value; }
    }
    public bool CheckedValue
    {
        get { return (bool)this["CheckedValue"]; }
        set { this["CheckedValue"] = value; }
    }
    public string CriteriaValue
    {
        get { return (string)this["CriteriaValue"]; }
        set { this["CriteriaValue"] = value; }
    }

    static ReportCriteriaElement()
    {
        // Create the attributes collection.
        _properties = new ConfigurationPropertyCollection();
        // IsKey makes name the attribute that identifies the element within its collection.
        _propertyName = new ConfigurationProperty("name", typeof(string), null, ConfigurationPropertyOptions.IsKey);
        _properties.Add(_propertyName);
        // When the attribute is missing from the file, CheckedValue reads as true.
        _propertyCheckedValue = new ConfigurationProperty("CheckedValue", typeof(bool), true, ConfigurationPropertyOptions.None);
        _properties.Add(_propertyCheckedValue);
        _propertyCriteriaValue = new ConfigurationProperty("CriteriaValue", typeof(string), null, ConfigurationPropertyOptions.None);
        _properties.Add(_propertyCriteriaValue);
    }

    public ReportCriteriaElement()
    {
    }

    /// <summary>
    /// Unlike an element loaded from the file, one built here starts unchecked with an empty
    /// criteria.
    /// </summary>
    public ReportCriteriaElement(string name)
    {
        this["name"] = name;
        this["CheckedValue"] = false;
        this["CriteriaValue"] = string.Empty;
    }
}
