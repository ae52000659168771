/*
 * Holds the NDT inspection, process and free reference text for a weld's tail, each written as a
 * child element; _AssemblyWeld creates one in its constructor, so Tail is non-null on a new weld.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class _AssemblyWeldTail
    {
        #region Constructors
        /// <summary>
        /// Both enums start at None and the text at an empty string, so a new tail writes an empty
        /// ReferenceText element rather than omitting it.
        /// </summary>
        public _AssemblyWeldTail()
        {
            ndtInspection = AssemblyWeldNdtInspection.None;
            process = AssemblyWeldProcess.None;
            referenceText = String.Empty;
        }
        #endregion

        #region Fields
        private AssemblyWeldNdtInspection ndtInspection;

        private AssemblyWeldProcess process;

        private String referenceText;

        /// <summary>
        /// Left null by the constructor until a caller assigns it.
        /// </summary>
        private _AssemblyWeld weld;
        #endregion

        #region Properties
        [XmlElement("NdtInspection")]
        public AssemblyWeldNdtInspection NdtInspection
        {
            get { return ndtInspection; }
            set { ndtInspection = value; }
        }

        [XmlElement("Process")]
        public AssemblyWeldProcess Process
        {
            get { return process; }
            set { process = value; }
        }

        /// <summary>
        /// Assigning null here drops the element from output, and a later read then keeps the
        /// empty-string default.
        /// </summary>
        [XmlElement("ReferenceText")]
        public String ReferenceText
        {
            get { return referenceText; }
            set { referenceText = value; }
        }

        [XmlElement("Weld")]
        public _AssemblyWeld Weld
        {
            get { return weld; }
            set { weld = value; }
        }
        #endregion
    }
}
