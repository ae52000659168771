/*
 * Holds the criteria elements as a basic map keyed by name, written in the file as filter tags.
 * The framework builds each entry through CreateNewElement and stores it under GetElementKey,
 * which removal and lookup by name also use.
 */
using System.Configuration;

namespace Jalvavel.Edition.Config;

public class ReportCriteriaElementCollection : ConfigurationElementCollection
{
    public override ConfigurationElementCollectionType CollectionType
    {
        get { return ConfigurationElementCollectionType.BasicMap; }
    }

    protected override ConfigurationPropertyCollection Properties
    {
        get
        {
            // Returns a new empty collection on each call, because the collection itself declares
            // no attributes.
            return new();
        }
    }

    protected override string ElementName => "filter";

    public ReportCriteriaElement this[int index]
    {
        get { return (ReportCriteriaElement)BaseGet(index)!; }
        set
        {
            // Replacing by position removes the old entry first, so the new one takes its slot.
            if (BaseGet(index) != null)
            {
                BaseRemoveAt(index);
            }
            BaseAdd(index, value);
        }
    }

    public new ReportCriteriaElement this[string nom]
    {
        get { return (ReportCriteriaElement)BaseGet(nom)!; }
    }

    public void Add(ReportCriteriaElement item)
    {
        BaseAdd(item);
    }

    public void Remove(ReportCriteriaElement item)
    {
        // Removes whatever element is stored under the item's name, even if it is a different
        // instance.
        BaseRemove(GetElementKey(item));
    }

    public void RemoveAt(int index)
    {
        BaseRemoveAt(index);
    }

    public void Clear()
    {
        BaseClear();
    }

    protected override ConfigurationElement CreateNewElement()
    {
        return new ReportCriteriaElement();
    }

    protected override object GetElementKey(ConfigurationElement element)
    {
        if (element != null)
        {
            return ((ReportCriteriaElement)element).Name;
        }
        return null;
    }
}
