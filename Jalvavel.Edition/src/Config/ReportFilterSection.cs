/*
 * Exposes a configuration section whose only declared property is the criteria collection. The
 * static constructor registers that property once, and Properties returns the resulting schema.
 */
using ValvoNia.Base.Configuration;
using System.Configuration;

namespace Jalvavel.Edition.Config;

public class ReportFilterSection : SectionBase
{
    private static readonly ConfigurationPropertyCollection _properties;
    private static readonly ConfigurationProperty _propertyCriterias;

    public ReportCriteriaElementCollection Criterias
    {
        get { return (ReportCriteriaElementCollection)base[_propertyCriterias]; }
    }
    protected override ConfigurationPropertyCollection Properties
    {
        get { return _properties; }
    }

    static ReportFilterSection()
    {
        _properties = new ConfigurationPropertyCollection();
        // As the default collection, its filter entries sit directly inside the section element,
        // with no wrapper tag.
        _propertyCriterias = new ConfigurationProperty("criterias", typeof(ReportCriteriaElementCollection), null, ConfigurationPropertyOptions.IsDefaultCollection);
        _properties.Add(_propertyCriterias);
    }

    public ReportFilterSection()
    {
    }
}
