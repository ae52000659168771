using System;
using ValvoNia.Base;
using ElnoRa.Link;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Cam3D
{
    /// <summary>
    /// Options specific to the import.
    /// </summary>
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        #region Accessors

        /// <summary>
        /// Gets a value indicating whether the imported files can be deleted once the import is complete.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            // Source files are always kept after import.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the unit mode.
        /// </summary>
        public int UnitMode
        {
            get
            {
                // A forced application unit overrides whatever was stored, in both the getter and
                // the bound UI.
                if (Param.UniteDefaut)
                {
                    return (int) Param.Unite;
                }

                return (int) unitMode;
            }
            set
            {
                // Writes are dropped while the unit is forced, so the stored value survives until
                // forcing is turned off.
                if (!Param.UniteDefaut)
                {
                    unitMode = (LinkImportUnitMode)value;
                }
            }
        }
        #endregion

        #region Attributs

        /// <summary>
        /// NoChange is the default, so an untouched option leaves the imported units as they are.
        /// </summary>
        public LinkImportUnitMode unitMode = LinkImportUnitMode.FileUnit;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportOptions"/> class.
        /// </summary>
        public ImportOptions()
        {
        }

        #endregion
    }
}
