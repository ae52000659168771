/*
 * Serializable container for three separate lists of the same _ProfileItem type. XmlSerializer
 * maps each list to its own wrapper element and item element name, so part, stock and cutting
 * items stay apart in the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.ProfileItems
{
    [Serializable]
    public class _ProfileItems
    {
        List<_ProfileItem> partProfileItems;
        [XmlArray("PartProfileItems")]
        [XmlArrayItem("PartProfileItem")]
        public List<_ProfileItem> PartProfileItems
        {
            get { return this.partProfileItems; }
            set { this.partProfileItems = value; }
        }

        List<_ProfileItem> stockProfileItems;
        [XmlArray("StockProfileItems")]
        [XmlArrayItem("StockProfileItem")]
        public List<_ProfileItem> StockProfileItems
        {
            get { return this.stockProfileItems; }
            set { this.stockProfileItems = value; }
        }

        List<_ProfileItem> cuttingProfileItems;
        [XmlArray("CuttingProfileItems")]
        [XmlArrayItem("CuttingProfileItem")]
        public List<_ProfileItem> CuttingProfileItems
        {
            get { return this.cuttingProfileItems; }
            set { this.cuttingProfileItems = value; }
        }

        public _ProfileItems()
        {
            // All three lists start as null. XmlSerializer writes no wrapper element for a list
            // that is still null, so an unset list is left out of the output entirely.
            this.partProfileItems = null;
            this.stockProfileItems = null;
            this.cuttingProfileItems = null;
        }
    }
}
