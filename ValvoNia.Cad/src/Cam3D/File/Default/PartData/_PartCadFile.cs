/*
 * XML-serializable buffer types mirror a part's data (CAD files, deformations and the lists of
 * geometries and errors), and DomainWriter fills them from the domain model held by a Cam3D. Each
 * Write method first requires buffer.PartData to exist, then copies field by field. Deformations,
 * geometries and errors are stored in the domain as groups that each hold their own list; the
 * writer flattens every group into one list and stamps each entry with data from its group. A
 * buffer list is only assigned when the source has entries, so on empty input it keeps whatever it
 * held before.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.PartData
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// One CAD file of a part, written as attributes id and partId plus child elements, with the
    /// file body carried as a string in the Content element.
    /// </summary>
    [Serializable]
    public class _PartCadFile
    {
        #region Private Fields

        private Int32 id;
        private Int32 partId;
        private String fileName;
        private String content;
        private CadFileType fileType;
        private String fileVersion;
        private Int32 index;

        #endregion

        #region Public Properties

        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute("partId")]
        public int PartId
        {
            get { return partId; }
            set { partId = value; }
        }

        [XmlElement("FileName")]
        public String FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        [XmlElement("FileType")]
        public CadFileType FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        [XmlElement("FileVersion")]
        public String FileVersion
        {
            get { return fileVersion; }
            set { fileVersion = value; }
        }

        [XmlElement("Index")]
        public Int32 Index
        {
            get { return index; }
            set { index = value; }
        }

        [XmlElement("Content")]
        public String Content
        {
            get { return content; }
            set { content = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// XmlSerializer builds instances through this constructor and sets only the members
        /// present in the XML, so a missing id, partId or Index reads back as -1 rather than 0, and
        /// missing text reads back as an empty string.
        /// </summary>
        public _PartCadFile()
        {
            id = -1;
            partId = -1;
            fileName = string.Empty;
            fileVersion = string.Empty;
            index = -1;
            content = string.Empty;
            this.fileType = CadFileType.Unknown;
        }

        #endregion
    }


    /// <summary>
    /// Root container for the part's four lists, each written as a wrapper element holding one item
    /// element per entry.
    /// </summary>
    [Serializable]
    public class _PartData
    {
        #region Private Fields

        private List<_PartCadFile> cadFiles;
        private List<_PartDeformation> deformations;
        private List<_PartGeometry> geometries;
        private List<_PartError> errors;

        #endregion
        #region Public Properties

        [XmlArray("Deformations")]
        [XmlArrayItem("Deformation")]
        public List<_PartDeformation> Deformations
        {
            get { return deformations; }
            set { deformations = value; }
        }

        [XmlArray("CadFiles")]
        [XmlArrayItem("CadFile")]
        public List<_PartCadFile> CadFiles
        {
            get { return cadFiles; }
            set { cadFiles = value; }
        }

        [XmlArray("Geometries")]
        [XmlArrayItem("Geometry")]
        public List<_PartGeometry> Geometries
        {
            get { return geometries; }
            set { geometries = value; }
        }

        [XmlArray("Errors")]
        [XmlArrayItem("Error")]
        public List<_PartError> Errors
        {
            get { return errors; }
            set { errors = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// All lists start null; XmlSerializer skips a null collection on write, so a list the
        /// writer never fills produces no wrapper element at all.
        /// </summary>
        public _PartData()
        {
            this.cadFiles = null;
            this.deformations = null;
            this.geometries = null;
            this.errors = null;
        }

        #endregion
    }


    /// <summary>
    /// One flattened deformation, with its id and partId taken from the domain group it came from
    /// and its items nested under DeformationItems.
    /// </summary>
    [Serializable]
    public class _PartDeformation
    {
        #region Private Fields

        private Int32 id;
        private Int32 partId;
        private PartDeformationState state;
        private List<_PartDeformationItem> deformationItems;

        #endregion
        #region Public Properties

        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute("partId")]
        public int PartId
        {
            get { return partId; }
            set { partId = value; }
        }

        [XmlAttribute("state")]
        public PartDeformationState State
        {
            get { return state; }
            set { state = value; }
        }

        [XmlArray("DeformationItems")]
        [XmlArrayItem("DeformationItem")]
        public List<_PartDeformationItem> DeformationItems
        {
            get { return deformationItems; }
            set { deformationItems = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Unlike _PartData, the item list is created here because WriteDeformations adds items
        /// straight into it without allocating one.
        /// </summary>
        public _PartDeformation()
        {
            id = -1;
            partId = -1;
            state = PartDeformationState.Undeformed;
            deformationItems = new List<_PartDeformationItem>();
        }

        #endregion
    }


    /// <summary>
    /// Copies the domain part data into the serialization buffer, one method per list; each method
    /// is independent and can be called in any order.
    /// </summary>
    internal static class DomainWriter
    {
        #region Internal Methods

        /// <summary>
        /// Copies every CAD file one to one; there is no grouping level here, unlike the other
        /// three lists.
        /// </summary>
        internal static void WriteCadFiles(Cam3D cam3D, _Cam3D buffer)
        {
            // The buffer's PartData must be created by the caller beforehand; cam3D.PartData is
            // dereferenced without any check.
            if (buffer.PartData == null) throw new ArgumentNullException("PartData");
            // With a null or empty source list nothing is written and the buffer's CadFiles stays
            // as it was, null for a fresh _PartData.
            if ((cam3D.PartData.CadFiles != null) && (cam3D.PartData.CadFiles.Count > 0))
            {
                // A new list replaces any list already in the buffer, so calling this twice does
                // not duplicate entries.
                buffer.PartData.CadFiles = new List<_PartCadFile>();
                foreach (ValvoNia.Cad.Cam3D.PartData.PartCadFile source in cam3D.PartData.CadFiles)
                {
                    _PartCadFile destination = new _PartCadFile();

                    destination.Id = source.Id;
                    destination.PartId = source.PartId;
                    destination.FileName = source.FileName;
                    destination.FileType = source.FileType;
                    destination.FileVersion = source.FileVersion;
                    destination.Index = source.Index;
                    destination.Content = source.Content;

                    buffer.PartData.CadFiles.Add(destination);
                }
            }
        }

        /// <summary>
        /// Flattens groups of deformations: for example, groups with 3 and 0 deformations yield 3
        /// buffer entries, all carrying the first group's Id and PartId.
        /// </summary>
        internal static void WriteDeformations(Cam3D cam3D, _Cam3D buffer)
        {
            if (buffer.PartData == null) throw new ArgumentNullException("PartData");
            if (cam3D.PartData.Deformations != null)
            {
                if ((cam3D.PartData.Deformations.PartDeformations != null) && (cam3D.PartData.Deformations.PartDeformations.Count > 0))
                {
                    // The list is created once any group exists, so if every group is empty the
                    // buffer gets an empty list and an empty Deformations element.
                    buffer.PartData.Deformations = new List<_PartDeformation>();
                    foreach (ValvoNia.Cad.Cam3D.PartData.PartDeformations source in cam3D.PartData.Deformations.PartDeformations)
                    {
                        // Groups with a null or empty Deformations list are skipped and add
                        // nothing.
                        if ((source.Deformations != null) && (source.Deformations.Count > 0))
                        {
                            foreach (ValvoNia.Cad.Cam3D.PartData.PartDeformation deformation in source.Deformations)
                            {
                                _PartDeformation destination = new _PartDeformation();

                                // Id and PartId come from the group, not from the individual
                                // deformation; only State comes from the deformation itself.
                                destination.Id = source.Id;
                                destination.PartId = source.PartId;
                                destination.State = deformation.State;

                                // A deformation without items still produces an entry, whose
                                // DeformationItems is the empty list from the constructor.
                                if ((deformation.DeformationItems != null) && (deformation.DeformationItems.Count > 0))
                                {
                                    foreach (ValvoNia.Cad.Cam3D.PartData.PartDeformationItem item in deformation.DeformationItems)
                                    {
                                        _PartDeformationItem target = new _PartDeformationItem();

                                        target.Angle = item.Angle;
                                        target.Id = item.Id;
                                        target.NodeType = item.NodeType;
                                        target.Orientation = item.Orientation;
                                        target.ToolingId = item.ToolingId;
                                        target.X = item.X;

                                        destination.DeformationItems.Add(target);
                                    }
                                }

                                buffer.PartData.Deformations.Add(destination);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flattens geometry groups the same way as deformations, and also creates the list once
        /// any group exists even if every group turns out empty.
        /// </summary>
        internal static void WriteGeometries(Cam3D cam3D, _Cam3D buffer)
        {
            if (buffer.PartData == null) throw new ArgumentNullException("PartData");
            if (cam3D.PartData.Geometries != null)
            {
                if ((cam3D.PartData.Geometries.PartGeometries != null) && (cam3D.PartData.Geometries.PartGeometries.Count > 0))
                {
                    buffer.PartData.Geometries = new List<_PartGeometry>();
                    foreach (ValvoNia.Cad.Cam3D.PartData.PartGeometries source in cam3D.PartData.Geometries.PartGeometries)
                    {
                        if ((source.Geometries != null) && (source.Geometries.Count > 0))
                        {
                            foreach (ValvoNia.Cad.Cam3D.PartData.PartGeometry geometry in source.Geometries)
                            {
                                _PartGeometry destination = new _PartGeometry();

                                // Only PartId comes from the group; Id, Guid and the other values
                                // come from each geometry, so entries from different groups stay
                                // distinct by their own Id.
                                destination.PartId = source.PartId;

                                destination.Source = geometry.Source;
                                destination.Id = geometry.Id;
                                destination.Guid = geometry.Guid;
                                destination.Geometry = geometry.Geometry;
                                destination.DeformationType = geometry.DeformationType;

                                buffer.PartData.Geometries.Add(destination);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flattens error groups into one list with the same null and empty rules as
        /// WriteGeometries.
        /// </summary>
        internal static void WriteErrors(Cam3D cam3D, _Cam3D buffer)
        {
            if (buffer.PartData == null) throw new ArgumentNullException("PartData");
            if (cam3D.PartData.Errors != null)
            {
                if ((cam3D.PartData.Errors.PartErrors != null) && (cam3D.PartData.Errors.PartErrors.Count > 0))
                {
                    // Any Errors list already in the buffer is replaced, not appended to.
                    buffer.PartData.Errors = new List<_PartError>();
                    foreach (ValvoNia.Cad.Cam3D.PartData.PartErrors source in cam3D.PartData.Errors.PartErrors)
                    {
                        if ((source.Errors != null) && (source.Errors.Count > 0))
                        {
                            foreach (ValvoNia.Cad.Cam3D.PartData.PartError error in source.Errors)
                            {
                                _PartError destination = new _PartError();

                                // The group supplies the PartId, while ToolingId, Id and the
                                // messages come from each error.
                                destination.PartId = source.PartId;

                                destination.ToolingId = error.ToolingId;
                                destination.Id = error.Id;
                                destination.Source = error.Source;
                                destination.Error = error.Error;
                                destination.DetailedError = error.DetailedError;

                                buffer.PartData.Errors.Add(destination);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
