/*
 * Serves as the base for every part tooling, carrying the id, part id, tooling type, status and
 * origin shared by the subclasses. Each shared value is written as an XML attribute, while
 * subclasses add their own child elements. The XmlInclude list lets XmlSerializer handle the
 * derived types wherever a _PartTooling is declared.
 */
using System;
using System.Xml.Serialization;

using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    #region Class

    /// <summary>
    /// XmlSerializer can only write or read a subclass through a _PartTooling reference if that
    /// subclass is listed here, so a new tooling class must be added to this list.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(_PartContour))]
	[XmlInclude(typeof(_PartBreak))]
	[XmlInclude(typeof(_PartHole))]
	[XmlInclude(typeof(_PartScribing))]
	[XmlInclude(typeof(_PartLeadcut))]
	[XmlInclude(typeof(_PartMilling))]
	[XmlInclude(typeof(_PartToolPath))]
	[XmlInclude(typeof(_PartMarking))]
	[XmlInclude(typeof(_PartMacro))]
    [XmlInclude(typeof(_PartFold))]
    [XmlInclude(typeof(_PartChamfer))]
    [XmlInclude(typeof(_PartCambering))]
    [XmlInclude(typeof(_PartShortening))]
    public class _PartTooling
    {
        #region protected

        /// <summary>
        /// Protected, so subclasses can read and set the shared values directly.
        /// </summary>
        protected Int32          id;
        
        protected Int32          partId;

        protected ToolingType	 toolingType;

        protected ToolingStatus	 status;

        protected ToolingOrigin	 origin;

        #endregion protected

        #region Public Properties

        /// <summary>
        /// Attributes rather than elements keep these values on the tooling's own start tag.
        /// </summary>
        [XmlAttribute("id")]
        public Int32 Id
        {
            get { return id; }
            set { id = value; }
        }
        
        [XmlAttribute("partId")]
        public Int32 PartId
        {
            get { return partId; }
            set { partId = value; }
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

        #endregion Public Properties

        #region constructors

        /// <summary>
		///		Default constructor
		/// </summary>
        public _PartTooling() 
		{
			// Id and PartId start at -1 until set, so a tooling read from XML without these
			// attributes keeps -1.
			id          = -1;
            
            partId      = -1;

			toolingType = ToolingType.Unknown;

			// Status starts as Normal, while type and origin start as Unknown.
			status      = ToolingStatus.Normal;

			origin      = ToolingOrigin.Unknown;
		}

        #endregion constructors
    }

    #endregion Class
}
