/*
 * Options for the StruCAD import: the unit, the conversion flags passed to ConvertToCam, and the
 * Nomenclature flag that turns on Import's second pass. It extends the file-import options and
 * always allows imported files to be deleted.
 */
using System;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    /// <summary>
    /// Import saves these options as text through LinkDllLoader.Serialize and reads them back with
    /// Deserialize.
    /// </summary>
    [Serializable()]
    public class ImportOptions : LinkImportFilesOptions
    {
        #region Properties (7)

        public Unite Unit
        {
            get { return this.unit; }
            set { this.unit = value; }
        }

        /// <summary>
        /// Returning true lets DeleteImportedFiles take effect; Import then deletes each converted
        /// .cam file and its .ens companion.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get
            {
                return true;
            }
        }

        public bool DeletePointing
        {
            get { return this.deletePointing; }
            set { this.deletePointing = value; }
        }

        public bool InverseMacro
        {
            get { return this.inverseMacro; }
            set { this.inverseMacro = value; }
        }

        public bool ReturnU
        {
            get { return this.returnU; }
            set { this.returnU = value; }
        }

        public bool Nomenclature
        {
            get { return this.nomenclature; }
            set { this.nomenclature = value; }
        }

        #endregion Properties

        #region Fields (5)

        /// <summary>
        /// The unit is taken from the global setting when the object is built; Import overrides it
        /// again whenever UniteDefaut is set.
        /// </summary>
        private Unite unit = Param.Unite;
        private bool deletePointing;
        private bool inverseMacro = true;
        private bool returnU;
        /// <summary>
        /// On by default, so unless it is turned off, Import rewrites the assembly name and
        /// quantities of each entity after conversion.
        /// </summary>
        private bool nomenclature = true;

        #endregion Fields
    }
}
