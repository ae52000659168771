/*
 * Holds one CAD file attached to a part as a Cam3D list item: a part id, file name, type, version,
 * content text, an index and, optionally, a graphics object. The constructors chain from the
 * parameterless one. It puts every field in a "not set" state: -1 for the part id and index,
 * Unknown for both enums, empty strings and no graphics. Each later constructor then overwrites
 * only what its arguments supply. Clone goes through the copy constructor, and GetPart resolves
 * the stored part id to a Part through ItemCam3D.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.PartData
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, PartId={this.partId}, FileType={this.fileType}, FileName={this.fileName}, Content={this.content}]")]
    public class PartCadFile : Cam3DList<ICam3DItem>
    {
        #region Properties
        #region PartId
        /// <summary>
        /// -1 means no part, and GetPart returns null for this or any other negative id.
        /// </summary>
        private int partId;
        public int PartId
        {
            get { return partId; }
            set { partId = value; }
        }
        #endregion

        #region FileName
        private string fileName;
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        #endregion

        #region FileType
        private CadFileType fileType;
        public CadFileType FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }
        #endregion

        #region FileVersion
        private string fileVersion;
        public string FileVersion
        {
            get { return fileVersion; }
            set { fileVersion = value; }
        }
        #endregion

        #region Index
        /// <summary>
        /// Stays -1 unless it is set through the property, copied by the clone constructor, or
        /// passed to the ICadFile constructor together with a non-null file.
        /// </summary>
        private int index;
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
        #endregion
     
        #region ObjectType
        /// <summary>
        /// The copy constructor is the only constructor that assigns this, so it stays Unknown
        /// until it is set through the property.
        /// </summary>
        private CadObjectType objectType;
        public CadObjectType ObjectType
        {
            get { return objectType; }
            set { objectType = value; }
        }
        #endregion

        #region FileGraphics
        /// <summary>
        /// Null unless the file given to the ICadFile constructor also implements ICadGraphicsFile,
        /// or a value is set through the property.
        /// </summary>
        private ICadGraphicsFile fileGraphics;
        public ICadGraphicsFile FileGraphics
        {
            get { return fileGraphics; }
            set { fileGraphics = value; }
        }
        #endregion

        #region Content
        private string content;
        public string Content
        {
            get { return content; }
            set { content = value; }
        }
        #endregion
        #endregion


        #region Constructors
        public PartCadFile()
            : base(ItemType.PartCadFile)
        {
            partId = -1;
            fileType = CadFileType.Unknown;
            fileVersion = string.Empty;
            objectType = CadObjectType.Unknown;
            fileName = string.Empty;
            content = string.Empty;
            index = -1;
            fileGraphics = null;
        }

        public PartCadFile(int partId)
            : this()
        {
            this.partId = partId;            
        }

        /// <summary>
        /// An Unknown file type is ignored together with its version. For example, (5,
        /// CadFileType.Unknown, "2.0") yields partId 5, type Unknown and an empty version.
        /// </summary>
        public PartCadFile(int partId, CadFileType fileType, string fileVersion = "")
            : this(partId)
        {
            if (fileType != CadFileType.Unknown)
            {
                this.fileType = fileType;
                this.fileVersion = fileVersion;
            }
        }

        /// <summary>
        /// A null cadFile leaves every field except partId at its default, including index, even
        /// when an index is passed.
        /// </summary>
        public PartCadFile(int partId, ICadFile cadFile, string fileVersion = "", int index = -1)
            : this(partId)
        {
            if (cadFile != null)
            {
                fileType = cadFile.FileType;
                this.fileVersion = fileVersion;
                fileName = cadFile.FilePath;
                content = cadFile.FileContent;
                this.index = index;
                // The cast keeps a reference to the object passed in, not a copy, so later changes
                // to that object show through FileGraphics.
                if (cadFile is ICadGraphicsFile)
                {
                    fileGraphics = (ICadGraphicsFile)cadFile;
                }
            }
        }

        /// <summary>
        /// Chains to base(clone) rather than this(), so the fields start at their type defaults. A
        /// null string or graphics field in the source therefore stays null in the copy instead of
        /// becoming empty.
        /// </summary>
        public PartCadFile(PartCadFile clone)
            : base(clone)
        {
            partId = clone.PartId;
            fileType = clone.FileType;
            index = clone.Index;
            objectType = clone.ObjectType;
            if (clone.FileName != null)
            {
                // String.Clone returns the same instance, so the copy shares the string; strings
                // cannot be changed in place.
                fileName = (string)clone.FileName.Clone();
            }

            if(clone.FileVersion != null)
            {
                fileVersion = (string)clone.FileVersion.Clone();
            }

            if(clone.FileGraphics != null)
            {
                // Unlike the strings, the graphics go through their own Clone, and the result is
                // cast back to ICadGraphicsFile.
                fileGraphics = (ICadGraphicsFile)clone.FileGraphics.Clone();
            }

            if (clone.Content != null)
            {
                content = (string)clone.Content.Clone();
            }
        }
        #endregion


        #region Methods

        #region Override Object Clone
        public override object Clone()
        {
            return new PartCadFile(this);
        }
        #endregion

        /// <summary>
        /// Returns null when partId is negative or ItemCam3D is null. Otherwise it returns whatever
        /// Parts.GetItemById gives for the id.
        /// </summary>
        public Part GetPart()
        {
            if(partId > -1)
            {
                if (ItemCam3D != null)
                {
                    return ItemCam3D.ProjectStructure.Parts.GetItemById(partId);
                }
            }

            return null;
        }
        #endregion
    }
}
