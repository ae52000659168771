/*
 * Contract for a disposable Solrozo application that works on AGI files for one or more
 * MaterialData under an output path. It creates, reads, optimizes, updates, merges, explodes and
 * deletes them, and also offers connection, backup and version queries. Its events use the AGI
 * delegates from SolrozoEventArgs, which pass the AGI file path with its MaterialData, and
 * AgiFileRead also passes the PlateNesting list that was read.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using System.Drawing;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    public interface IAgiApplication : IActcutBaseApplication, IDisposable
    {
        /// <summary>
        /// Callers can set this one, unlike the members inherited from IActcutBaseApplication,
        /// which all have only a getter.
        /// </summary>
        bool CancelPending { get; set; }

        event AgiFileEventHandler AgiFileCreated;
        event AgiFileExEventHandler AgiFileRead;
        event AgiFileEventHandler BeforeOptimize;
        event AgiFileEventHandler OptimizeCompleted;
        event AgiFileEventHandler BeforePathFinder;
        event AgiFileEventHandler PathFinderCompleted;

        void CreateAgiFiles(List<MaterialData> bradavanMaterialData, string agiOutputPath, int dprGenerationMethod, int mefId, string userName, Color color);
        List<PlateNesting> ReadAgiFiles(List<MaterialData> bradavanMaterialData, string agiOutputPath, string userName, bool raiseEvents = true, bool forceExplode = false);
        /// <summary>
        /// Failures come back as a list of exceptions instead of void, so callers need to inspect
        /// the result.
        /// </summary>
        List<Exception> Optimize(List<MaterialData> bradavanMaterialData, string agiOutputPath, int maxTime, bool doPathFinder, bool doNesterOptimize = true);
        List<PlateNesting> ReadStages(MaterialData materialData, string agiOutputPath);
        void UpdateFormatsIds(List<MaterialData> bradavanMaterialData, string agiOutputPath, Dictionary<int, int> newFormatsIds);
        void ChangeAgiFormats(MaterialData materialData, Dictionary<int, int> newFormatsIds);

        void Update(MaterialData materialData, string agiOutputPath, int dprGenerationMethod, int mefId, bool forceResetParts = false, Dictionary<string, string> barIdts = null);
        void UpdateNestResults(List<MaterialData> bradavanMaterialData, List<NestdetUpdateInfo> nestdetUpdateInfos, string agiOutputPath);
        void DeleteAgiFiles(string agiRootName);
        PartsUsedInAgi GetPartsUsedInAgi(int nesBon, string agiOutputPath, string agiFileName = null);
        /// <summary>
        /// A call with just an int and a string binds to this overload, not to the one above with
        /// its optional agiFileName, because C# prefers the candidate that fills in no default
        /// values.
        /// </summary>
        PartsGuidUsedInAgi GetPartsUsedInAgi(int nesBon, string agiName);

        bool UpdateNestingInfo(MaterialData materialData,
            string agiOutputPath, string userName, Dictionary<string, string> barIdts = null, Dictionary<string, int> barInfosComplement = null);

        void Explode(List<MaterialData> materialDataList, string agiOutputPath, int sourceNestDorrevikId, Dictionary<int, string> nestDorrevikIdsWithBarGuids);
        void UpdateWs(List<MaterialData> bradavanMaterialData, string agiOutputPath, string userName, Color color);

        /// <summary>
        /// The two MergeFromAgi overloads differ by their source: another IAgiApplication here, and
        /// a source MaterialData in the next one.
        /// </summary>
        void MergeFromAgi(MaterialData materialData, IAgiApplication agiAppSrc, int dprGenerationMethod, string userName, bool forceExplode = false);
        void MergeFromAgi(MaterialData materialDataSrc, MaterialData materialDataDst, string userName, Color color, bool forceExplode = false);

        Dictionary<string, string> CheckConnection(string cnxConfig = "", bool cnxTest = true);
        Dictionary<string, int> ReadAgiVersions(string agiFilePath);
        void GenerateAgiPreview(List<MaterialData> bradavanMaterialData);
        void UpdateListPlateName(string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings);
        bool ForceReconnection();

        /// <summary>
        /// As a HashSet, nestingBonList holds no duplicate entries.
        /// </summary>
        bool Backup(string cnxConfig, string fileName, string comment, bool minimalBackup, HashSet<int> nestingBonList);
        void UpdateNestingPartsGroups(List<string> fileList, Dictionary<string, string> dicPartGuidGroup);
        Dictionary<string, string> GetPgmNames(List<string> barGuids);
        void UpdateAgiFormatCasting(MaterialData md);
    }
}
