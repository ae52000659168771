/*
 * Wraps a single Path written as a Path child element; the Path is null when that element is
 * missing.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Fenlenix.File
{
    [Serializable]
    public class Notch
    {
        private Path path;
        
        [XmlElement("Path")]
        public Path Path
        {
            get{return path;}
            set{this.path = value;}
        }
    }
}
