/*
 * Holds the id, owning assembly id, tooling type, status and origin shared by assembly toolings,
 * each as a plain read/write property that XmlSerializer writes as an attribute, not a child
 * element. The XmlInclude lets a reference typed as this class hold an _AssemblyWeld, which the
 * serializer then marks with an xsi:type attribute.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    using System.Xml.Serialization;

    [XmlInclude(typeof(_AssemblyWeld))]
    public class _AssemblyTooling
    {
        #region Constructors
        /// <summary>
        /// XmlSerializer builds objects through this public parameterless constructor and then sets
        /// only what the XML holds, so these values remain for any attribute missing from the
        /// input.
        /// </summary>
        public _AssemblyTooling()
        {
            // Both ids start at -1 rather than 0 until a caller or the XML assigns them.
            id = -1;
            assemblyId = -1;
            toolingType = ToolingType.Unknown;
            status = ToolingStatus.Normal;
            origin = ToolingOrigin.Unknown;
        }
        #endregion

        #region Fields
        protected int id;

        protected int assemblyId;

        protected ToolingType toolingType;

        protected ToolingStatus status;

        protected ToolingOrigin origin;
        #endregion

        #region Properties
        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute("assemblyId")]
        public int AssemblyId
        {
            get { return assemblyId; }
            set { assemblyId = value; }
        }

        [XmlAttribute("toolingType")]
        public ToolingType ToolingType
        {
            get { return toolingType; }
            set { toolingType = value; }
        }

        [XmlAttribute("status")]
        public ToolingStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        [XmlAttribute("origin")]
        public ToolingOrigin Origin
        {
            get { return origin; }
            set { origin = value; }
        }
        #endregion
    }
}
