/*
 * Holds a longitudinal and a transversal value that XmlSerializer reads and writes as Longitudinal
 * and Transversal child elements; a missing element leaves its value at 0.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Fenlenix.File
{
    [Serializable]
    public class Dimensions
    {
        private double longitudinal;
        private double transversal;

        [XmlElement("Longitudinal")]
        public double Longitudinal
        {
            get { return this.longitudinal; }
            set { this.longitudinal = value; }
        }

        [XmlElement("Transversal")]
        public double Transversal
        {
            get { return this.transversal; }
            set { this.transversal = value; }
        }
    }
}
