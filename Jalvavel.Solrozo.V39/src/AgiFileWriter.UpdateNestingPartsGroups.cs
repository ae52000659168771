/*
 * For each listed project file that exists, loads it, gives every part whose key is in the
 * dictionary that entry's group code, and saves the project. Nothing is saved unless a context was
 * loaded with at least one part.
 */
using Agi34;
using Jalvavel.Solrozo.Base.Applications;
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.V39
{
    /// <seealso cref="Jalvavel.Solrozo.Base.Applications.AgiApplication" />
    partial class AgiFileWriter : AgiApplication
    {
        /// <summary>
        /// グルーピングの更新機能
        /// </summary>
        /// <param name="fileList">AGIファイル</param>
        /// <param name="dicPartGuidGroup">パーツのキー、パーツのグループコード</param>
        public override void UpdateNestingPartsGroups(List<string> fileList, Dictionary<string, string> dicPartGuidGroup)
        {
            try
            {
                foreach (var projectFileName in fileList)
                {
                    // Missing files are skipped without logging.
                    if (!File.Exists(projectFileName)) continue;
                    //PJT ロード
                    LoadAgiRin(projectFileName);

                    if (agiContext != null && agiContext.PART.Count > 0)
                    {
                        // Runs on the loaded group collection before any part is updated.
                        SetIndirectAddress(agiContext.GGROUP);

                        List<AgiPart> bradavanParts = new List<AgiPart>();
                        foreach (dynamic agiPart in agiContext.PART)
                        {
                            // An element that is not an AgiPart makes the cast throw, which ends
                            // up in the catch.
                            bradavanParts.Add((AgiPart)agiPart);
                        }

                        foreach (var part in bradavanParts)
                        {
                            // Parts with no dictionary entry keep their current group.
                            if (!dicPartGuidGroup.TryGetValue(part.Key, out string groupCode)) continue;

                            UpdatePalletizingPartFields(part, groupCode);

                        }

                        // Saves even when no part matched.
                        SaveAgiRin(true);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // Rethrowing stops processing of the remaining files.
                throw ex;
            }
        }
    }
}
