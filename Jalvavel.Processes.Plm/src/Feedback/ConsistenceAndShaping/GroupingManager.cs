/*
 * Groups a stream of feedback rows into bars, each holding the parts cut from it, plus a list of
 * parts left without a bar. BuildBarPartTree walks the rows in order, keeping the current station
 * and the currently open bar as running state. It finishes that bar whenever the station changes
 * or a new bar row arrives. Floating parts are settled after the walk, once every bar is known,
 * and a last pass moves lone parts into bars with the same Guid. GetFbkProp and SetFbkProp read
 * and write row fields, mapping "Raw." names onto the "Fbk." or "Bck." columns a row actually has.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Linq;
using NormeLin;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Ws;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.Feedback.ConsistenceAndShaping
{
    internal static class GroupingManager
    {
        /// <summary>
        /// Sentinel Guid that, like Guid.Empty, is skipped when lone parts are matched to bars by
        /// Guid.
        /// </summary>
        internal static Guid AllOnesGuid = new Guid("00000000000000000000000000000001");

        /// <summary>
        /// Rows must arrive in production order, because the open bar, the station and the time
        /// checks all depend on the rows that came before.
        /// </summary>
        internal static void BuildBarPartTree(IEnumerable<Row> feedbacks, bool consolidated, out List<QBar> allBars, out List<QPart> loneParts)
        {
            var wsWithBar = Ws_Factory.GetAnyBarCuttingMachine();
            var wsWithPlate = Ws_Factory.GetAnyPlateCuttingMachine();
            allBars = new List<QBar>();
            loneParts = new List<QPart>();
            var cnt = 0;
            QStation currentWs = null;
            QBar currentQBar = null;
            var allWs = Ws_Factory.GetAll();
            var floatingParts = new List<QPart>();
            foreach (var fbkRow in feedbacks)
            {
                // Rows with a reject value at or below -2048 are skipped before any other step, so
                // they neither change the station nor close the open bar.
                if (GroupingManager.GetFbkProp(fbkRow, "Raw.FbkRaw_Rejet").ToInt32() <= -2048)
                {
                    continue;
                }
                // Consecutive rows with the same Ws_Exec share one QStation, and a station that
                // appears again later gets a new instance. Closing the open bar here keeps a bar
                // from spanning two stations.
                if (currentWs == null || currentWs.WsID != GroupingManager.GetFbkProp(fbkRow, "Raw.FbkRaw_Ws_Exec").ToInt32())
                {
                    if (currentQBar != null)
                    {
                        currentQBar.Finish();
                        currentQBar = null;
                    }
                    currentWs = new QStation(GroupingManager.GetFbkProp(fbkRow, "Raw.FbkRaw_Ws_Exec").ToInt32());
                    // An ID missing from the station table gives a null name through
                    // FirstOrDefault and ?. instead of throwing.
                    currentWs.StationName = allWs.Select(string.Format("Ws.Ws_ID={0}", GroupingManager.GetFbkProp(fbkRow, "Raw.FbkRaw_Ws_Exec").ToInt32())).FirstOrDefault()?.WS_NAM.ToString();
                    currentWs.IsBarCuttingMachine = wsWithBar.Select(string.Format("Ws.Ws_ID={0}", GroupingManager.GetFbkProp(fbkRow, "Raw.FbkRaw_Ws_Exec").ToInt32())).Count() > 0;
                    currentWs.IsPlateCuttingMachine = wsWithPlate.Select(string.Format("Ws.Ws_ID={0}", GroupingManager.GetFbkProp(fbkRow, "Raw.FbkRaw_Ws_Exec").ToInt32())).Count() > 0;
                }
                // A new bar row closes the previous bar, so every following part row is tested
                // against this bar only.
                if (GroupingManager.GetFbkProp(fbkRow, "Raw.FbkRaw_TypeObj").ToString() == "Barra")
                {
                    if (currentQBar != null)
                    {
                        currentQBar.Finish();
                        currentQBar = null;
                    }
                    currentQBar = new QBar(fbkRow, currentWs);

                    allBars.Add(currentQBar);
                    continue;

                }
                if (GroupingManager.GetFbkProp(fbkRow, "Raw.FbkRaw_TypeObj").ToString() == "Piastra")
                {
                    var part = new QPart(fbkRow, currentWs);
                    // These rows build and finish a separate QBar when the station is not a plate
                    // cutter. That QBar never goes into allBars, and the row is not marked in the
                    // reject step below.
                    if(GroupingManager.GetFbkProp(fbkRow, "Raw.FbkRaw_MacrOpe").ToString() == "Taglio lastra")
                    {
                        if (!currentWs.IsPlateCuttingMachine)
                        {
                            new QBar(fbkRow, currentWs).Finish();
                        }
                        continue;
                    }
                    // A part joins the open bar only if PartDateTimeFits accepts it. Otherwise it
                    // moves on to the station-based cases below.
                    if (currentQBar != null && currentQBar.PartDateTimeFits(part))
                    {
                        currentQBar.BarParts.Add(part);
                        continue;
                    }

                    // With no open bar on a plate-cutting station, the row becomes a finished QBar
                    // that is not kept in allBars.
                    if (currentQBar == null && currentWs.IsPlateCuttingMachine)
                    {
                        new QBar(fbkRow, currentWs).Finish();
                        continue;
                    }

                    // Example: on a station that only cuts bars, the part goes to loneParts. With
                    // consolidated set, the same happens on a plate-only station. A station that
                    // cuts both never takes this branch.
                    if ((currentWs.IsBarCuttingMachine || AlreadyBarsForWs(allBars, currentWs, part.ProdEnd) || consolidated) && !(currentWs.IsBarCuttingMachine && currentWs.IsPlateCuttingMachine))
                    {
                        loneParts.Add(part);
                        continue;
                    }
                    // Only stations that cut neither bars nor plates produce floating parts, and
                    // only while no later bar is known. Other parts reaching this point are in no
                    // list yet and fall through to the reject marking.
                    if (!currentWs.IsBarCuttingMachine && !currentWs.IsPlateCuttingMachine)
                    {
                        if (AlreadyBarsForWs(allBars, currentWs, part.ProdEnd) == false)
                        {
                            floatingParts.Add(part);
                        }
                    }

                    
                }
                
                // Only rows that took no continue get here, meaning parts that fell through and
                // rows of any other type.
                if (((Row)fbkRow) is NormeLin.Plm.Feedback.FeedbackFbkRaw.FeedbackFbkRaw_Row)
                {
                    // The reject value becomes 2 in every case except a NoQuarantine station that
                    // cuts neither plates nor bars.
                    if (currentWs.NoQuarantine == false)
                    {
                        SetFbkProp(fbkRow, "Raw.FbkRaw_Rejet", 2);
                    }
                    else
                    {
                        if (currentWs.IsPlateCuttingMachine)
                        {
                            SetFbkProp(fbkRow, "Raw.FbkRaw_Rejet", 2);
                        }
                        else if (currentWs.IsBarCuttingMachine)
                        {
                            SetFbkProp(fbkRow, "Raw.FbkRaw_Rejet", 2);
                        }
                        
                    }
                    
                }
                cnt++;
            
            }
            // Closes the bar left open by the final rows.
            if (currentQBar != null)
            {
                currentQBar.Finish();
                currentQBar = null;
            }

            //GESTIONE DEI NON ACCORPATI

            foreach (QPart p in floatingParts)
            {
                // Checked again now that every bar is known, because a later bar on the station
                // may only have been read after the part.
                if (AlreadyBarsForWs(allBars, p.Workstation, p.ProdEnd) == false)
                {
                    loneParts.Add(p);
                    continue;
                }
                else
                {
                    // Example: floating parts A (name 5) and B (name 7) on one station both go to
                    // loneParts. If every floating part there has name 5 or 0, none of them is
                    // added to either list.
                    if (floatingParts.Any(l => l.Workstation == p.Workstation &&
                                               GetFbkProp(l.PartRecord, "Fbk_Nome_Particolare").ToInt32() != 0 &&
                                               GetFbkProp(p.PartRecord, "Fbk_Nome_Particolare").ToInt32() != 0 &&
                                               GetFbkProp(l.PartRecord, "Fbk_Nome_Particolare").ToInt32() != GetFbkProp(p.PartRecord, "Fbk_Nome_Particolare").ToInt32()))
                    {
                        loneParts.Add(p);
                        continue;
                    }

                    
                }

            }

            ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "GroupingUltimate", string.Format("...left {0} parts; {1} bars", loneParts.Count, allBars.Count));
            int h = 0;
            // The ToList snapshot lets loneParts.Remove run inside the loop without breaking the
            // enumeration.
            foreach (var p in loneParts.Where(p => p.Guid != Guid.Empty && p.Guid != AllOnesGuid).ToList())
            {
                // Writes a progress log line every 100 parts.
                if (++h % 100 == 0)
                    ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "GroupingUltimate", string.Format("bug = {0} / {1}", h, loneParts.Count));
                // A part with a real Guid moves into the first bar whose Guid is the same.
                var barOfPart = allBars.Where(b => b.Guid == p.Guid).FirstOrDefault();
                if (barOfPart != null)
                {
                    barOfPart.BarParts.Add(p);
                    loneParts.Remove(p);
                }
            }
            ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "GroupingUltimate", "...end");
        }


        /// <summary>
        /// Returns true on the first bar for this station, compared with ==, that begins strictly
        /// after the part's production end. A bar that begins at exactly that time does not count.
        /// </summary>
        internal static bool AlreadyBarsForWs(List<QBar> allBars, QStation currentWs, DateTime partDateEndProduction)
        {
            bool alreadyBarsForWs = false;
            foreach (QBar b in allBars)
            {

                if (b.Workstation == currentWs 
                    && b.ProdBegin > partDateEndProduction 
                    )
                {
                    alreadyBarsForWs = true;
                    break;
                }
            }
            return alreadyBarsForWs;
        }
        /// <summary>
        /// Row Extensions.
        /// </summary>
        internal static object GetFbkProp(this Row fbkRow, string propertyName)
        {
            // A null row throws, while a missing field or a failed read gives DBNull.Value.
            if (fbkRow == null)
                throw new InvalidOperationException();
            try
            {
                // Example: "Raw.FbkRaw_Rejet" is tried as "Fbk.FbkRaw_Rejet" and then as
                // "Bck.FbkRaw_Rejet". Only the "Raw." with its dot is replaced, so the "FbkRaw_"
                // part is left unchanged.
                if (!propertyName.StartsWith("Raw."))
                    return fbkRow[propertyName];
                string propertyName_2 = propertyName.Replace("Raw.", "Fbk.");
                string propertyName_3 = propertyName.Replace("Raw.", "Bck.");
                if (fbkRow.ContainProperty(propertyName_2))
                {
                    return fbkRow[propertyName_2];
                }
                if (fbkRow.ContainProperty(propertyName_3))
                {
                    return fbkRow[propertyName_3];
                }
                // A missing Barratura field reads as 0 instead of DBNull.Value.
                if (propertyName_3.Contains("FbkRaw_Barratura"))
                {
                    return 0;
                }
            }
            catch
            {
                return DBNull.Value;
            }

            return DBNull.Value;
        }
        /// <summary>
        /// Uses the same name mapping as GetFbkProp. If neither the "Fbk." nor the "Bck." column
        /// exists, nothing is written and no error is raised.
        /// </summary>
        internal static void SetFbkProp<T>(this Row fbkRow, string propertyName, T value)
        {
            if (fbkRow == null)
                throw new InvalidOperationException();
            if (!propertyName.StartsWith("Raw."))
            {
                fbkRow[propertyName] = value;
                return;
            }
            string propertyName_2 = propertyName.Replace("Raw.", "Fbk.");
            string propertyName_3 = propertyName.Replace("Raw.", "Bck.");
            if (fbkRow.ContainProperty(propertyName_2))
            {
                fbkRow[propertyName_2] = value;
                return;
            }
            if (fbkRow.ContainProperty(propertyName_3))
                fbkRow[propertyName_3] = value;
        }
    }
}
