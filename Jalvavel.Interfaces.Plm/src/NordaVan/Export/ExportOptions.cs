/*
 * Holds export settings as a serializable object extending LinkOptions, with plain get/set
 * properties over private fields. The constructor fills in the DSTV export and auto-mark options;
 * the other reference fields start null until assigned.
 */
using ValvoNia.Cad;
using Core = ValvoNia;
using Jalvavel.Processes.Api.Model.Link;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    [System.Serializable]
    public class ExportOptions : LinkOptions
    {
        private CN cnc;
        private STP setup;
        private string directory;
        private bool directoryAff, rotateUneqAng;
        private bool filterProfMat;
        private int roundVal;
        Core.Cad.AutoMark.Options autoMarkOptions;
        Core.Cad.Dstv.Export.DstvExportOptions export;
        
        private ManualSetupResult manualSetup;

        /// <summary>
        /// Export and AutoMarkOptions are non-null on a new instance, so callers can set their
        /// members without creating them first.
        /// </summary>
        public ExportOptions()
        {
            export = new ValvoNia.Cad.Dstv.Export.DstvExportOptions();
            autoMarkOptions = new Core.Cad.AutoMark.Options();
        }          
        public CN CNC { get => cnc; set => cnc = value; }
        /// <summary>
        /// Excluded from XML so the value is written only once, through CNC; setting it casts the
        /// int back onto CNC.
        /// </summary>
        [XmlIgnore()]
        public int CNCInt { get => (int)CNC; set => CNC = (CN)value; }
        public string Directory { get => directory; set => directory = value; }
        public bool DirectoryAff { get => directoryAff; set => directoryAff = value; }
        public bool RotateUnequalAngles { get => rotateUneqAng; set => rotateUneqAng = value; }
        public STP Setup { get => setup; set => setup = value; }
        public Core.Cad.Dstv.Export.DstvExportOptions Export { get => export; set => export = value; }
        public ManualSetupResult ManualSetup { get => manualSetup; set => manualSetup = value; }
        public Core.Cad.AutoMark.Options AutoMarkOptions { get => autoMarkOptions; set => autoMarkOptions = value; }
        /// <summary>
        /// Same pattern as CNCInt: Setup is the serialized form and this int view casts to and from
        /// it.
        /// </summary>
        [XmlIgnore()]
        public int STPInt { get => (int)Setup; set => Setup = (STP)value; }
        public bool FilterProfileMaterial { get => filterProfMat; set => filterProfMat = value; }
        /// <summary>
        /// Stored as given, with no range check here.
        /// </summary>
        public int RoundValue { get => roundVal; set => roundVal = value; }
    }
}
