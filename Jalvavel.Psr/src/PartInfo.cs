using System.Xml.Serialization;

namespace Jalvavel.Psr
{
    /// <summary>
    /// Beinhaltet Linking information zur internen Hauptliste wo das Profil beinhaltet ist
    /// </summary>
    [System.Serializable]
    public class PartInfo
    {
        /// <summary>
        /// ID des Rückmeldung einzelnes Bauteil (NC-Programm (Part))
        /// </summary>
        private int feedbackId;

        private string project;

        private string drawing;

        private string assembly;

        /// <summary>
        /// Bauteil name dessen einzelne Stab das Teil gehört.
        /// </summary>
        private string part;

        private string itemCode;

        /// <summary>
        /// Baugruppen global User Id to link this part to the internal main list
        /// of Problems
        /// </summary>
        private GuidInfoPsr assemblyGuid;

        /// <summary>
        /// Bauteil global User Id to link this part to the internal main list
        /// of Problems
        /// </summary>
        private GuidInfoPsr partGuid;

        /// <summary>
        /// ID des Rückmeldung einzelnes Bauteil (NC-Programm (Part))
        /// </summary>
        [XmlElement("FeedbackId")]
        public int FeedbackId
        {
            get => feedbackId;
            set => feedbackId = value;
        }

        [XmlElement("Project")]
        public string Project
        {
            get => project;
            set => project = value;
        }

        [XmlElement("Drawing")]
        public string Drawing
        {
            get => drawing;
            set => drawing = value;
        }

        [XmlElement("Assembly")]
        public string Assembly
        {
            get => assembly;
            set => assembly = value;
        }

        [XmlElement("Part")]
        public string Part
        {
            get => part;
            set => part = value;
        }

        [XmlElement("ItemCode")]
        public string ItemCode
        {
            get => itemCode;
            set => itemCode = value;
        }

        [XmlElement("AssemblyGuid")]
        public GuidInfoPsr AssemblyGuid
        {
            get => assemblyGuid;
            set => assemblyGuid = value;
        }

        [XmlElement("PartGuid")]
        public GuidInfoPsr PartGuid
        {
            get => partGuid;
            set => partGuid = value;
        }
        #region Constructors
        /// <summary>
        /// -1 marks "no feedback id yet"; ShouldSerializeFeedbackId only writes values above zero,
        /// so both -1 and 0 are left out of the XML.
        /// </summary>
        public PartInfo()
        {
            FeedbackId = -1;
        }
        #endregion Constrctors

        #region Serialization Helpers

        /// <summary>
        /// Treats both null and an empty GuidInfoPsr as absent, so an empty guid object never
        /// reaches the XML.
        /// </summary>
        public bool HasAssemblyGuid()
        {
            return (AssemblyGuid != null && !AssemblyGuid.IsEmpty());
        }

        public bool HasPartGuid()
        {
            return (PartGuid != null && !PartGuid.IsEmpty());
        }

        /// <summary>
        /// Whitespace-only item codes are omitted like null.
        /// </summary>
        public bool ShouldSerializeItemCode()
        {
            return !string.IsNullOrWhiteSpace(ItemCode);
        }

        /// <summary>
        /// Delegates to HasPartGuid so the serialization rule and callers asking about the guid use
        /// the same test.
        /// </summary>
        public bool ShouldSerializePartGuid()
        {
            return HasPartGuid();
        }

        public bool ShouldSerializeAssemblyGuid()
        {
            return HasAssemblyGuid();
        }
        public bool ShouldSerializeFeedbackId()
        {
            return FeedbackId>0;
        }

        #endregion

        #region Public Overrides

        /// <summary>
        /// Display text is built from project, drawing, assembly and part only; ItemCode, the guids
        /// and FeedbackId do not change it.
        /// </summary>
        public override string ToString()
        {
            return ValvoNia.Base.Tools.StringFunctions.GetPartDisplayName(Project, Drawing, Assembly, Part);
        }
        #endregion Public Overrides

    }
}
