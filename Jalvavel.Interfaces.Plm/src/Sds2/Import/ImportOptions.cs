/*
 * Holds the SDS2 import settings: the DSTV reading options passed to DstvFile, and the unit
 * applied to each imported shape. It also declares that imported files cannot be deleted after
 * import.
 */
using System;
using ElnoRa.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Dstv;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.Sds2.Import
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        #region Attributs

        private DstvOptions dstv;

        #endregion

        #region Propriétés

        /// <summary>
        /// Options de lecture de fichier DSTV
        /// </summary>
        public DstvOptions Dstv
        {
            get { return dstv; }
            set { dstv = value; }
        }

        public override bool CanDeleteImportedFiles
        {
            get { return false; }
        }
        #endregion Propriétés

        #region Constructeurs

        /// <summary>
        /// Constructeur.
        /// </summary>
        public ImportOptions()
            : base()
        {
            // Created here, so Dstv is not null on a freshly constructed instance.
            dstv = new DstvOptions();
        }

        #endregion

        /// <summary>
        /// Accède à l'unité 
        /// </summary>
        public Unite Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// Defaults to the global unit read when the instance is created. Import may override it
        /// again when the default-unit setting is on.
        /// </summary>
        private ValvoNia.Base.Enums.Unite unit =  ValvoNia.Base.Param.Unite;

    }
}
