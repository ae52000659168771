/*
 * Holds one entry of an assembly's Drawings list: an int DrawingId and a Quantity. Both ids are
 * serialized as XML attributes and Quantity as an element.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    using System;
    using System.Xml.Serialization;
    [Serializable()]
    public class _AssemblyDrawing
    {
        #region Private

        private int id;
        /// <summary>
        /// Nothing here checks that this id matches any _Drawing Id, and it starts at -1.
        /// </summary>
        private int drawingId;
        private int quantity;

        #endregion
        #region Public

        /// <summary>
        /// Database primary key
        /// </summary>
        [XmlAttribute("id")]
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        [XmlAttribute("drawingId")]
        public int DrawingId
        {
            get
            {
                return drawingId;
            }
            set
            {
                drawingId = value;
            }
        }
        [XmlElement("Quantity")]
        public int Quantity
        {
            get
            {
                return quantity;
            }
            set
            {
                quantity = value;
            }
        }

        #endregion
        public _AssemblyDrawing()
        {
            id = -1;
            drawingId = -1;
            // Quantity defaults to 1, not 0, so an entry whose Quantity element is absent counts
            // once.
            quantity = 1;
        }
    }
}
