/*
 * Holds the settings for a PNI parts import. The constructor always starts with fresh DSTV options
 * and picks the import mode from a stored application parameter. All other settings are left for
 * the caller to fill in.
 */
using System;
using Jalvavel.Pni;
using Core = ValvoNia;
using Data = NormeLin;

namespace Jalvavel.Processes.Plm.Pni
{
    public class PniPartsImporterArgs
    {
        /// <summary>
        /// Only the constructor sets this, so the mode is fixed once the object exists.
        /// </summary>
        public PniPartsImportMode ImportMode { get; private set; }
        public ProductionNestingIntegration Pni { get; set; }
        public bool CreatePartsIfNoDSTV { get; set; }
        public Data.Base.Profile.Profile_Table ProfileTable { get; set; }
        public Core.Cad.Dstv.DstvOptions DstvOptions { get; set; }
        public bool NoDeleteTmpCamFileBefore { get; set; }
        public Core.Base.Enums.Unite Unit { get; set; }

        public PniPartsImporterArgs()
        {
            DstvOptions = new Core.Cad.Dstv.DstvOptions();
            ImportMode = PniPartsImportMode.Default;
            // A stored value of 0, or a null value (which ?? turns into 0), switches to Assembly
            // mode; any other number keeps Default.
            if (Convert.ToInt32(Data.Base.Param.Param_Factory.ValeurParam("USE_IMPORT_PCE", 1) ?? 0) == 0)
                ImportMode = PniPartsImportMode.Assembly;
        }
    }
}
