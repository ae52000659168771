/*
 * Holds the holes and notches of a piece. XmlSerializer writes them inside Holes and Notches
 * wrapper elements as Hole and Notch items, and both lists start empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Fenlenix.File
{
    [Serializable]
    public class PreparationOperations
    {
        private List<Hole> holes = new List<Hole>();
        private List<Notch> notches = new List<Notch>();

        [XmlArray("Holes"), XmlArrayItem("Hole")]
        public List<Hole> Holes
        {
            get { return holes; }
            set { holes = value; }
        }

        [XmlArray("Notches"), XmlArrayItem("Notch")]
        public List<Notch> Notches
        {
            get{ return notches;}
            set{this.notches = value;}
        }
    }
}
