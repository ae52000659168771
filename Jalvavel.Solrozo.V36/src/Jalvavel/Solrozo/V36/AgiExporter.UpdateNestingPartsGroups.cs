/*
 * Reassigns nesting parts to new palletizing groups across a list of files. Each existing file is
 * loaded, its plans are matched by key against the dictionary, matched parts get the mapped group
 * name written into their palletizing fields, and the file is saved. Any exception is logged and
 * rethrown, which stops the remaining files, while files already saved stay changed.
 */
using AgiFormatCatalog;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Solrozo.V36
{
    partial class AgiExporter : Jalvavel.Solrozo.Base.Applications.AgiApplication
    {
        public override void UpdateNestingPartsGroups(List<string> fileList, Dictionary<string, string> dicPartGuidGroup)
        {
            try
            {
                foreach (string file in fileList)
                {
                    // Paths that do not exist are skipped without any error.
                    if (!File.Exists(file))
                        continue;

                    LoadAgiRin(file);

                    // Files whose connection has no plans are not saved at all.
                    if (connection != null && connection.Plans.Count > 0)
                    {
                        Select(connection.ID);

                        // Copying into a separate list means the loop runs over a fixed set even
                        // if the updates change connection.Plans.
                        List<AgiPart> parts = new List<AgiPart>();
                        foreach (AgiPart part in connection.Plans)
                        {
                            parts.Add(part);
                        }

                        foreach (AgiPart part in parts)
                        {
                            string groupName;
                            // Parts whose key has no entry in the dictionary are left unchanged.
                            if (!dicPartGuidGroup.TryGetValue(part.Key, out groupName))
                                continue;

                            // 새로운 그룹으로 팔레타이징 정보를 수정
                            base.UpdatePalletizingPartFields(part, groupName);
                        }

                        // 파일 저장
                        SaveAgiRin(true);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw ex ;
            }
        }
    }
}
