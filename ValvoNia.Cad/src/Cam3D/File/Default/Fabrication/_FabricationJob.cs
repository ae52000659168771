/*
 * Groups fabrication items under one job for XML storage: id and name are attributes, the
 * description and three comments are child elements, and the items are nested inside a wrapper
 * element. Each nested item is read and written through _FabricationItem's own mapping.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Fabrication
{
    [Serializable]
    public class _FabricationJob
    {
        private int id;
        private string name;
        private string description;
        private string comment1;
        private string comment2;
        private string comment3;
        private List<_FabricationItem> jobItems;
        

        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement("Description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [XmlElement("Comment1")]
        public string Comment1
        {
            get { return comment1; }
            set { comment1 = value; }
        }

        [XmlElement("Comment2")]
        public string Comment2
        {
            get { return comment2; }
            set { comment2 = value; }
        }

        [XmlElement("Comment3")]
        public string Comment3
        {
            get { return comment3; }
            set { comment3 = value; }
        }

        /// <summary>
        /// These two attributes produce a JobItems wrapper holding one JobItem element per list
        /// entry; a job with two items writes &lt;JobItems&gt; containing two &lt;JobItem&gt;
        /// children.
        /// </summary>
        [XmlArray("JobItems")]
        [XmlArrayItem("JobItem")]
        public List<_FabricationItem> JobItems
        {
            get { return jobItems; }
            set { jobItems = value; }
        }

        public _FabricationJob()
        {
            id = -1;
            name = string.Empty;
            description = string.Empty;
            comment1 = string.Empty;
            comment2 = string.Empty;
            comment3 = string.Empty;
            // Unlike the string fields, the list starts null rather than empty, so XmlSerializer
            // leaves out JobItems for a job with no list and callers must check for null before
            // adding or iterating; when reading, the serializer creates the list once it meets a
            // JobItems element.
            jobItems = null;
        }
    }
}
