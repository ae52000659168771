/*
 * Describes one entry of an assembly's Items list. It refers to an assembly-drawing record by int
 * id, carries an Order value and a Matrix, and owns an _AssemblyGuid with its keys. All of these
 * are serialized with XmlSerializer.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    using System;
    using System.Xml.Serialization;
    using ValvoNia.Cad.Geometry.Array;
    [Serializable()]
    public class _AssemblyItem
    {
        #region Private
        private int id;
        /// <summary>
        /// This is only an int id. Nothing here resolves it to an _AssemblyDrawing or checks that
        /// one exists, and it starts at -1.
        /// </summary>
        private int assemblyDrawingId;
        private int order;
        private Matrix matrix;
        private _AssemblyGuid guid;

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
        [XmlAttribute("assemblyDrawingId")]
        public int AssemblyDrawingId
        {
            get
            {
                return assemblyDrawingId;
            }
            set
            {
                assemblyDrawingId = value;
            }
        }
        [XmlElement("Order")]
        public int Order
        {
            get
            {
                return order;
            }
            set
            {
                order = value;
            }
        }
        [XmlElement("Matrix")]
        public Matrix Matrix
        {
            get
            {
                return matrix;
            }
            set
            {
                matrix = value;
            }
        }
        [XmlElement("Guid")]
        public _AssemblyGuid Guid
        {
            get
            {
                return guid;
            }
            set
            {
                guid = value;
            }
        }

        #endregion
        public _AssemblyItem()
        {
            id = -1;
            assemblyDrawingId = -1;
            order = 0;
            // Each fresh instance gets its own _AssemblyGuid, so Guid is non-null unless a caller
            // sets it to null.
            guid = new _AssemblyGuid();
            // Matrix starts null, and XmlSerializer leaves out a null element, so the output has
            // no Matrix element until one is assigned.
            matrix = null;
        }
    }
}
