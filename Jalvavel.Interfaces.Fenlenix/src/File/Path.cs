/*
 * Ordered list of Point objects written inside a Positions wrapper as Position items; the list
 * starts empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Fenlenix.File
{
    [Serializable]
    public class Path
    {
        private List<Point> position = new List<Point>();

        [XmlArray("Positions"), XmlArrayItem("Position")]
        public List<Point> Positions
        {
            get{ return position; }
            set { this.position = value; }
        }
    }
}
