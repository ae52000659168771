/*
 * Maps the errors element of a reply: a count attribute and one error element per message. Count
 * is read from the attribute on its own and is never set from List, so the two can differ.
 */
namespace Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Response
{
    using ValvoNia.Base;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [DebuggerDisplay("Count = {this.Count}"), Serializable, XmlRoot(ElementName="errors")]
    public class ErrorList
    {
        private List<string> list = new List<string>();

        public ErrorList()
        {
        }

        [XmlAttribute(AttributeName="count")]
        public int Count { get; set; }

        [XmlElement(ElementName="error")]
        public List<string> List
        {
            get
            {
                return this.list;
            }
            set
            {
                this.list = value;
            }
        }
    }
}
