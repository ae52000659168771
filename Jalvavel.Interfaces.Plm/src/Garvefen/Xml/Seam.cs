/*
 * Models one SEAM under the WELDING list in Process, with NAME, ID, SEAM_TYPE and A attributes
 * plus a CONTOUR wrapper of POINT elements.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
    [Serializable]
    public class Seam
    {
        private string name;
        private string id;
        private string seamType;
        private string a;
        private List<ContourPoint> contour;

        [XmlAttribute("NAME")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute("ID")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// SEAM_TYPE and A are plain strings, so nothing here checks their values before they are
        /// written.
        /// </summary>
        [XmlAttribute("SEAM_TYPE")]
        public string SeamType
        {
            get { return seamType; }
            set { seamType = value; }
        }

        [XmlAttribute("A")]
        public string A
        {
            get { return a; }
            set { a = value; }
        }

        [XmlArray("CONTOUR")]
        [XmlArrayItem("POINT")]
        public List<ContourPoint> Contour
        {
            get { return contour; }
            set { contour = value; }
        }

        /// <summary>
        /// Contour starts empty, so a new Seam writes an empty CONTOUR element; setting Contour to
        /// null drops the element instead.
        /// </summary>
        public Seam()
        {
            this.Contour = new List<ContourPoint>();
        }
    }
}
