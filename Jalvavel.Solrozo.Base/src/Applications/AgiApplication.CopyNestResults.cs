/*
 * Builds the list of nest results for a nesting object that is accessed dynamically, from one of
 * two sources. If any of the nesting's documents has an existing file, the project's nesting XML
 * is loaded and each part node with a positive key becomes one result. Otherwise each document
 * object is copied field by field into a result. Each result is logged, and the total count is
 * logged before the list is returned.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Log = ValvoNia.Base.Log;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
        #region CopyNestResultsFromFile
        protected List<PnNestResult> CopyNestResults(dynamic agiNesting)
        {
            List<PnNestResult> result = new List<PnNestResult>();

            Log.WriteLog(LogEventType.Info, "agiNesting:" + agiNesting.Key);

            // One existing document file is enough to choose the XML source, even if other
            // documents have no file.
            if (((IEnumerable)agiNesting.Documents).Cast<dynamic>().Any(match => match.File.Exists))
            {
                Log.WriteLog(LogEventType.Info, "File Exists: ", "", "");
                string nestingPath = agiNesting.Project.NestingPath;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(nestingPath);

                // All part nodes under the station's parts in the nesting XML are read.
                XmlNodeList xNodes = xmlDoc.SelectNodes("//station//parts//part");

                foreach (XmlNode xmlNode in xNodes)
                {
                    int partKey = xmlNode.Attributes["key"].Value.ToInt32(0);

                    // Nodes whose key does not convert to a number above zero are skipped, so they
                    // produce no result.
                    if (partKey <= 0) { continue; }

                    PnNestResult nestResult = new PnNestResult();

                    nestResult.PartKey = partKey.ToString();
                    nestResult.Key = xmlNode.Attributes["serialnumber"].Value;
                    nestResult.LeftQty = xmlNode.Attributes["left"].Value.ToInt32(0);
                    nestResult.RightQty = xmlNode.Attributes["right"].Value.ToInt32(0);
                    // The total is the sum of both sides; for example, left 2 and right 3 give a
                    // quantity of 5.
                    nestResult.Qty = nestResult.LeftQty + nestResult.RightQty;
                    nestResult.NestingKey = (string)agiNesting.Key;

                    // Part sets are searched only when the project's own part lookup returns null
                    // for this key.
                    if (agiNesting.Project.Parts[partKey.ToString()] == null)
                    {
                        // Part sets are indexed from 1 through Count inclusive, and the first set
                        // that contains the key marks the result as a part set.
                        for (int xpieces = 1; xpieces <= agiNesting.Project.PartSets.Count; xpieces++)
                        {
                            dynamic xf = agiNesting.Project.PartSets[xpieces].Items[partKey.ToString()];

                            if (xf != null)
                            {
                                nestResult.IsPartSet = true;
                                break;
                            }
                        }
                    }

                    result.Add(nestResult);
                    Log.WriteLog(LogEventType.Info, $"Nest Result PartKey: {nestResult.PartKey}, Qty: {nestResult.Qty}, NestingKey: {nestResult.NestingKey}", "", "");
                }

                xmlDoc = null;
            }
            else
            {
                // In this branch LeftQty comes from LevelCount, and Qty is copied from the
                // document instead of being summed from the two sides.
                foreach (var match in agiNesting.Documents)
                {
                    PnNestResult nestResult = new PnNestResult();
                    nestResult.Key = (string)match.Key;
                    nestResult.LeftQty = (int)match.LevelCount;
                    nestResult.NestingKey = (string)match.NestingDesignKey;
                    nestResult.PartKey = (string)match.PartKey;
                    nestResult.Qty = (int)match.Qty;
                    nestResult.RightQty = (int)match.RightQty;

                    result.Add(nestResult);
                    Log.WriteLog(LogEventType.Info, $"Nest Result PartKey: {nestResult.PartKey}, Qty: {nestResult.Qty}, NestingKey: {nestResult.NestingKey}", "", "");
                }
            }

            Log.WriteLog(LogEventType.Info, $"{result.Count}" + " Part(s) created", "", "");
            return result;
        }
        #endregion
    }
}
