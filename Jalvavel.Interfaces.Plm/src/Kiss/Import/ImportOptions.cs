/*
 * Holds the settings for an import as a serializable options object derived from
 * LinkImportFilesOptions, each setting exposed as a read/write property over a private field.
 * Field initializers and the constructor set the defaults: DSTV use, file checking and
 * project-name checking are on; DSTV file checking and both sequence options are off; the prefix
 * lists are empty; the property-mapping list is empty; the blueprint subfolder is "Blueprints".
 * The nested DSTV options and the PropertyMapping list are part of the object graph that is
 * XML-serialized with it.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using DstvImportOptions = Jalvavel.Interfaces.Plm.Dstv.Import.ImportOptions;
using ElnoRa.Link;
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// Only the field initializer sets this; the constructor leaves it as "Blueprints".
        /// </summary>
        private string blueprintSubFolder = "Blueprints";
        /// <summary>
        /// The constructor never assigns this, so it starts as false, unlike CheckFile and
        /// CheckProjectName, which the constructor sets to true.
        /// </summary>
        private bool checkDstvFiles;
        private bool checkFile;
        private bool checkProjectName;
        private DstvImportOptions dstv;
        private string ignorePrefixList;
        private SortableBindingList<PropertyMapping> properties;
        private string platePrefixList;
        private string productPrefixList;
        /// <summary>
        /// Copied from Param.Unite when the options object is constructed.
        /// </summary>
        private Unite unit = Param.Unite;
        private bool useDstv;
        private bool useSequencesForDrawings;
        private bool useSequencesForPhasesAndJobs;

        public ImportOptions()
        {
            // A fresh DSTV options object is created so Dstv is not null by default, but the
            // setter accepts any value, including null.
            dstv = new DstvImportOptions();
            checkFile = true;
            // The prefix lists start as empty strings rather than null.
            platePrefixList = string.Empty;
            ignorePrefixList = string.Empty;
            productPrefixList = string.Empty;
            useDstv = true;
            checkProjectName = true;
            useSequencesForDrawings = false;
            useSequencesForPhasesAndJobs = false;
            // Starts empty, and the setter replaces the whole list without a null check.
            properties = new SortableBindingList<PropertyMapping>();
        }

        /// <summary>
        /// XmlSerializer writes and reads this property as a DstvImportOptions element in the given
        /// XML namespace instead of an element named Dstv.
        /// </summary>
        [XmlElement(ElementName = "DstvImportOptions", Namespace = "Jalvavel.Interfaces.Dstv.Import")]
        public DstvImportOptions Dstv
        {
            get { return dstv; }
            set { dstv = value; }
        }

        /// <summary>
        /// Always false for these options, whatever the base class would report.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get { return false; }
        }

        public Unite Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public bool CheckFile
        {
            get { return checkFile; }
            set { checkFile = value; }
        }

        public string PlatePrefixList
        {
            get { return platePrefixList; }
            set { platePrefixList = value; }
        }

        public string IgnorePrefixList
        {
            get { return ignorePrefixList; }
            set { ignorePrefixList = value; }
        }

        public string ProductPrefixList
        {
            get { return productPrefixList; }
            set { productPrefixList = value; }
        }

        public bool UseDstv
        {
            get { return useDstv; }
            set { useDstv = value; }
        }

        public bool CheckDstvFiles
        {
            get { return checkDstvFiles; }
            set { checkDstvFiles = value; }
        }

        public bool CheckProjectName
        {
            get { return checkProjectName; }
            set { checkProjectName = value; }
        }

        public bool UseSequencesForDrawings
        {
            get { return useSequencesForDrawings; }
            set { useSequencesForDrawings = value; }
        }

        public bool UseSequencesForPhasesAndJobs
        {
            get { return useSequencesForPhasesAndJobs; }
            set { useSequencesForPhasesAndJobs = value; }
        }

        public SortableBindingList<PropertyMapping> Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        public string BlueprintSubFolder
        {
            get { return blueprintSubFolder; }
            set { blueprintSubFolder = value; }
        }
    }
}
