/*
 * Holds the import settings for profile, material and folding parameters, each as an
 * ImportOptionValue, and always refuses deletion of the imported files. Each setting also has an
 * int view over the same field. The int views are excluded from XML serialization, so only the
 * enum forms are written and read.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Data.Cam3D.Import
{
    [System.Serializable]//xmlSerialize
    public class ImportOptions:ElnoRa.Link.LinkImportFilesOptions
    {
        #region Properties
        /// <summary>
        /// Fixed to false for this import, whatever the base class would otherwise report.
        /// </summary>
        public override bool CanDeleteImportedFiles { get { return false; } }

        private ImportOptionValue importProfile;
        public ImportOptionValue ImportProfile
        {
            get
            {
                return importProfile;
            }
            set
            {
                importProfile = value;
            }
        }
        private ImportOptionValue importMaterial;
        public ImportOptionValue ImportMaterial
        {
            get
            {
                return importMaterial;
            }
            set
            {
                importMaterial = value;
            }
        }
        private ImportOptionValue importFoldingParameters;
        public ImportOptionValue ImportFoldingParameters
        {
            get
            {
                return importFoldingParameters;
            }
            set
            {
                importFoldingParameters = value;
            }
        }

        /// <summary>
        /// The int view casts in both directions without range checks, so any int is accepted and
        /// stored, even one with no named ImportOptionValue.
        /// </summary>
        [XmlIgnore]
        public int ImportProfileInt
        {
            get
            {
                return (int)importProfile;
            }
            set
            {
                importProfile =(ImportOptionValue) value;
            }
        }
        [XmlIgnore]
        public int ImportMaterialInt
        {
            get
            {
                return (int)importMaterial;
            }
            set
            {
                importMaterial = (ImportOptionValue)value;
            }
        }
        [XmlIgnore]
        public int ImportFoldingParametersInt
        {
            get
            {
                return (int)importFoldingParameters;
            }
            set
            {
                // Goes through the property rather than the field, which has the same effect
                // because that setter only assigns.
                ImportFoldingParameters = (ImportOptionValue)value;
            }
        }
        #endregion

    }
}
