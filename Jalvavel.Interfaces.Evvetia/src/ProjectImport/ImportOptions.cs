/*
 * Serializable settings for the Evvetia job import. They hold the target unit and the drawing and
 * assembly names that are written into every CAM header, and they fall back to defaults when no
 * saved options can be read.
 */
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;

namespace Jalvavel.Interfaces.Evvetia.ProjectImport
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        #region Members Variables

        /// <summary>
        /// The default comes from the global unit each time an instance is created.
        /// </summary>
        private Unite unit = Param.Unite;
        private string drawingName = "A_00";
        private string assemblyName = "A_00";

        #endregion Members Variables

        #region Constructors

        public ImportOptions()
        {
        }

        #endregion Constructors
        #region Properties
        /// <summary>
        /// Always reports false for this import type.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get
            {
                return false;
            }
        }
        public Unite Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        public string DrawingName
        {
            get { return drawingName; }
            set { drawingName = value; }
        }
        public string AssemblyName
        {
            get { return assemblyName; }
            set { assemblyName = value; }
        }

        #endregion Properties
    }
}
