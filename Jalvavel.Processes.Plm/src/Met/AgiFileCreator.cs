/*
 * Generates AGI files for the material data of one nesting pattern, handing the actual file
 * writing to an AGI application proxy for each workstation. OnRun first loads any nesting tables
 * the caller has not preset. It then takes the caller's material list or builds one from the
 * Nestdet table, and drops entries whose AGI file already exists unless Overwrite is set. Each
 * remaining entry is filled with stock plates, parts, gaps and nestings, and plate business
 * lengths can optionally be bound to stock. The entries are then grouped by workstation ID for
 * file creation and optional optimize and path finding. Proxy events drive the processed count,
 * the progress text and the MaterialDataProcessed event, and errors set a warning flag that makes
 * the run end in OnAborted.
 */
using Sp = Jalvavel;
namespace Jalvavel.Processes.Plm.Met
{
    using Jalvavel.Solrozo.Base.Model;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using NormeLin.Base.Equivalence;
    using NormeLin.Base.Location;
    using NormeLin.Base.Profile;
    using NormeLin.Base.Storage;
    using NormeLin.Plm.Bundle;
    using NormeLin.Plm.NestBar;
    using NormeLin.Plm.NestItem;
    using NormeLin.Plm.Nestdet;
    using NormeLin.Plm.PlateNesting;
    using NormeLin.Plm.WsPlateGap;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using NormeLin.Base.MaterialEquality;
    using ElnoRa;
    using NormeLin.Plm.Neststk;
    using NormeLin.Plm.WSPARAM;
    using NormeLin.Plm.Ws;
    using Jalvavel.Solrozo.Base.Helpers;
    using Jalvavel.Solrozo.Base.Interfaces;

    /// <summary>
    /// AGIファイル作成プロセス
    /// </summary>
    public class AgiFileCreator : ApplicationProcess
    {
        /// <summary>
        /// Edge gap data for the Nestdet IDs of the filtered materials. OnRun loads it before the
        /// fill loop and passes it to FillNestParts.
        /// </summary>
        private System.Data.DataTable gasketForm_double;
        /// <summary>
        /// Company plate gap table loaded in OnRun. It is used by FillNestGaps and by
        /// PlateBizLenToStock.
        /// </summary>
        private NormeLin.Plm.WsPlateGap.WsPlateGap_Table wsPlateGapTable;
        /// <summary>
        /// Reset at the start of each run. The AGI error handler and the per-workstation catch set
        /// it, and after the run it triggers OnAborted.
        /// </summary>
        private bool withWarning; // Warningが発生しているかどうか
        private int nestingId;
        private int nestingNumber;
        /// <summary>
        /// When null at run time, OnRun builds the list from NestdetTable and NestingNumber and
        /// stores it here. The list therefore persists into later runs.
        /// </summary>
        private List<Jalvavel.Solrozo.Base.Model.MaterialData> materialDataToProcess;
        /// <summary>
        /// Loaded by GetNestingInformation only when the caller has not assigned it. It is kept
        /// between runs.
        /// </summary>
        private NormeLin.Plm.Nestdet.Nestdet_Table nestdetTable; // NestDetテーブル
        private NormeLin.Plm.NestBar.NestBar_Table nestBarTable; // NestBarテーブル
        private NormeLin.Plm.NestItem.NestItem_Table nestItemTable; // NestItemテーブル
        /// <summary>
        /// Loaded when null and cleared in the finally block of every run, so each run reloads it
        /// unless the caller sets it again.
        /// </summary>
        private NormeLin.Plm.Neststk.Neststk_Table neststkTable; // Neststkテーブル
        private NormeLin.Base.Storage.Storage_Table storageTable; // Storageテーブル
        private NormeLin.Base.Location.Location_Table locationTable; // Locationテーブル
        /// <summary>
        /// Like the Neststk table, this is loaded when null and cleared after every run.
        /// </summary>
        private NormeLin.Plm.Bundle.Bundle_Table bundleTable; // Bundleテーブル
        private string agiOutputPath;
        private int wsId;
        /// <summary>
        /// When false, materials whose AGI file already exists in the output folder are skipped.
        /// </summary>
        private bool overwrite;
        /// <summary>
        /// Copied onto each material's Mode before its data is filled.
        /// </summary>
        private FileCreationMode mode;
        /// <summary>
        /// When true, PlateBizLenToStock runs over all filtered materials after the fill loop.
        /// </summary>
        private bool managePlateBizLen;
        /// <summary>
        /// Decides what happens to materials left without stock plates. Null makes the run fail,
        /// and otherwise those materials are dropped. Its ExcludedPlateBizLengths also go to
        /// PlateBizLenToStock.
        /// </summary>
        private NormeLin.Plm.PlateNesting.PlateParameter autoPlateParameters;
        private NormeLin.Base.Equivalence.Equivalence_Table equivalenceMaterialTable; // equivalenceのMaterialを扱うテーブル
        private NormeLin.Base.Equivalence.Equivalence_Table equivalenceProfileTable; // equivalenceのProfileを扱うテーブル
        private NormeLin.Base.Profile.Profile_Table plateProfileTable;
        private NormeLin.Base.MaterialEquality.MaterialEqualityList bradavanMaterialEquality; // 在庫比較用
        /// <summary>
        /// Set to false by the constructor. When true, each workstation group is also optimized and
        /// path-found after its files are created.
        /// </summary>
        private bool doNesterAndPathfinder;
        /// <summary>
        /// Invocation list behind MaterialDataProcessed. It is called once for each AGI file the
        /// proxy reports as created.
        /// </summary>
        private Jalvavel.Solrozo.Base.Interfaces.MaterialDataEventHandler materialDataProcessed;
        private int mefId;
        /// <summary>
        /// Passed to FillStockPlates with each material.
        /// </summary>
        private List<int> excludeStockdMatId; // 在庫検索から除外する素材ID
        private bool isRefreshAgi;
        /// <summary>
        /// Either supplied by the caller or created by the constructor from the nesting ID and
        /// mefId, so it is never null after construction.
        /// </summary>
        private NormeLin.Plm.PlateNesting.PlateNestingDataManager plateNestingDataManager;

        public override string Name
        {
            get { return "Sp.Processes.Plm.Met.AgiFileCreator"; }
        }

        public override string Text
        {
            get { return "AGI file creation process."; }
        }

        public int NestingId
        {
            get
            {
                return nestingId;
            }

            private set
            {
                nestingId = value;
            }
        }

        public int NestingNumber
        {
            get
            {
                return nestingNumber;
            }

            private set
            {
                nestingNumber = value;
            }
        }

        public List<Jalvavel.Solrozo.Base.Model.MaterialData> MaterialDataToProcess
        {
            get
            {
                return materialDataToProcess;
            }

            set
            {
                materialDataToProcess = value;
            }
        }

        public NormeLin.Plm.Nestdet.Nestdet_Table NestdetTable
        {
            get
            {
                return nestdetTable;
            }

            set
            {
                nestdetTable = value;
            }
        }

        public NormeLin.Plm.NestBar.NestBar_Table NestBarTable
        {
            get
            {
                return nestBarTable;
            }

            set
            {
                nestBarTable = value;
            }
        }

        public NormeLin.Plm.NestItem.NestItem_Table NestItemTable
        {
            get
            {
                return nestItemTable;
            }

            set
            {
                nestItemTable = value;
            }
        }

        public NormeLin.Plm.Neststk.Neststk_Table NeststkTable
        {
            get
            {
                return neststkTable;
            }

            set
            {
                neststkTable = value;
            }
        }

        public NormeLin.Base.Storage.Storage_Table StorageTable
        {
            get
            {
                return storageTable;
            }

            set
            {
                storageTable = value;
            }
        }

        public NormeLin.Base.Location.Location_Table LocationTable
        {
            get
            {
                return locationTable;
            }

            set
            {
                locationTable = value;
            }
        }

        public NormeLin.Plm.Bundle.Bundle_Table BundleTable
        {
            get
            {
                return bundleTable;
            }

            set
            {
                bundleTable = value;
            }
        }

        public string AgiOutputPath
        {
            get
            {
                return agiOutputPath;
            }

            private set
            {
                agiOutputPath = value;
            }
        }

        public int WsId
        {
            get
            {
                return wsId;
            }

            private set
            {
                wsId = value;
            }
        }

        public bool Overwrite
        {
            get
            {
                return overwrite;
            }

            set
            {
                overwrite = value;
            }
        }

        public FileCreationMode Mode
        {
            get
            {
                return mode;
            }

            set
            {
                mode = value;
            }
        }

        public bool ManagePlateBizLen
        {
            get
            {
                return managePlateBizLen;
            }

            set
            {
                managePlateBizLen = value;
            }
        }

        /// <summary>
        /// The public setter lets the caller supply the parameters, but only this class can read
        /// them.
        /// </summary>
        public NormeLin.Plm.PlateNesting.PlateParameter AutoPlateParameters
        {
            private get
            {
                return autoPlateParameters;
            }

            set
            {
                autoPlateParameters = value;
            }
        }

        public NormeLin.Base.Equivalence.Equivalence_Table EquivalenceMaterialTable
        {
            get
            {
                return equivalenceMaterialTable;
            }

            set
            {
                equivalenceMaterialTable = value;
            }
        }

        public NormeLin.Base.Equivalence.Equivalence_Table EquivalenceProfileTable
        {
            get
            {
                return equivalenceProfileTable;
            }

            set
            {
                equivalenceProfileTable = value;
            }
        }

        public NormeLin.Base.Profile.Profile_Table PlateProfileTable
        {
            get
            {
                return plateProfileTable;
            }

            set
            {
                plateProfileTable = value;
            }
        }

        public NormeLin.Base.MaterialEquality.MaterialEqualityList BradavanMaterialEquality
        {
            get
            {
                return bradavanMaterialEquality;
            }

            set
            {
                bradavanMaterialEquality = value;
            }
        }

        public bool DoNesterAndPathfinder
        {
            get
            {
                return doNesterAndPathfinder;
            }

            internal set
            {
                doNesterAndPathfinder = value;
            }
        }

        /// <summary>
        /// 処理が完了したmaterialdataのイベント。
        /// </summary>
        public event Jalvavel.Solrozo.Base.Interfaces.MaterialDataEventHandler MaterialDataProcessed
        {
            // Adds the handler without a lock. It combines the current list with the new handler
            // and publishes the result with CompareExchange, retrying when another thread changed
            // the field in between.
            add
            {
                Jalvavel.Solrozo.Base.Interfaces.MaterialDataEventHandler materialDataEventHandler;
                Jalvavel.Solrozo.Base.Interfaces.MaterialDataEventHandler materialDataEventHandler2 = materialDataProcessed;
                do
                {
                    materialDataEventHandler = materialDataEventHandler2;
                    Jalvavel.Solrozo.Base.Interfaces.MaterialDataEventHandler materialDataEventHandler3 = (Jalvavel.Solrozo.Base.Interfaces.MaterialDataEventHandler)Delegate.Combine(materialDataEventHandler, value);

                    materialDataEventHandler2 = System.Threading.Interlocked.CompareExchange(ref materialDataProcessed, materialDataEventHandler3, materialDataEventHandler);
                }
                while ((object)materialDataEventHandler2 != materialDataEventHandler);
            }

            // Same retry loop as add, but it publishes the list with the handler removed. Removing
            // a handler that is not present leaves the list unchanged.
            remove
            {
                Jalvavel.Solrozo.Base.Interfaces.MaterialDataEventHandler materialDataEventHandler;
                Jalvavel.Solrozo.Base.Interfaces.MaterialDataEventHandler materialDataEventHandler2 = materialDataProcessed;
                do
                {
                    materialDataEventHandler = materialDataEventHandler2;
                    Jalvavel.Solrozo.Base.Interfaces.MaterialDataEventHandler materialDataEventHandler3 = (Jalvavel.Solrozo.Base.Interfaces.MaterialDataEventHandler)Delegate.Remove(materialDataEventHandler, value);

                    materialDataEventHandler2 = System.Threading.Interlocked.CompareExchange(ref materialDataProcessed, materialDataEventHandler3, materialDataEventHandler);
                }
                while ((object)materialDataEventHandler2 != materialDataEventHandler);
            }
        }

        public int MefId
        {
            get
            {
                return mefId;
            }

            internal set
            {
                mefId = value;
            }
        }

        /// <summary>
        /// 使用対象が存在しない在庫がマッチ検索された場合にExcludeに追加する素材ID
        /// </summary>
        public List<int> ExcludeStockdMatId
        {
            get
            {
                return excludeStockdMatId;
            }

            set
            {
                excludeStockdMatId = value;
            }
        }

        public bool IsRefreshAgi
        {
            get
            {
                return this.isRefreshAgi;
            }

            set
            {
                this.isRefreshAgi = value;
            }
        }

        internal PlateNestingDataManager PlateNestingDataManager
        {
            get
            {
                return this.plateNestingDataManager;
            }

            private set
            {
                this.plateNestingDataManager = value;
            }
        }

        /// <summary>
        /// コンストラクラ。
        /// </summary>
        /// <param name="nestingId">ネスティングID</param>
        /// <param name="nestingNumber">パターン番号</param>
        /// <param name="agiOutputPath">AGIファイル生成パス。</param>
        /// <param name="mefId">端縁SchemaID</param>
        public AgiFileCreator(int nestingId, int nestingNumber, string agiOutputPath, int mefId, NormeLin.Plm.PlateNesting.PlateNestingDataManager plateNestingDataManager)
        {
            // The process cannot be cancelled through the base class flag. Cancellation is only
            // polled through CheckCancellationPending.
            this.CanCancel = false;
            this.TradStatus = false;
            this.NestingId = nestingId;
            this.NestingNumber = nestingNumber;
            this.AgiOutputPath = agiOutputPath;
            this.DoNesterAndPathfinder = false;
            this.MefId = mefId;
            // A null manager is replaced by a new one built from this nesting and mefId, so later
            // calls may dereference it freely.
            if (plateNestingDataManager == null)
            {
                this.PlateNestingDataManager = new PlateNestingDataManager(nestingId, mefId);
            }
            else
            {
                this.PlateNestingDataManager = plateNestingDataManager;
            }
        }

        /// <summary>
        /// キャンセルチェック。
        /// </summary>
        /// <returns>True:Cancel false:Continue.</returns>
        private bool CheckCancellationPending()
        {
            // When the base Cancel flag is set, this logs the request and raises OnCancelled.
            // Callers must return right away after it returns true.
            if (this.Cancel)
            {
                this.OnLog(LogEventType.Message, this.Text + "Cancellation pending...");
                OnCancelled("Cancelled by the user.");
                return true;
            }

            return false;
        }

        private int[] GetWsIdsFromMaterialDataList()
        {
            // Distinct workstation IDs of the preset material list, in first-seen order. For
            // example, WsIds 3, 3, 5 give [3, 5]. Null is returned when no list is set.
            if (MaterialDataToProcess != null)
            {
                return MaterialDataToProcess.Select(md => md.WsId).Distinct().ToArray();
            }
            return null;
        }

        /// <summary>
        /// NESTingNumberをKey又は指定してDATABASE内の全てのNeed Infomationを取得.
        /// </summary>
        private void GetNestingInformation()
        {
            // Runs before any factory call in this method.
            Jalvavel.Solrozo.Base.Helpers.ActcutManager.CheckContext();

            // Resets the processed counter that the AGI file created handler increments.
            this.NbProcessed = 0;
            if (this.NestdetTable == null)
            {
                this.NestdetTable = NormeLin.Plm.Nestdet.Nestdet_Factory.GetByNesId(this.nestingId, true, true);

                if (this.NestdetTable != null)
                {
                    // When the Nestdet factory leaves WsTable unset, the current company's
                    // workstations of type NestingType.None are attached instead.
                    if (this.NestdetTable.WsTable == null)
                    {
                        NestdetTable.WsTable = NormeLin.Plm.Ws.Ws_Factory.GetWsByCpyIDForType(CurrentCompany.ID, NestingType.None);
                    }
                }
            }

            if (this.NeststkTable == null)
            {
                // Receives the workstation IDs of a preset material list, or null when the list is
                // still to be built from Nestdet.
                this.NeststkTable = NormeLin.Plm.Neststk.Neststk_Factory.GetByNesIdWithPlateGaps(this.nestingId, GetWsIdsFromMaterialDataList(), false);
            }

            if (this.BundleTable == null)
            {
                this.BundleTable = Bundle_Factory.GetByNesId(this.nestingId);
            }
        }

        private bool NotExistAgiFile(Jalvavel.Solrozo.Base.Model.MaterialData md)
        {
            // The file name comes from the material itself and is resolved under AgiOutputPath.
            // The method returns true only when no file is at that path.
            string agiFileName = System.IO.Path.Combine(this.AgiOutputPath, md.GetFileName());
            bool existAgi = System.IO.File.Exists(agiFileName);

            return !existAgi;
        }

        private void TreatMaterialDataInAgiFileCreator(Jalvavel.Solrozo.Base.Model.MaterialData md)
        {
            // The delegate is copied to a local before the null test, so a handler removed on
            // another thread between the test and the call cannot leave a null delegate to invoke.
            Jalvavel.Solrozo.Base.Interfaces.MaterialDataEventHandler materialDataEventHandler = this.materialDataProcessed;

            if (materialDataEventHandler == null)
            {
                return;
            }

            materialDataEventHandler(md);
        }

        /// <summary>
        /// AGIファイルをインデント付きのXMLとして保存し直します。
        /// </summary>
        /// <param name="agiFileName">AGIファイルのパス</param>
        private void AdjustNamesOfSubPartsAndSubPlates(string agiFileName)
        {
            // Despite its name, this method only reloads the file and writes it back with
            // indentation. Node content is not changed.
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities referenced by the
            // file.
            doc.XmlResolver = null;
            doc.Load(agiFileName);

            StringBuilder sb = new StringBuilder();

            // The whole document is serialized into memory first, so the file is overwritten only
            // after formatting has finished.
            using (XmlTextWriter xtw = new XmlTextWriter(new System.IO.StringWriter(sb)))
            {
                xtw.Formatting = Formatting.Indented;

                doc.Save(xtw);
            }

            // Encoding.UTF8 with File.WriteAllText writes a byte order mark at the start of the
            // file.
            System.IO.File.WriteAllText(agiFileName, sb.ToString(), System.Text.Encoding.UTF8);
        }

        private void AutoCutAgi_AgiFileCreated(string fileName, MaterialData materialData)
        {
            // The count is saved before the MaterialDataProcessed handlers run and then set to
            // that value plus one, so a handler that changes NbProcessed does not affect it. For
            // example, a saved 2 becomes 3 and shows as "(3/5)" when NbTotal is 5.
            int nbProcessedTempo = NbProcessed;

            TreatMaterialDataInAgiFileCreator(materialData);

            NbProcessed = nbProcessedTempo + 1;

            OnLog(LogEventType.Debug, "AGI FILE CREATED. (" + fileName + ")");

            // どの素材のAGIファイル作成状況かイベント通知を受けるので、それをプログレスバーに表示
            OnProgressChanged(-1, string.Format("Creating AGI file : {0} ({1}/{2})", materialData, NbProcessed, NbTotal), null);
        }

        private void AutoCutAgi_AgiError(string error)
        {
            // Shows the error with a localized title, which blocks until the user closes it. The
            // warning flag then makes the run end in OnAborted.
            ElnoRa.MessageBox.Show(error, Traduction.TradWord("異常終了"));
            withWarning = true;
        }

        private void AutoCutAgi_BeforeOptimize(string fileName, MaterialData materialData)
        {
            // The optimize and path finder handlers report 0 percent at the start of a step and
            // 100 percent at its end, for each material.
            OnLog(LogEventType.Debug, "START OPTIMIZE AGI");
            OnProgressChanged(0, string.Format("Optimize : {0}", materialData), null);
        }

        private void AutoCutAgi_OptimizeCompleted(string fileName, MaterialData materialData)
        {
            OnLog(LogEventType.Debug, "DONE OPTIMIZE AGI");
            OnProgressChanged(100, string.Format("Optimize : {0}", materialData), null);
        }

        private void AutoCutAgi_BeforePathFinder(string fileName, MaterialData materialData)
        {
            OnLog(LogEventType.Debug, "START PATHFINDER AGI");
            OnProgressChanged(0, string.Format("PathFinder : {0}", materialData), null);
        }

        private void AutoCutAgi_PathFinderCompleted(string fileName, MaterialData materialData)
        {
            OnLog(LogEventType.Debug, "DONE PATHFINDER AGI");
            OnProgressChanged(100, string.Format("PathFinder : {0}", materialData), null);
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            OnLog(LogEventType.Trace, this.Text + " Start.");
            // Warnings from an earlier run must not carry over into this one.
            this.withWarning = false;
            OnStarted(ValvoNia.Base.Traduction.TradWord("MATAJI on startup processing."));

            try
            {
                OnInitializing(ValvoNia.Base.Traduction.TradWord("Initializing."));

                this.GetNestingInformation();

                // Three cases. A preset list is only logged, a missing list is built from Nestdet,
                // and with neither the thrown exception reaches the outer catch and aborts the
                // run.
                if (MaterialDataToProcess != null)
                {
                    OnLog(LogEventType.Debug, "Processing MaterialData:" + string.Join("\r\n", MaterialDataToProcess.Select(md => string.Format("{0}", md))));
                }
                else if (this.NestdetTable != null)
                {
                    OnLog(LogEventType.Debug, "Init material data process for nestid:" + nestingId.ToString());
                    MaterialDataToProcess = NormeLin.Plm.PlateNesting.NestingExtensions.GetMaterialData(NestdetTable, NestingNumber, wsPlateGapTable, BradavanMaterialEquality, null);
                }
                else
                {
                    throw new ArgumentNullException("MaterialData or Nestdet were null!");
                }

                if (MaterialDataToProcess != null)
                {
                    // Items are removed from this copy while the original list is iterated, which
                    // would not be allowed on the list being enumerated.
                    List<Jalvavel.Solrozo.Base.Model.MaterialData> materialDataFiltered = new List<Jalvavel.Solrozo.Base.Model.MaterialData>(MaterialDataToProcess);
                    // Overwrite設定が無効の場合、既に存在するAGIファイルのMaterialDataを除外する
                    foreach (Jalvavel.Solrozo.Base.Model.MaterialData materialData in MaterialDataToProcess)
                    {
                        if (!Overwrite &&
                        !NotExistAgiFile(materialData))
                        {
                            // AGI存在する状態かつパラメータにて上書きが許可されていない
                            OnLog(LogEventType.Debug, "AGI EXIST. :" + materialData);
                            materialDataFiltered.Remove(materialData);
                        }

                        // Cancellation is polled once per material. Returning here still runs the
                        // finally block but skips the warning check at the end.
                        if (CheckCancellationPending())
                        {
                            return;
                        }
                    }

                    // When every material was filtered out, the run goes straight to completion
                    // without creating any file.
                    if (materialDataFiltered != null && materialDataFiltered.Count > 0)
                    {
                        // materialDataFilteredを使うことで、AGIファイルが存在するものは除外されている。
                        this.NbTotal = materialDataFiltered.Count;

                        // 在庫取得の際に使用する、Company内の板厚一致調整情報を取得
                        List<int> nedIdList = new List<int>();
                        // NedIds from all materials are collected, and the HashSet below removes
                        // duplicates shared between materials.
                        materialDataFiltered.ForEach(md => nedIdList.AddRange(md.NedIds));

                        this.wsPlateGapTable = NormeLin.Plm.WsPlateGap.WsPlateGap_Factory.GetByCpyIdWithMatCod(CurrentCompany.ID, this.nestingId, 0);
                        this.gasketForm_double = Nestdet_Factory.GetNestDetStandartEdgeGap(new HashSet<int>(nedIdList));

                        OnProgressChanged(-1, ValvoNia.Base.Traduction.TradWord(this.Text), null);

                        foreach (Jalvavel.Solrozo.Base.Model.MaterialData materialData in materialDataFiltered)
                        {
                            materialData.Mode = this.Mode;
                            OnLog(LogEventType.Trace, "Aggregating stock process:" + materialData);
                            // Equivalences are looked up twice for each material, once against the
                            // material table and once against the profile table. The two lookups
                            // feed the matching and the profile matching of stock plates.
                            PlateNestingHelper.FillStockPlates(materialData, this.NeststkTable, this.StorageTable, this.LocationTable, PlateNestingHelper.GetEquivalences(materialData, this.NestdetTable, this.EquivalenceMaterialTable), this.bradavanMaterialEquality, this.ExcludeStockdMatId, this.IsRefreshAgi, null, null, plateProfileTable, PlateNestingHelper.GetEquivalences(materialData, this.NestdetTable, this.EquivalenceProfileTable));
                            OnLog(LogEventType.Trace, "Aggregating nestPart process:" + materialData);
                            // The fill steps run in a fixed order for each material: stock plates,
                            // nest parts, gaps, then nestings.
                            PlateNestingHelper.FillNestParts(materialData, this.NestdetTable, this.AutoPlateParameters, gasketForm_double, this.MefId, this.PlateNestingDataManager);
                            OnLog(LogEventType.Trace, "Aggregating nestGap process:" + materialData);
                            PlateNestingHelper.FillNestGaps(materialData, this.wsPlateGapTable);
                            OnLog(LogEventType.Trace, "Aggregating nest process:" + materialData);
                            PlateNestingHelper.FillNestings(materialData, this.NestBarTable, this.NestItemTable, this.BundleTable);
                        }

                        if (ManagePlateBizLen)
                        {
                            // Works on the whole filtered list at once. Excluded lengths are null
                            // when AutoPlateParameters is not set.
                            PlateBizLenToStock plateBizLenBindToStockOfInstant = new PlateBizLenToStock(materialDataFiltered, this.NestdetTable, this.wsPlateGapTable, (this.AutoPlateParameters == null ? null : this.AutoPlateParameters.ExcludedPlateBizLengths), this.PlateNestingDataManager.DefaultStockType);
                            try
                            {
                                // Its progress is forwarded to this process's progress while it
                                // runs, and it is disposed even when Run throws.
                                plateBizLenBindToStockOfInstant.ProgressChanged += Refer_ProgressChanged;
                                plateBizLenBindToStockOfInstant.Run();
                            }
                            finally
                            {
                                if (plateBizLenBindToStockOfInstant != null)
                                    plateBizLenBindToStockOfInstant.Dispose();
                            }

                            // Resets the processed count before AGI creation starts counting
                            // files.
                            this.NbProcessed = 0;
                        }

                        OnProgressChanged(-1, Traduction.TradWord(Text), null);

                        // A material counts as having no stock when StockPlates is null or empty.
                        if (materialDataFiltered.Exists(md => md.StockPlates == null || md.StockPlates.Count == 0))
                        {
                            if (AutoPlateParameters == null)
                            {
                                // The message says that plate matching was skipped and materials
                                // must be assigned manually. The outer catch turns it into
                                // OnAborted.
                                throw new Exception("花火からのプレートマッチングをスキップしたため、手動で材料割り当てをするようにしてください。");
                            }

                            // With auto parameters set, materials without stock are dropped and no
                            // file is made for them.
                            materialDataFiltered.RemoveAll(md => md.StockPlates == null || md.StockPlates.Count == 0);
                        }

                        // Each workstation ID forms one group, handled by the AGI application
                        // instance looked up by the first member's WsName.
                        foreach (var materialGroup in materialDataFiltered.GroupBy(md => md.WsId))
                        {
                            // WsName
                            string wsName = materialGroup.First().WsName;
                            // The optimize flag is 1 when the workstation's DPR generation method
                            // is Dpra and 0 otherwise.
                            bool isSeikeiOn = (new WsParamGetter(this.nestdetTable.WsParamTable).GetDprGenerationMethod(materialGroup.First().WsId) == DprGenerationMethod.Dpra);
                            int optimize = 0;
                            if (isSeikeiOn) { optimize = 1; }

                            this.OnLog(LogEventType.Debug, "Prepare AGI Workspace: " + wsName);
                            try
                            {
                                // The proxy is disposed when the group is done, even after an
                                // exception.
                                using (var p = new Jalvavel.Solrozo.Base.Interfaces.AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(wsName)))
                                {
                                    if (p != null)
                                    {
                                        // The creation handlers are attached only for the
                                        // CreateAgiFiles call, so the counter and the event fire
                                        // only for files made in this group.
                                        p.AgiFileCreated += AutoCutAgi_AgiFileCreated;
                                        // A null user name falls back to the trimmed login. A name
                                        // of only spaces gives an empty sender instead.
                                        string senderName = CurrentUser.Name?.Trim();
                                        if (senderName == null) senderName = CurrentUser.Login.Trim();

                                        p.Error += AutoCutAgi_AgiError;
                                        p.Obj.CreateAgiFiles(materialGroup.ToList(), this.AgiOutputPath, optimize, this.MefId, senderName, ValvoNia.UI.Constants.Colors.Gray.Light);
                                        p.Error -= AutoCutAgi_AgiError;

                                        p.AgiFileCreated -= AutoCutAgi_AgiFileCreated;

                                        if (DoNesterAndPathfinder == true)
                                        {
                                            p.BeforeOptimize += AutoCutAgi_BeforeOptimize;
                                            p.OptimizeCompleted += AutoCutAgi_OptimizeCompleted;
                                            p.BeforePathFinder += AutoCutAgi_BeforePathFinder;
                                            p.PathFinderCompleted += AutoCutAgi_PathFinderCompleted;
                                            // This second pass over the same group runs only when
                                            // DoNesterAndPathfinder is true. Its step handlers are
                                            // attached just for this call.
                                            p.Obj.Optimize(materialGroup.ToList(), this.AgiOutputPath, 0, true, false);
                                            p.BeforeOptimize -= AutoCutAgi_BeforeOptimize;
                                            p.OptimizeCompleted -= AutoCutAgi_OptimizeCompleted;
                                            p.BeforePathFinder -= AutoCutAgi_BeforePathFinder;
                                            p.PathFinderCompleted -= AutoCutAgi_PathFinderCompleted;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure in one workstation group is logged and flagged as a
                                // warning, and the next group is still processed.
                                this.OnLog(ex, string.Concat("Error in ", Text, " : "));
                                withWarning = true;
                            }

                            // Cancellation is polled again between workstation groups.
                            if (CheckCancellationPending())
                            {
                                return;
                            }
                        }
                    }
                }

                OnLog(LogEventType.Trace, this.Text + " End.");
                // Raised after a normal pass, even when warnings were set. The check below then
                // adds OnAborted.
                OnCompleted(ValvoNia.Base.Traduction.TradWord("MATAJI all done."));
            }
            catch (Exception ex)
            {
                OnLog(ex, "Error in " + Text + " : ");
                // Any exception not caught per group ends here, including the no-data and no-stock
                // exceptions thrown above.
                OnAborted(ex);
            }
            finally
            {
                // Only these two tables are cleared, so the next run reloads them. The other
                // tables and the material list stay as set.
                this.NeststkTable = null;
                this.BundleTable = null;
            }

            // Reached after completion or after the outer catch, but not after a cancellation
            // return. An abort already raised by the catch is followed by a second one when
            // warnings were also set.
            if (this.withWarning == true)
            {
                OnAborted(new Exception("MATAJI on error state."));
            }
        }

        private void Refer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Forwards the percent and status text of PlateBizLenToStock to this process's
            // progress.
            this.OnProgressChanged(e.Percent, e.StatusText, null);          
        }
    }
}
