/*
 * For each path in the list, loads the file and, when a session is open and holds parts, updates
 * the palletizing fields of every part whose key has an entry in the group dictionary, then saves
 * the file. Missing files and files without a session are skipped. Any exception is logged and
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;

using AgiFormats;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.V38
{
    /// <summary>
    /// Agilus用クラス
    /// </summary>
    internal partial class AgiPlateExporter : Base.Applications.AgiApplication
    {
        /// <summary>
        /// パレタイジングパートのグルーピングを更新するメソッド
        /// </summary>
        /// <param name="fileList">Agil36アプリケーションの標準ファイル名リスト(フルパス)</param>
        /// <param name="dicPartGuidGroup">(key:パートGUID, Value:グループ名称)</param>
        /// <exception cref="Exception">発生した例外。呼出し元に返却する。</exception>
        public override void UpdateNestingPartsGroups(List<string> fileList, Dictionary<string, string> dicPartGuidGroup)
        {
            // An exception from any file stops the loop, so later files are not processed.
            try
            {
                foreach (string file in fileList)
                {
                    // Missing paths are skipped silently, without logging.
                    if (!File.Exists(file)) continue;

                    // Agilus標準ファイルをロード
                    LoadAgiRin(file);

                    // Agilus Outside 未接続の場合
                    if (agiSession == null) continue;

                    // パートが存在するとき
                    if (agiSession.Parts.Count > 0)
                    {
                        StartTransaction(agiSession.General);
                        // The loop below walks this copied list, not the session collection
                        // itself.
                        List<AgiPart> allParts = new List<AgiPart>();
                        foreach (AgiPart parts in agiSession.Parts)
                        {
                            allParts.Add(parts);
                        }

                        foreach (AgiPart Parts in allParts)
                        {
                            string strGroup;
                            // Parts whose key is not in the dictionary are left unchanged.
                            if (dicPartGuidGroup.TryGetValue(Parts.Key, out strGroup))
                            {
                                base.UpdatePalletizingPartFields(Parts, strGroup);
                            }
                        }

                        // 更新した情報を永続化する。
                        SaveAgiRin(true);
                    }
                }
            }
            catch (Exception ex)
            {
                // ログ出力
                Log.WriteLog(ex: ex);

                // 呼出し元に返却する
                throw;
            }
        }
    }
}
