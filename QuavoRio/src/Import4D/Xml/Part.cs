/*
 * Maps a part element for XmlSerializer, reading name and quantity from attributes and collecting
 * each directly nested Type element into Types; it mirrors Assembly but has no nested parts list.
 * ConvertToCam3D uses PartName to find or create a part and turns each Type into a production
 * feedback record.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QuavoRio.Import4D.Xml
{
    public sealed class Part
    {
        #region Properties

        private string partName;
        [XmlAttribute("PartName")]
        public string PartName
        {
            get
            {
                return this.partName;
            }
            set
            {
                this.partName = value;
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

        #endregion Properties



        #region Constructors

        /// <summary>
        /// Empty defaults keep Types non-null when a part has no Type children.
        /// </summary>
        public Part()
        {
            this.partName = System.String.Empty;
            this.quantity = System.String.Empty;
            this.types = new List<Type>();
        }

        #endregion Constructors
    }
}
