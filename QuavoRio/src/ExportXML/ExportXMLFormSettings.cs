/*
 * Holds three form values (an export mode, a flag for exporting into the model folder, and an
 * export path) that XmlSerializer writes under a FormSettings root in a fixed element order. The
 * constructor supplies the defaults, and Clone gives the independent copy that
 * ExportXMLSettings.LoadFrom takes from another settings object.
 */
using System;
using System.Xml.Serialization;

namespace QuavoRio.ExportXML
{
    /// <summary>
    /// Form Settings
    /// </summary>
    [XmlRoot("FormSettings")]
    public class ExportXMLFormSettings : ICloneable
    {
        private ModelExportType modelExport;
        /// <summary>
        /// Only this element declares an explicit XML namespace, so a stored ModelExport element
        /// must carry that namespace or XmlSerializer skips it and the constructor default stays.
        /// </summary>
        [XmlElement("ModelExport", Order = 1, Namespace = "QuavoRio.ExportXML")]
        public ModelExportType ModelExport
        {
            get { return modelExport; }
            set { modelExport = value; }
        }

        private Boolean exportInModelFolder;
        [XmlElement("ExportInModelFolder", Order = 2)]
        public Boolean ExportInModelFolder
        {
            get { return exportInModelFolder; }
            set { exportInModelFolder = value; }
        }

        private String exportPath;
        [XmlElement("ExportPath", Order = 3)]
        public String ExportPath
        {
            get { return exportPath; }
            set { exportPath = value; }
        }

        #region Constructor
        /// <summary>
        /// FormExportOption Constructor
        /// </summary>
        public ExportXMLFormSettings()
        {
            modelExport = ModelExportType.NoModelExport;
            // Starting from String.Empty rather than null matters because Clone calls
            // exportPath.Clone() and would throw on null.
            exportPath = String.Empty;
            exportInModelFolder = true;
        }
        #endregion

        /// <summary>
        /// Clone fonction
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone already copies the enum and boolean values, so only the path is
            // handled separately below.
            ExportXMLFormSettings FormSettings = (ExportXMLFormSettings)this.MemberwiseClone();
            FormSettings.ExportPath = (String)this.exportPath.Clone();
            return FormSettings;
        }
    }
}
