/*
 * Models a PROCESS element whose WELDING wrapper holds one SEAM element per list item.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
    [Serializable]
    [XmlRoot("PROCESS")]
    public class Process
    {
        private List<Seam> welding;

        [XmlArray("WELDING")]
        [XmlArrayItem("SEAM")]
        public List<Seam> Welding
        {
            get { return welding; }
            set { welding = value; }
        }

        /// <summary>
        /// The list starts empty, so a new Process writes an empty WELDING element.
        /// </summary>
        public Process()
        {
            this.Welding = new List<Seam>();
        }

    }
}
