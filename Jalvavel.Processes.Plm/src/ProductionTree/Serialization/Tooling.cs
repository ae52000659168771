/*
 * Wraps one tooling ID that Part.GetToolings fills in; TolId is XmlIgnore, so a serialized Tooling
 * carries no data.
 */
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    public class Tooling
    {
        private int tolId;

        [XmlIgnore]
        public int TolId { get => tolId; set => tolId = value; }

        public Tooling()
        {

        }

        public Tooling(int tolId) : this()
        {
            this.tolId = tolId;
        }

    }
}
