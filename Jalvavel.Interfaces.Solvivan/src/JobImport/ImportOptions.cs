/*
 * Holds the settings for importing Solvivan job files: the length unit, DSTV reading flags,
 * options for how parts and the MEF are handled, and PLM-related flags. The DSTV properties pass
 * straight through to an internal DstvOptions object. The constructor creates that object, so
 * those properties work right after construction. Two flags are excluded from XML, and the
 * file-deletion permission has no setter. These values therefore come from the constructor,
 * SetProperties or direct assignment rather than from stored settings.
 */
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Dstv;

using System;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Solvivan.JobImport
{
    [System.Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        #region Members

        /// <summary>
        /// Set only by SetProperties; the overriding property is get-only, so it is not restored
        /// from XML.
        /// </summary>
        private bool canDeleteImportedFiles;
        public override bool CanDeleteImportedFiles { get { return canDeleteImportedFiles; } }
        /// <summary>
        /// Param.Unite is read once, when the object is created.
        /// </summary>
        private Unite unit = Param.Unite;
        public Unite Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        #endregion
        #region Properties
        #region Dstv

        /// <summary>
        /// Backing object for every DSTV property below. Being internal, its values reach XML only
        /// through those wrapper properties. Each wrapper reads or writes it directly, so it must
        /// not be null.
        /// </summary>
        internal DstvOptions dstvOption;

        public bool Scribing
        {
            get { return this.dstvOption.Scribing; }
            set { this.dstvOption.Scribing = value; }
        }
        public bool Scribing_ko
        {
            get { return this.dstvOption.ScribingKo; }
            set { this.dstvOption.ScribingKo = value; }
        }
        public bool DeleteMarking
        {
            get { return this.dstvOption.DeleteMarking; }
            set { this.dstvOption.DeleteMarking = value; }
        }
        public bool DeletePointing
        {
            get { return dstvOption.DeletePointing; }
            set { this.dstvOption.DeletePointing = value; }
        }
        public bool IgnoreChamfers
        {
            get { return dstvOption.IgnoreChamfers; }
            set { this.dstvOption.IgnoreChamfers = value; }
        }
        public bool TopFlangeClockwiseRadius
        {
            get { return dstvOption.TopFlangeClockwiseRadius; }
            set { this.dstvOption.TopFlangeClockwiseRadius = value; }
        }
        /// <summary>
        /// The setter replaces the list inside dstvOption with the given one rather than copying
        /// its items.
        /// </summary>
        public SortableBindingList<PrefixCategoryLink> PrefixCategoryLinkList
        {
            get { return this.dstvOption.PrefixCategoryLinkList; }
            set { this.dstvOption.PrefixCategoryLinkList = value; }
        }
        #endregion
        #region Sd projet

        private bool createPartsIfNoDSTV;
        public bool CreatePartsIfNoDSTV
        {
            get { return createPartsIfNoDSTV; }
            set { createPartsIfNoDSTV = value; }
        }
        private bool deleteExistingMEF;
        public bool DeleteExistingMEF
        {
            get { return deleteExistingMEF; }
            set { deleteExistingMEF = value; }
        }
        private bool ignoreCNCPart;
        public bool IgnoreCNCPart
        {
            get { return ignoreCNCPart; }
            set { ignoreCNCPart = value; }
        }
        private bool optimizeShape;
        public bool OptimizeShape
        {
            get { return optimizeShape; }
            set { optimizeShape = value; }
        }

        #endregion
        #region Plm

        private bool createWebLog;
        public bool CreateWebLog
        {
            get { return createWebLog; }
            set { createWebLog = value; }
        }
        private bool noDeleteTmpCamFileBefore;
        /// <summary>
        /// Excluded from XML, so every new instance, including one built while loading settings,
        /// starts with false.
        /// </summary>
        [XmlIgnore]
        public bool NoDeleteTmpCamFileBefore
        {
            get { return noDeleteTmpCamFileBefore; }
            set { noDeleteTmpCamFileBefore = value; }
        }
        private bool deleteExistingMEFVisible;
        /// <summary>
        /// Also excluded from XML; the constructor sets it to true, so a loaded instance has true
        /// until SetProperties or the setter changes it.
        /// </summary>
        [XmlIgnore]
        public bool DeleteExistingMEFVisible
        {
            get { return deleteExistingMEFVisible; }
            set { deleteExistingMEFVisible = value; }
        }
        private bool increaseProjectQty;
        /// <summary>
        /// Increase project qty when there is an existing part with the same mark id
        /// </summary>
        public bool IncreaseProjectQty
        {
            get { return increaseProjectQty; }
            set { increaseProjectQty = value; }
        }
        #endregion

        #endregion

        #region Ctor

        /// <summary>
        /// Creates the DSTV backing object before anything else, because the DSTV wrapper
        /// properties depend on it; IncreaseProjectQty is set to false, the same as its field
        /// default.
        /// </summary>
        public ImportOptions()
        {
            this.dstvOption = new DstvOptions();
            this.DeleteExistingMEFVisible = true;
            this.IncreaseProjectQty = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the two values that XML does not restore; deleteExistingMEFVisible defaults to
        /// true, so a call with only the first argument also sets that flag back to true.
        /// </summary>
        internal void SetProperties(bool canDeleteImportedFiles, bool deleteExistingMEFVisible = true)
        {
            this.canDeleteImportedFiles = canDeleteImportedFiles;
            this.DeleteExistingMEFVisible = deleteExistingMEFVisible;
        }
        #endregion

    }
}
