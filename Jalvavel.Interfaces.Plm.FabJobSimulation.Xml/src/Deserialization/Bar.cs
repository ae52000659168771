/*
 * Holds one bar read from XML by XmlSerializer; both properties map to attributes of the same
 * name, and an absent integer attribute leaves its property at 0.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class Bar
    {
        private int sourceBatch;
        private int id;

        [XmlAttribute("ID")]
        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        [XmlAttribute("SourceBatch")]
        public int SourceBatch {
            get {
                return this.sourceBatch;
            }
            set {
                this.sourceBatch = value;
            }
        }

        /// <summary>
        /// Used only by the DebuggerDisplay attribute; it shows ID alone, not SourceBatch.
        /// </summary>
        private string DebuggerDisplay
        {
            get{ return string.Format(Properties.Resources.BarDebuggerDisplayFormat, ID);}
        }
    }
}
