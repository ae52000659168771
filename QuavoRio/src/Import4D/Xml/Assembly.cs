/*
 * Maps an assembly element for XmlSerializer: name and quantity come from attributes, each Type
 * child becomes an entry in Types, and Part elements are read from inside a wrapping Parts
 * element. Quantity stays a string here; XmlFile.ConvertToCam3D turns it into a number.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QuavoRio.Import4D.Xml
{
    public sealed class Assembly
    {
        #region Properties

        private string assemblyName;
        [XmlAttribute("AssemblyName")]
        public string AssemblyName
        {
            get
            {
                return this.assemblyName;
            }
            set
            {
                this.assemblyName = value;
            }
        }

        private string quantity;
        [XmlAttribute("Quantity")]
        public string Quantity
        {
            get
            {
                return this.quantity;
            }
            set
            {
                this.quantity = value;
            }
        }

        /// <summary>
        /// With XmlElement and no wrapper, Type children sit directly under the assembly element,
        /// unlike the wrapped Parts list below.
        /// </summary>
        private List<Type> types;
        [XmlElement("Type")]
        public List<Type> Types
        {
            get
            {
                return this.types;
            }
            set
            {
                this.types = value;
            }
        }

        private List<Part> parts;
        [XmlArray("Parts")]
        [XmlArrayItem("Part")]
        public List<Part> Parts
        {
            get
            {
                return this.parts;
            }
            set
            {
                this.parts = value;
            }
        }

        #endregion Properties



        #region Constructors

        /// <summary>
        /// Starting with empty lists makes a document with no Type or Parts content yield empty
        /// collections rather than null.
        /// </summary>
        public Assembly()
        {
            this.assemblyName = System.String.Empty;
            this.quantity = System.String.Empty;
            this.types = new List<Type>();
            this.parts = new List<Part>();
        }

        #endregion Constructors
    }
}
