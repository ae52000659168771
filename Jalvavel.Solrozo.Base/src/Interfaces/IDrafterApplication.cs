using System;
using System.Collections.Generic;

using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    public delegate void IniFileConvertedEventHandler(string iniFilePath);
    public delegate void PartConvertedEventHandler(string partGuid, string partName, Enums.ExportPartResult exportPartResult, List<RemoteTool> partTools);

    public interface IDrafterApplication : IActcutBaseApplication, IDisposable
    {
        event IniFileConvertedEventHandler IniFileConverted;
        event PartConvertedEventHandler PartConverted;
 
        /// <summary>
        /// Methode de convertion customisee 
        /// </summary>
        bool CustomizedMethod { get; set; }        

        /// <summary>
        /// Convertit un fichier *.ini en fichier *.dpr
        /// </summary>
        /// <param name="iniFilePaths">Chemin complet du fichier *.ini.</param>
        /// <param name="dprOutputPath">Chemin de sortie des fichiers *.dpr.<para>Si null, créer le fichier *.dpr à côté du fichier *.ini</para></param>
        /// <param name="dprFileUpdater">dictionnaire iniFilePath, List des actions qui vont jouer sur ce processus de creation de fichier (pont bracket, etc)</param>
        void ConvertIniToDpr(string[] iniFilePaths, string dprOutputPath, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater = null, GenericToolList toolList = null);
        void ExportPartToSolrozoCam(string partGuid, string partCam3DBuffer, bool force, SolrozoCamDrafterToolingGrants toolingGrants, string materialCodeName, List<ValvoNia.Base.StartingPoint> bradavanStartingPoints);
        void Export3DFileToSolrozoCam(string partGuid, string filePath, string materialCodeName, double partThickness);
        bool PartExists(string partGuid);
        bool OffcutExists(string offcutGuid);
        void ExportOffcutToSolrozoCam(string offcutGuid, string plateContour, string materialCodeName, double thickness);
        bool SetCurrentMachine(string wsName, bool is3DMachine = false);
        void DeletePart(string partGuid);
        void RotatePart(string path, string partGuid, double angle);
        void DeleteOffcuts(List<string> deletedOffcuts);
    }
}
