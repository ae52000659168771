/*
 * Maps the med element of a reply: a contexte element, a bars list, an errors list and a single
 * error string. Context and the bars list start as empty objects, and Errors and Error start null.
 * With IsNullable = true, a null value is written as an element marked xsi:nil instead of being
 * left out.
 */
namespace Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Response
{
    using ValvoNia.Base;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [Serializable, XmlRoot(ElementName="med")]
    public class ServiceResponseObject
    {
        [XmlElement(ElementName="contexte")]
        public Context Context { get; set; } = new Context();

        [XmlArray(ElementName="bars"), XmlArrayItem(ElementName="bar")]
        public List<StockBarType> StockBarTypeList { get; set; } = new List<StockBarType>();

        [XmlElement(ElementName="errors", IsNullable=true)]
        public ErrorList Errors { get; set; }

        [XmlElement(ElementName="error", IsNullable=true)]
        public string Error { get; set; }
    }
}
