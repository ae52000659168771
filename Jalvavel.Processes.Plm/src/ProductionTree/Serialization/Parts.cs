/*
 * A list of Part items serialized under a Parts root, with a count member and a lookup by part ID.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    [XmlRoot("Parts")]
    [Serializable]
    public class Parts : List<Part>
    {

        [XmlArray("Count")]
        public int ACount
        {
            get { return this.Count; }
            set { }
        }

        /// <summary>
        /// Linear scan with ordinal string equality; returns the first match, or null when none
        /// matches or the list is empty.
        /// </summary>
        public Part GetById(string id)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].PartId == id)
                {
                    return this[i];
                }
            }
            return null;
        }
    }
}
