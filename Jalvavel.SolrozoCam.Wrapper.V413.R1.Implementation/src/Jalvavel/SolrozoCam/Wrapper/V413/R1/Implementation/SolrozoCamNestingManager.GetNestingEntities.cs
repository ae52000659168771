/*
 * Gathers nesting entities for an AGI name, removes an AGI's nestings, exports part CN files and
 * offcut DPR and preview files, maps bar guids to program names, runs optimization per material
 * and reads nesting versions. All entity queries go through the EntityManager of
 * solrozoCamContext. GetNestingEntities feeds both GetPgmNames and GetNestingsVersion, and
 * ExportDocumentList and ExportOffcutDprAndPreviewFromGuid both call ExportOffcutDprAndPreview.
 * DeleteAgiFile works in a fixed order: it first restores nestings from the cut-waiting stage,
 * then from the sequenced stage, and deletes nestings only after the part list has been removed.
 */
using Actcut.ActcutModelManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;
using Directory = System.IO.Directory;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// Nesting管理クラス
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region Nesting関連

        /// <summary>
        /// Nesting図面データ取得
        /// </summary>
        /// <param name="agiName">AGI名</param>
        /// <returns>Entityデータ</returns>
        public IEnumerable<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity> GetNestingEntities(string agiName)
            => SolrozoCamHelper.FromEntityEnumerable(FindEntities(StringResources.GetString(33141), agiName)
                    .Concat<IEntity>(FindEntities(StringResources.GetString(33259), agiName))
                    .Concat<IEntity>(FindEntities(StringResources.GetString(33272), agiName))
                    .Concat<IEntity>(FindEntities(StringResources.GetString(33160), agiName)));


        /// <summary>
        /// Agi及び関連の図面を全て削除する
        /// </summary>
        /// <param name="agiRootName">AGIルート名</param>
        /// <param name="deleteReference">参照も削除するか</param>
        public void DeleteAgiFile(string agiRootName, bool deleteReference)
        {
            // One counter serves all three loops. Each loop calls its helper until the helper
            // returns false or the cap is hit. The helper runs before j < 500 is tested, so it can
            // run up to 501 times, the last call at j = 500.
            int j;
            // Starts null and is passed by ref to both restore loops, so either helper may fill or
            // replace it.
            IErrorMessageList errorMessageList = null;

            // One workshop manager is created here and shared by both restore loops.
            var workshopManager = ActcutWorkshopManager.Create();

            // 切断待ちNestingへ戻す
            for (j = 0; RestoreToCutNesting(agiRootName, workshopManager, ref errorMessageList) && j < 500; j++)
            {
            }

            // 切断順序Nestingから消す
            for (j = 0; RestoreSequencedNesting(agiRootName, workshopManager, ref errorMessageList) && j < 500; j++)
            {
            }

            // 機械Nestingから消す
            if (RemovePartListFromNesting(agiRootName, null, deleteReference))
            {
                // The nesting manager is created only when RemovePartListFromNesting returns true;
                // otherwise no nesting is deleted.
                var nestingManager = ActcutNestingManager.Create();

                // 存在するなら削除
                for (j = 0; DeleteNestingsForAgi(agiRootName, nestingManager) && j < 500; j++)
                {
                }

            }


        }


        /// <summary>
        /// Nesting図面からCNファイル、端材図面を出力
        /// </summary>
        /// <param name="nestingSolrozoRefList">Nestingリスト</param>
        public void ExportDocumentList(List<long> nestingSolrozoRefList)
        {
            // A null or empty list returns at once with nothing exported.
            if (nestingSolrozoRefList is null || nestingSolrozoRefList.Count == 0)
                return;

            // Each reference is looked up on its own; a reference with no matching entity is
            // skipped without any message.
            foreach (var alref in nestingSolrozoRefList)
            {
                // The lookup is by id and a type key, and a null result skips every export step
                // for this reference.
                var nestingEntity = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntity(alref, StringResources.GetString(33176));
                if (nestingEntity != null)//図面
                {
                    // 配置定義
                    Wpm.Implement.Manager.IEntityList addPt = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(StringResources.GetString(33199), StringResources.GetString(33206), ConditionOperator.Equal, nestingEntity.Id);
                    // The part list is queried with a field equal to the nesting Id and is filled
                    // before it is iterated.
                    addPt.Fill(false);
                    foreach (var partEntity in addPt)
                    {
                        string fileName = partEntity.GetFieldValue(StringResources.GetString(33901))?.ToString();
                        // A part with no file name is skipped and the export goes on.
                        if (string.IsNullOrEmpty(fileName))
                            continue;
                        // By default the source is the CN folder joined with the part's file name,
                        // and the next line may replace it by ref.
                        string fullPath = Path.Combine(SolrozoPathHelper.GetMetCnPath(), fileName);
                        partEntity.GetFieldValueInFile(StringResources.GetString(33911), ref fullPath);       // ファイルから読み取れるなら上書き
                        string customPath = partEntity.GetFieldValueAsString(StringResources.GetString(34021));     // カスタムフォルダ設定を取得
                        // A copy is made only when the custom folder is non-empty and starts with
                        // the resource prefix; otherwise the part is left where it is.
                        if (!string.IsNullOrEmpty(customPath))
                        {
                            if (customPath.StartsWith(StringResources.GetString(34026)))
                            {
                                try
                                {
                                    // The target keeps the same file name under the custom folder.
                                    string savepath = Path.Combine(customPath, fileName);
                                    // The target folder is checked before copying; other File.Copy
                                    // errors are only logged.
                                    if (Directory.Exists(Path.GetDirectoryName(savepath)))
                                    {
                                        // Passing true overwrites any file already at the target.
                                        File.Copy(fullPath, savepath, true);
                                    }
                                    else
                                    {
                                        // A missing target folder raises an error event and writes
                                        // a log entry, and then the loop moves to the next part.
                                        base.RaiseSolrozoCAMError(StringResources.GetString(34039) + savepath);
                                        Log.WriteLog(LogEventType.Error, StringResources.GetString(34039) + savepath, "", "");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any exception from the copy is only logged with the source
                                    // path, so the remaining parts are still exported.
                                    Log.WriteLog(ex, StringResources.GetString(33937) + fullPath, "", false);
                                }
                            }
                        }
                    }

                    // 端材出力
                    IEntity scrapEntity = nestingEntity.GetFieldValueAsEntity(StringResources.GetString(39094));
                    // The scrap entity read from the nesting just above is passed as the sheet for
                    // every offcut, so its custom fields are copied onto each one. The offcuts are
                    // those whose link field equals the nesting Id.
                    Wpm.Implement.Manager.IEntityList addOffcut = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(StringResources.GetString(39094), StringResources.GetString(33206), ConditionOperator.Equal, nestingEntity.Id);
                    addOffcut.Fill(false);
                    foreach (var offcutEntity in addOffcut)
                    {
                        // Returns null when the offcut has no source data, and in that case the
                        // offcut is deleted. File.Exists(null) is false, so no message is raised
                        // then.
                        var outFile = ExportOffcutDprAndPreview(offcutEntity, scrapEntity);
                        // A message is raised only when a file exists at the returned path. A
                        // returned path with no DPR written, because the data was not a byte
                        // array, raises none.
                        if (File.Exists(outFile))
                        {
                            base.RaiseSolrozoMessageEvent(StringResources.GetString(39103) + outFile);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nesting図面から個別のNesting名称と製品コード名称を取得
        /// </summary>
        /// <param name="barGuids">BAR図ガイドリスト</param>
        public Dictionary<string, string> GetPgmNames(List<string> barGuids)
        {
            // Keys are bar guids. The value joins every part's nesting name with the resource
            // separator.
            var nestDictionary = new Dictionary<string, string>();

            // 入力チェック
            if (barGuids != null && barGuids.Count > 0)
            {
                //Nesting図面リストを取得
                foreach (var barGuid in barGuids)
                {
                    // The bar guid is used as the AGI name for the lookup, and the result is
                    // converted back to manager entities.
                    IEnumerable<IEntity> nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(barGuid));
                    // A guid whose lookup finds no nestings gets no key at all, rather than an
                    // empty value.
                    if (nestingEntities != null && nestingEntities.Count() > 0)
                    {
                        // AGIは複数線の可能性有り
                        foreach (var agi in nestingEntities)
                        {
                            // Parts are queried per nesting entity by a field equal to that
                            // entity's Id. One guid can have several nestings, and all of their
                            // parts go into the same value.
                            Wpm.Implement.Manager.IEntityList addParts = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(StringResources.GetString(39418), StringResources.GetString(39319), ConditionOperator.Equal, agi.Id);
                            addParts.Fill(false);
                            foreach (var part in addParts)
                            {
                                // The first part's name is stored as it is, and each later one is
                                // added after the separator. For example, parts named A then B
                                // give "A", separator, "B". A null name is joined as an empty
                                // string.
                                var nest = part.GetFieldValue(StringResources.GetString(39332))?.ToString();
                                if (!nestDictionary.ContainsKey(barGuid))
                                    nestDictionary.Add(barGuid, nest);
                                else
                                    nestDictionary[barGuid] = nestDictionary[barGuid] + StringResources.GetString(39342) + nest;
                            }
                        }
                    }
                }
            }
            // Guids with no nestings or no parts are absent from the result.
            return nestDictionary;
        }

        /// <summary>
        /// 端材DPR出力及びプレビューPDF出力
        /// </summary>
        /// <param name="offcutGuid">端材Guid</param>
        /// <returns>true:出力あり false:出力なし</returns>
        public bool ExportOffcutDprAndPreviewFromGuid(string offcutGuid)
        {
            // Stays false when the guid finds no offcut or the export returns null or an empty
            // string.
            bool rtn = false;

            // A stock manager built on the same context resolves the guid to an offcut entity.
            var stkm = new SolrozoCamStockManager(solrozoCamContext);
            IEntity offcut = SolrozoCamHelper.ToEntity(stkm.GetSolrozoCamOffcutEntity(offcutGuid));
            if (offcut != null)
            {
                // True whenever a path comes back. That includes the case where the source data is
                // not a byte array and no DPR file is written.
                rtn = !string.IsNullOrEmpty(ExportOffcutDprAndPreview(offcut));
            }

            return rtn;
        }

        /// <summary>
        /// 端材DPR出力及びプレビューPDF出力
        /// </summary>
        /// <param name="remnant">端材情報Entity</param>
        /// <param name="sheet">端材定義Entity null可</param>
        /// <returns>DPRファイルパス nullの場合出力対象なし</returns>
        internal static string ExportOffcutDprAndPreview(IEntity remnant, IEntity sheet = null)
        {
            string exportDprPath = null;

            // バイナリが無い用なら削除して無視
            object sourceData = remnant.GetFieldValue(StringResources.GetString(40479));
            // A remnant with no binary data is deleted and null is returned, before any save or
            // file output.
            if (sourceData is null)
            {
                remnant.Delete();
                return null;
            }

            // 元の図面名を取得
            var docTitle = remnant.GetFieldValue(StringResources.GetString(40485))?.ToString();
            // When the title contains the marker, the marker is removed and a second substring is
            // replaced inside it.
            if (docTitle.Contains(StringResources.GetString(40495)))
                docTitle = docTitle.Replace(StringResources.GetString(40495), "").Replace(StringResources.GetString(40492), StringResources.GetString(40490));
            // The cleaned title is written back before the save, so the stored entity carries it.
            remnant.SetFieldValue(StringResources.GetString(40485), docTitle);

            // 親シートの項目を複写
            if (sheet != null)
                CopyCustomFields(sheet, remnant);

            // 図面をCompleteに
            remnant.Complete = true;

            // The save follows the title, the copied fields and the Complete flag, so all of them
            // are stored before any file is written.
            remnant.Save();

            // From here docTitle is the DPR file name, built from the title and a suffix. The
            // preview name is formatted again from that name with a second suffix.
            docTitle = string.Format(StringResources.GetString(40488), docTitle, StringResources.GetString(40508));

            // プレビュー出力
            exportDprPath = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(-1), string.Format(StringResources.GetString(40488), docTitle, StringResources.GetString(40497)));
            // The preview image is written before the DPR, and it is written even when no DPR
            // follows.
            ExportEntityImage(remnant, exportDprPath);

            // The variable now holds the DPR path, and this path is what the method returns.
            exportDprPath = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(-1), docTitle);

            if (sourceData is byte[] byteArray)
            {
                // DPRの作成(文字列に変換してから切り戻しを実施)
                string dprText;

                dprText = Encoding.UTF8.GetString(byteArray, 0, byteArray.Length);
                dprText = ValvoNia.Base.Tools.ConversionFunctions.ByteToString(byteArray);

                if (!string.IsNullOrEmpty(dprText))
                {
                    // hasShapeKindGezco is set by a block-start line and cleared by an end line.
                    // While it is set and hasNestObjNo is still false, the first matching number
                    // line is rewritten with remnant.DefaultValue. positionOfShapeKind keeps the
                    // index of the last block-start line seen before that rewrite.
                    bool hasShapeKindGezco = false;
                    int positionOfShapeKind = -1;
                    bool hasNestObjNo = false;
                    // The text is split on '\n' only, so a trailing '\r' stays in any line that is
                    // not rewritten.
                    string[] linesOfAllText = dprText.Split(new char[] { '\n' });
                    int lineOfText;
                    string textLine;
                    // Each master is read from the one before it through a null-conditional call.
                    // A missing link leaves the later masters null, and their line rewrites are
                    // skipped.
                    var secondLeavingsMaster = remnant.GetFieldValueAsEntity(StringResources.GetString(40648));
                    var thirdLeavingsMaster = secondLeavingsMaster?.GetFieldValueAsEntity(StringResources.GetString(40688));
                    var packmaster = thirdLeavingsMaster?.GetFieldValueAsEntity(StringResources.GetString(40583));
                    for (lineOfText = 0; lineOfText < linesOfAllText.Count(); lineOfText++)
                    {
                        textLine = linesOfAllText[lineOfText];
                        // Start lines count only until the number line has been rewritten, and
                        // continue stops them from matching any other prefix.
                        if (!hasNestObjNo && textLine.StartsWith(StringResources.GetString(40586)))
                        {
                            positionOfShapeKind = lineOfText;
                            hasShapeKindGezco = true;
                            continue;
                        }

                        // Only the first number line inside a block is rewritten; after that
                        // hasNestObjNo stops both this check and the start check.
                        if (!hasNestObjNo && hasShapeKindGezco && textLine.StartsWith(StringResources.GetString(40594)))
                        {
                            linesOfAllText[lineOfText] = string.Format(StringResources.GetString(40633), StringResources.GetString(40594), remnant.DefaultValue);
                            hasNestObjNo = true;
                            continue;
                        }

                        // This rewrite needs the second master, and it puts one of that master's
                        // long fields on the line.
                        if (secondLeavingsMaster != null && textLine.StartsWith(StringResources.GetString(40768)))
                        {
                            linesOfAllText[lineOfText] = string.Format(StringResources.GetString(40633), StringResources.GetString(40768), secondLeavingsMaster.GetFieldValueAsLong(StringResources.GetString(40820)));
                            continue;
                        }

                        // From here an else-if chain is used, so only the first matching prefix
                        // rewrites a line. This first prefix takes two long fields of the remnant.
                        if (textLine.StartsWith(StringResources.GetString(40825)))
                        {
                            linesOfAllText[lineOfText] = string.Format(StringResources.GetString(40705), StringResources.GetString(40825), remnant.GetFieldValueAsLong(StringResources.GetString(40724)), remnant.GetFieldValueAsLong(StringResources.GetString(40732)));
                        }
                        else if (textLine.StartsWith(StringResources.GetString(40762)))
                        {
                            linesOfAllText[lineOfText] = string.Format(StringResources.GetString(40633), StringResources.GetString(40762), remnant.GetFieldValueAsLong(StringResources.GetString(40897)));
                        }
                        else if (packmaster != null && textLine.StartsWith(StringResources.GetString(40904)))
                        {
                            linesOfAllText[lineOfText] = string.Format(StringResources.GetString(40633), StringResources.GetString(40904), packmaster.DefaultValue);
                        }
                        else if (hasShapeKindGezco && textLine.StartsWith(StringResources.GetString(40926)))
                        {
                            // The end line clears the block flag, so number lines after it are not
                            // rewritten until another start line appears.
                            hasShapeKindGezco = false;
                        }
                    }

                    if (!hasNestObjNo && positionOfShapeKind != -1)
                    {
                        dprText = string.Join(StringResources.GetString(40924), linesOfAllText.Take(positionOfShapeKind + 1));
                        dprText += string.Format(StringResources.GetString(40922), StringResources.GetString(40594), remnant.DefaultValue);
                        dprText += string.Join(StringResources.GetString(40924), linesOfAllText.Skip(positionOfShapeKind + 1));
                    }
                    else
                        dprText = string.Join(StringResources.GetString(40924), linesOfAllText);


                    // Encoding.ASCII writes any non-ASCII character as '?'.
                    var strList = System.Text.Encoding.ASCII.GetBytes(dprText);
                    // FileMode.Create replaces any existing DPR at this path.
                    using (var fileStream = new FileStream(exportDprPath, FileMode.Create, FileAccess.Write))
                    {
                        fileStream.Write(strList, 0, strList.Length);
                    }
                }
            }

            return exportDprPath;
        }

        /// <summary>
        /// 最適化
        /// </summary>
        /// <param name="solrozoCamCuttingMachine">切断機エンティティ</param>
        /// <param name="materialDataList">MaterialDataリスト</param>
        /// <param name="maxTime">最適化時間</param>
        /// <param name="doNesterOptimize">Nesting最適化実施</param>
        /// <param name="doPathFinder">PathFinder最適化実施</param>
        /// <returns>発生した例外のリスト</returns>
        public List<System.Exception> Optimize(SolrozoCamCuttingMachine solrozoCamCuttingMachine
                                                , List<MaterialData> materialDataList
                                                , int maxTime
                                                , bool doNesterOptimize
                                                , bool doPathFinder)
        {
            // Failures are collected and returned rather than thrown, so callers must check the
            // list.
            List<System.Exception> exceptions = new List<System.Exception>();

            try
            {
                // 母材名ごとにNestingを再作成する
                foreach (var mdta in materialDataList)
                {
                    // 素材情報にnestが入っていないときはスキップ
                    if (mdta.NestParts != null && mdta.NestParts.Count != 0)
                    {
                        string agiName = mdta.GetRootName();

                        // events
                        RaiseBeforeOptimizeEvent(agiName, mdta);

                        // The inner try lets one material fail without stopping the others, and
                        // the completed event is still raised after a failure.
                        try
                        {
                            #region 最適化

                            // Nester最適化
                            if (doNesterOptimize)
                                SendBatchToMachine(solrozoCamCuttingMachine, maxTime, mdta, agiName);

                            // Pathfinder最適化
                            if (doPathFinder)
                                RunNestingAutoSequence(agiName);

                            #endregion 最適化
                        }
                        catch (Exception ex)
                        {
                            // The exception is tagged with the AGI name so callers can tell which
                            // material failed. Data.Add throws if that key is already present, and
                            // that throw is caught by the outer catch, which ends the loop.
                            ex.Data.Add(StringResources.GetString(40154), agiName);
                            exceptions.Add(ex);
                        }

                        // events
                        RaiseOptimizeCompletedEvent(agiName, mdta);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches anything outside the per-material try, such as a null list or a throwing
                // event handler. The materials after it are not processed.
                exceptions.Add(ex);
            }

            return exceptions;
        }

        /// <summary>
        /// Nestingのバージョン情報を取得
        /// </summary>
        /// <param name="agiName">AGI名 カンマ区切で複数指定可能</param>
        /// <returns>Nestingのバージョン情報</returns>
        public Dictionary<string, int> GetNestingsVersion(string agiName)
        {
            // Keys are each nesting entity's DefaultValue, and values are an int field of that
            // entity.
            var nestingsVersion = new Dictionary<string, int>();
            //複数線の場合指定しない
            if (!agiName.Contains(','))
            {
                IEnumerable<IEntity> nestingEntity = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
                if (nestingEntity != null && nestingEntity.Count() > 0)
                {
                    foreach (var agi in nestingEntity)
                    {
                        // Add throws if two nestings share a DefaultValue in the direct lookup.
                        nestingsVersion.Add(agi.DefaultValue, agi.GetFieldValueAsInt(StringResources.GetString(40072)));
                    }
                }
            }
            else
            {
                // For example, "A,B" recurses on "A" and then on "B". The parts are not trimmed,
                // so "A, B" looks up " B" with the space.
                foreach (var curAgiName in agiName.Split(',').ToList())
                {
                    // 2線同時切りは再帰で作る
                    foreach (var agi in GetNestingsVersion(curAgiName))
                    {
                        // On a duplicate key across names, the first name's version wins.
                        if (!nestingsVersion.ContainsKey(agi.Key))
                            nestingsVersion.Add(agi.Key, agi.Value);
                    }
                }
            }

            return nestingsVersion;
        }

        /// <summary>
        /// AGIのプレビューを生成
        /// </summary>
        /// <param name="bradavanMaterialData">MaterialData群</param>
        public void GenerateAgiPreview(List<MaterialData> bradavanMaterialData)
        {
            // Each material is looked up by its file base name with one entity key; a null or
            // empty result exports nothing for it.
            foreach (var md in bradavanMaterialData)
            {
                var nestingList = FindEntities(StringResources.GetString(40256), md.GetFileBaseName());
                if (nestingList != null && nestingList.Count > 0)
                {
                    // The preview export receives the 32-bit ids of the entities found.
                    ExportPreviewNestingList(nestingList.Select(entity => entity.Id32));
                }
            }
        }

        #endregion Nesting関連
    }
}
