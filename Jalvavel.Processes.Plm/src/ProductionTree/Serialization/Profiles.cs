/*
 * An XML-serializable list of profiles with lookup by PrfId.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    [XmlRoot("Profiles")]
    [System.Serializable()]
    public class Profiles : List<Profile>
    {
        /// <summary>
        /// Returns the first profile whose PrfId equals id, or null.
        /// </summary>
        public Profile GetById(string id)
        {
            for (int i = 0; i < this.Count; i++)
                if (this[i].PrfId == id)
                    return this[i];

            return null;
        }
    }
}
