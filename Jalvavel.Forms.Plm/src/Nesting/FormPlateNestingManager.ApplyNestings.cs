/*
 * Applies plate-nesting results to the cutting view in three passes that share the view, stock,
 * part and tool tables. First it drops each material's view rows that no longer match any of its
 * nestings and keeps their bar GUIDs, and it registers offcut use for matching nestings still at
 * the Unknown stage. Then, per material, it updates bars found by nesting name and creates bars
 * and stock rows for the rest, queuing part changes and undoing a temporary stock-quantity raise
 * once that material is done. Any failure rolls back, cancels and rethrows. Last, it runs a
 * cleaner on removed GUIDs that no nesting reuses.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WsHoleParamset;
using Jalvavel.Processes.Plm.Met;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Jalvavel.Forms.Plm.Nesting
{
  #region FormPlateNestingManager

  public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
  {
    #region Method

    /// <summary>
    /// Met en oeuvre l'utilisation des résultats des chutes (PlateOffcut)
    /// </summary>
    private void ApplyNestings(List<MaterialData> materials)
    {
      Log.WriteLog(LogEventType.Information, aps.aicm(447524));
      // Stays null when the view table is empty at entry, which later makes the final cleaner
      // section skip entirely; otherwise it gathers the distinct GUIDs of bars deleted during
      // cleanup.
      List<string> barIdsPlateOffcut = null;

      #region Cleanup

      if (optimizeCuttingViewTable.Count > 0)
      {
        barIdsPlateOffcut = new List<string>();
        foreach (var material in materials)
        {
          // Rows are tied to a material by prefix: any view row whose BAR_GUID starts with the
          // material's root name belongs to it, so a material with no nestings loses all of its
          // rows here.
          var rootName = material.GetRootName();
          // ToList takes a snapshot, so rows can be removed from the view table afterwards without
          // disturbing this enumeration.
          var removedRows = optimizeCuttingViewTable.OptimizeCuttingList
            .Where(e => e.BAR_GUID.ToString().StartsWith($"{rootName}"))
            .ToList();
          var deletedRows = new List<OptimizeCutting>();
          foreach (var row in removedRows)
          {
            // A row survives only if at least one of the material's nestings matches it through
            // IsEqualTo; with a null nesting list every row of the material is queued for
            // deletion.
            if (material.PlateNestings == null || !material.PlateNestings.Exists(pn => row.IsEqualTo(pn)))
            {
              // The GUID is added once even if several rows share it, so the later cleaner sees
              // each bar name a single time.
              if (!barIdsPlateOffcut.Contains(row.BAR_GUID.ToString()))
                barIdsPlateOffcut.Add(row.BAR_GUID.ToString());
              deletedRows.Add(row);
            }
            else if (material.PlateNestings != null && material.PlateNestings.Count > 0)
            {
              foreach (var pn in material.PlateNestings)
              {
                // For each matching nesting still at the Unknown stage, the offcut used by this
                // bar is recorded against the material's workstation; nestings at other stages are
                // left alone.
                if (pn.Stage == SolrozoConstants.PlateNesting.NestingStage.Unknown && row.IsEqualTo(pn))
                  AddMaterialOffcutUsedInNesting(row.NestBarRow.BAR_ID.ToInt32(0), pn, material.WsId);
              }
            }
          }
          // Deletion is done after the scan over removedRows rather than inside it, so the
          // collection being enumerated is not changed.
          if (deletedRows != null && deletedRows.Count > 0)
          {
            foreach (var optimizeCut in deletedRows)
            {
              Log.WriteLog(LogEventType.Information, aps.aicm(447587));
              // on déselectionne le nestbar qui vas êtres supprimé de la liste des barres selectionner pour faire la dnp
              RemoveNestingSelectedList(new List<NestBar_Row> { optimizeCut.NestBarRow }, true);            
              // Order per row: it is taken out of the selection first, then its tool rows are
              // removed by bar id, then the view row itself.
              nestbarToolTable.RemoveBar(optimizeCut.NestBarRow.BAR_ID.ToInt32(0));
              optimizeCuttingViewTable.Remove(optimizeCut);
            }
          }
        }
      }
      #endregion

      #region Application résultats
      // Only this section is guarded against a null or empty material list; the cleanup loop above
      // iterates materials directly.
      if (materials != null && materials.Count > 0)
      {
        // Set when a new stock row is created; the finally block then rebuilds the stock view
        // once, even if an exception ends the loop.
        bool shouldConfigStockBuild = false;
        try
        {
          foreach (var material in materials)
          {
            if (material.PlateNestings != null && material.PlateNestings.Count > 0)
            {
              // Queue of part changes that can't be applied in place: bar, nesting, nest result
              // and the matching child row (null when the part is absent). It is processed after
              // all nestings of the material.
              var partsToBeRemoved = new List<Tuple<OptimizeCutting, PlateNesting, PnNestResult, OptimizeCuttingItem>>();
              ((ValvoNia.Base.Collections.SortableBindingList<WsHoleParamset_Row>)wsHoleParamsetTable).Filter = string.Format(aps.aicm(447601), material.WsId);
              // Nestings with no existing bar of the same name are collected here and turned into
              // new bars after the updates.
              var plateNestings = new List<PlateNesting>();
              // Maps a stock row's NST_ID to the amount its NST_QTY was raised while processing
              // this material, so the raise can be taken back afterwards.
              var dorrevikCacheCorrectionDict = new Dictionary<int, int>();

              // Sorting by name, index and bar id fixes the processing order, which decides the
              // order of entries appended to the queue.
              foreach (var plateNesting in material.PlateNestings.OrderBy(pn => pn.Name).ThenBy(pn => pn.Index).ThenBy(pn => pn.BarId))
              {
                // Bars are matched to a nesting by exact BAR_GUID equals Name; when several rows
                // share that name, the ordering makes the one with the lowest BAR_IDT win.
                var optimizeCutting = optimizeCuttingViewTable.OptimizeCuttingList
                  .OrderBy(o => o.BAR_GUID.ToString()).ThenBy(o => o.BAR_IDT.ToInt32(0))
                  .FirstOrDefault(o => o.BAR_GUID.ToString() == plateNesting.Name);

                if (optimizeCutting == null)
                {
                  plateNestings.Add(plateNesting);
                }
                else
                {
                    Log.WriteLog(LogEventType.Information, aps.aicm(447724));

                    #region Mise à jour barres existantes

                    #region Cleanup
                    // Set whenever a part change is queued; it then blocks the placement recompute
                    // and the release of SuspendManagerUpdating at the end of this update, leaving
                    // both to the second pass over the queue.
                    var onlyOnePart = false;
                    // Suspended for the whole update; it is released either in the Recalc block or
                    // in the final loop over the queue.
                    optimizeCutting.SuspendManagerUpdating = true;
                    // Difference between the nesting's plate count and the bar's current quantity,
                    // e.g. Multiplicity 3 against BAR_QTY 2 gives 1. Any non-zero value, negative
                    // included, rebuilds the bar's parts from scratch.
                    var nestedQty = plateNesting.Multiplicity - optimizeCutting.BAR_QTY.ToInt32(0);
                    optimizeCutting.NestBarRow.BAR_NEED_RECALC = 0;
                    if (nestedQty != 0)
                    {
                      
                      Log.WriteLog(LogEventType.Information, aps.aicm(447684));
                      // Child rows are removed from the front one by one until none remain, each
                      // one logged, before the parts are added again from the nesting.
                      while (optimizeCutting.ChildRows.Count > 0)
                      {
                        Log.WriteLog(LogEventType.Information, aps.aicm(447276) +
                                                                   optimizeCutting.ChildRows[0].NestDetRow.GetDisplayName());
                        optimizeCutting.ChildRows.RemoveAt(0);
                      }

                      AddPartToOptimizeCutting(optimizeCutting, plateNesting, IsShotBlastingBeforePlateNesting);
                    }
                    #endregion

                    //mise a jour stock item
                    if (plateNesting.FormatIdentifier != optimizeCutting.NestBarRow.NST_ID.ToString())
                    {
                      if (!string.IsNullOrEmpty(plateNesting.FormatKey))
                      {
                        // The stock row is switched only when the nesting keeps the same format as
                        // the bar's current stock row but names a different stock id; a changed
                        // format or an empty FormatKey leaves the stock item as it is.
                        if (plateNesting.FormatKey.Equals(optimizeCutting.NestDorrevikRow.NST_FORMAT.ToString()))
                        {
                          Log.WriteLog(LogEventType.Information, aps.aicm(447232));
                          var stockset = nestDorrevikTable.FindPrimaryKey(plateNesting.FormatIdentifier.ToInt32(0));
                          if (stockset != null)
                          {
                            optimizeCutting.SetStockItem(stockset);
                          }
                        }
                      }
                    }

                    #region Suppression chutes non utilisées
                    // Looks for a stock offcut of the bar's material whose length and width equal
                    // the nesting's used length and width exactly.
                    var po = plateOffcutTable.FirstOrDefault(
                      p =>
                        p.NST_TYP.ToEnumType<StockType>() == StockType.Chute_stock && p.PLO_LEN.ToDouble(0) == plateNesting.UtilLength &&
                        p.PLO_WDT.ToDouble(0) == plateNesting.UtilWidth &&
                        p.MAT_ID.ToInt32(0) == optimizeCutting.MAT_ID.ToInt32(0));

                    if (po != null && MatchingPlateOffCut(plateNesting, optimizeCutting))
                    {
                      {
                        // The offcut is checked for deletion only when MatchingPlateOffCut also
                        // accepts this nesting for the bar.
                        CheckOffcutToDelete(po, optimizeCutting.NestBarRow.BAR_ID.ToInt32(0), false);
                      }
                    }

                    #endregion

                    #region Attributes
                    optimizeCutting.BAR_STAGE = (int)plateNesting.Stage;
                    optimizeCutting.BAR_FRONT_WASTE = plateNesting.FrontWaste;
                    optimizeCutting.BAR_TOTAL_WASTE = plateNesting.TotalWaste;
                    optimizeCutting.BAR_LENGTH_USED = plateNesting.UtilLength;
                    optimizeCutting.BAR_NEED_RECALC = 0;

                    #endregion

                    #region Qties

                    // Child rows with no nest result of the same part key are gathered first and
                    // removed afterwards, because ChildRows is being enumerated; a nesting with
                    // null NestResults removes every child row.
                    var partsSuppr = new List<OptimizeCuttingItem>();
                    foreach (var item in optimizeCutting.ChildRows)
                    {
                      var part = plateNesting.NestResults?.Find(nt => nt.PartKey.ToInt32(0) == item.NestDetRow.NED_ID.ToInt32(0));
                      if (part == null)
                      {
                        partsSuppr.Add(item);
                      }

                    }

                    if (partsSuppr.Count > 0)
                    {
                      foreach (var partSuppr in partsSuppr)
                      {
                        Log.WriteLog(LogEventType.Information, aps.aicm(447352) + partSuppr.NestDetRow.GetDisplayName());
                        optimizeCutting.ChildRows.Remove(partSuppr);
                      }
                    }           
                    
                    foreach (var result in plateNesting.NestResults ?? Enumerable.Empty<PnNestResult>())
                    {
                      // Each nest result is matched to a child row by part key; a result without a
                      // child row is queued so that the part is added in the second pass.
                      var partIndex =
                        optimizeCutting.ChildRows.FirstOrDefault(
                          np => np.NED_ID.ToInt32(0) == result.PartKey.ToInt32(0));

                      if (partIndex == null)
                      {
                        onlyOnePart = true;
                        partsToBeRemoved.Add(Tuple.Create(optimizeCutting, plateNesting, result, partIndex));
                        continue;
                      }
                      // Per-plate quantity using integer division, e.g. Qty 6 over Multiplicity 3
                      // gives 2, and Qty 5 over 2 gives 2.
                      var newPartQty = (result.Qty / plateNesting.Multiplicity);
                      if (partIndex.NestItemRow.KEYDI_ID != DBNull.Value)
                      {
                        // The count-based branch applies only to items with a KEYDI_ID when the
                        // view table has a DtFabdetGuid; there one child row stands for one piece,
                        // so totals are compared with row counts instead of BAR_QTY.
                        var fabdetAuto = partIndex.OptimizeCuttingViewTable.DtFabdetGuid != null;
                        if (fabdetAuto)
                        {
                          var partRow = nestdetTable.FindPrimaryKey(result.PartKey.ToInt32(0));
                          if (partRow == null)
                          {
                            Log.WriteLog(LogEventType.Warning, string.Format(aps.aicm(447320), result.PartKey));
                            continue;
                          }
                          // Compares the result quantity with the number of child rows of that
                          // part: more rows needed (e.g. Qty 3, 2 rows) appends to the queue so
                          // rows are added; an equal count needs nothing; fewer (e.g. Qty 1, 3
                          // rows) goes to the front of the queue so rows are removed.
                          if (result.Qty > optimizeCutting.ChildRows.Count(
                            f => f.GetRowValue(f.NED_ID, OptimizeCuttingItem.Columns.NED_ID).ToInt32(0) == result.PartKey.ToInt32(0)))
                          {
                            onlyOnePart = true;
                            partsToBeRemoved.Add(Tuple.Create(optimizeCutting, plateNesting, result, partIndex));
                            continue;
                          }
                          else if (result.Qty >=
                                   optimizeCutting.ChildRows.Count(
                                     f => f.GetRowValue(f.NED_ID, OptimizeCuttingItem.Columns.NED_ID).ToInt32() ==
                                          result.PartKey.ToInt32(0)))
                          {
                            continue;
                          }
                          else
                          {
                            onlyOnePart = true;
                            partsToBeRemoved.Insert(0,
                              Tuple.Create(optimizeCutting, plateNesting, result, partIndex));
                            continue;
                          }
                        }
                      }
                      // For ordinary items a lower quantity is written straight to the row, while
                      // a higher one is queued for the second pass; an equal quantity leaves the
                      // row unchanged.
                      if (newPartQty < partIndex.BAR_QTY.ToInt32(0))
                        partIndex.BAR_QTY = newPartQty;
                      else if (newPartQty > partIndex.BAR_QTY.ToInt32(0))
                      {
                        onlyOnePart = true;
                        partsToBeRemoved.Add(Tuple.Create(optimizeCutting, plateNesting, result, partIndex));
                      }
                    }

                    // When more plates are needed than stock remains, NST_QTY is raised for now
                    // and the increase is recorded in dorrevikCacheCorrectionDict so it can be
                    // subtracted once every nesting of this material is done.
                    if (nestedQty > 0)
                    {
                      // For example, NST_QTY 5, NST_USED_QTY 5 and nestedQty 2 raise NST_QTY to 7
                      // and record 2 for that NST_ID.
                      if (optimizeCutting.NestDorrevikRow.NST_USED_QTY.ToInt32(0) + nestedQty > optimizeCutting.NestDorrevikRow.NST_QTY.ToInt32(0))
                      {
                        optimizeCutting.NestDorrevikRow.NST_QTY = (optimizeCutting.NestDorrevikRow.NST_QTY.ToInt32(0) + nestedQty);
                        var key = optimizeCutting.NestDorrevikRow.NST_ID.ToInt32(0);
                        if (dorrevikCacheCorrectionDict.ContainsKey(key))
                          dorrevikCacheCorrectionDict[key] += nestedQty;
                        else
                          dorrevikCacheCorrectionDict.Add(key, nestedQty);
                      }
                      // When plates were added, the parts are added to the bar again after the
                      // stock check.
                      AddPartToOptimizeCutting(optimizeCutting, plateNesting, IsShotBlastingBeforePlateNesting);
                    }

                    #endregion

                    #region Recalc
                    if (!onlyOnePart)
                    {
                      // Placement data is serialized into BAR_LOC only when nothing was queued for
                      // this bar; otherwise the final loop over the queue does it after the queued
                      // part changes.
                      optimizeCutting.BAR_LOC = PlateResult.Serialize(plateNesting.ToPlateResult(optimizeCutting));
                      
                      // Drill definitions are added here only with shot blasting before nesting,
                      // an unchanged plate count and no removed parts; the bar is released just
                      // below whenever nothing was queued.
                      if (IsShotBlastingBeforePlateNesting)
                        if (nestedQty == 0)
                          if (partsSuppr.Count==0)
                          {
                            AddDrillDef(material.WsId, plateNesting, optimizeCutting.BAR_LOC.ToString(), optimizeCutting.NestDorrevikRow, wsHoleParamsetTable);
                          }

                          optimizeCutting.SuspendManagerUpdating = false;
                    }
                    #endregion

                    #endregion
                  }
              }

              // Takes back the temporary raise per stock row once every nesting of the material is
              // processed, e.g. 7 minus 2 returns NST_QTY to 5.
              if (dorrevikCacheCorrectionDict.Count > 0)
              {
                foreach (var key in dorrevikCacheCorrectionDict.Keys)
                {
                  var row = optimizeCuttingViewTable.NestDorrevikTable.FindPrimaryKey(key);
                  if (row != null)
                    row.NST_QTY = row.NST_QTY.ToInt32(0) - dorrevikCacheCorrectionDict[key];
                }
              }

              if (partsToBeRemoved != null && partsToBeRemoved.Count > 0)
              {
                // Holds the GUID of the previous queue entry's bar, so AddDrillDef runs only when
                // an entry's bar differs from the one before it, compared without regard to case.
                var guidMessage = string.Empty;
                foreach (var res in partsToBeRemoved)
                {
                  var optimizeCut = res.Item1;
                  var pn = res.Item2;
                  var result = res.Item3;
                  var part = res.Item4;

                  // Recomputes the per-plate quantity with the same integer division as during the
                  // update.
                  var newPartQty = (result.Qty / pn.Multiplicity);
                  var isFabdetAuto = false;
                  if (part != null)
                  {
                    if (part.NestItemRow.KEYDI_ID != DBNull.Value)
                    {
                      var fabdetAuto = part.OptimizeCuttingViewTable.DtFabdetGuid != null;
                      if (fabdetAuto)
                      {
                        isFabdetAuto = true;
                        // For count-based items the existing child row is dropped from the tuple's
                        // view, so the code below adds or removes whole rows instead of setting a
                        // quantity.
                        part = null;
                      }
                    }
                  }
                  if (part == null)
                  {
                    //On ajoute ici le nombre de pièces dans nestDet car on va en supprimer un certains nombre
                    var prow = nestdetTable.FindPrimaryKey(result.PartKey.ToInt32(0));
                    if (prow == null)
                    {
                      Log.WriteLog(LogEventType.Warning, string.Format(aps.aicm(447320), result.PartKey));
                      continue;
                    }

                    if (isFabdetAuto)
                    {
                      // The rows already present are subtracted, e.g. 1 needed with 3 rows gives
                      // -2 and 3 needed with 2 rows gives 1.
                      newPartQty -= optimizeCut.ChildRows.Count(
                        p => p.GetRowValue(p.NED_ID, OptimizeCuttingItem.Columns.NED_ID).ToInt32(0) == result.PartKey.ToInt32(0));
                    }

                    Log.WriteLog(LogEventType.Information, aps.aicm(447360) + prow.GetDisplayName());
                    if (newPartQty > 0)
                    {
                      // Adds the missing quantity as a new child row; a null return is logged and
                      // ends the run with InvalidDataException, which the generic catch turns into
                      // a rollback and cancel.
                      part = optimizeCut.AddPart(prow, -1, Flange.None, newPartQty, result.IsPartSet);
                      if (part == null)
                      {
                        var message = string.Format(aps.aicm(447434),
                          newPartQty, result.IsPartSet);
                        message += Environment.NewLine + String.Format(aps.aicm(447094), prow.NED_ID, prow.PCE_ID, prow.PCE_NAM);
                        Log.WriteLog(LogEventType.Error, message);
                        Console.WriteLine(message);
                        throw new InvalidDataException(Traduction.TradWord(aps.aicm(447167)));
                      }
                    }

                    // A newly added part is checked again, so a count-based row added here is not
                    // given a BAR_QTY below.
                    if (part != null && part.NestItemRow.KEYDI_ID != DBNull.Value)
                    {
                      var fabdetAuto = part.OptimizeCuttingViewTable.DtFabdetGuid != null;
                      if (fabdetAuto)
                      {
                        isFabdetAuto = true;
                      }
                    }

                    if (newPartQty < 0)
                    {
                      var compColName = res.Item4.COM_NAM.ToString();
                      var dwgColName = res.Item4.DWG_NAM.ToString();
                      var assColName = res.Item4.ASS_NAM.ToString();
                      var pceColName = res.Item4.PCE_NAM.ToString();
                      // Runs -newPartQty times, each time removing the first child row whose
                      // component, drawing, assembly and piece names equal the queued row's, e.g.
                      // -2 removes two such rows when they exist.
                      for (int i = newPartQty; i < 0; i++)
                      {
                        part = optimizeCut.ChildRows.FirstOrDefault(
                          p => p.COM_NAM == compColName && p.DWG_NAM == dwgColName && p.ASS_NAM == assColName && p.PCE_NAM == pceColName);
                        if (part != null)
                        {
                          Log.WriteLog(LogEventType.Information, aps.aicm(447352) + part.NestDetRow.GetDisplayName());
                          optimizeCut.ChildRows.Remove(part);
                        }
                      }
                    }
                  }

                  if (part != null)
                  {
                    // Only ordinary items take the per-plate quantity; count-based rows are
                    // adjusted by adding or removing rows only.
                    if (!isFabdetAuto)
                    {
                      part.BAR_QTY = newPartQty;
                    }
                  }

                  if (!guidMessage.Equals(optimizeCut.BAR_GUID.ToString(), StringComparison.CurrentCultureIgnoreCase))
                  {
                    // With shot blasting before nesting, drill definitions are added for bars cut
                    // on more than one plate.
                    if (IsShotBlastingBeforePlateNesting)
                      if (pn.Multiplicity > 1)
                        AddDrillDef(material.WsId, pn, optimizeCut.BAR_LOC.ToString(), optimizeCut.NestDorrevikRow, wsHoleParamsetTable);

                  }
                  guidMessage = optimizeCut.BAR_GUID.ToString();
                }

                foreach (var res in partsToBeRemoved)
                {
                  var optimizeCut = res.Item1;
                  var pn = res.Item2;

                  // A bar can appear once per queued result; the first entry recomputes and
                  // releases it, and this check skips the later entries for the same bar.
                  if (!optimizeCut.SuspendManagerUpdating) continue;
 
                  Log.WriteLog(LogEventType.Information, aps.aicm(447227) +
                    optimizeCut.BAR_IDT.ToInt32(0));
                  // Placement data is serialized only now, after every queued part change for the
                  // bar has been applied.
                  optimizeCut.BAR_LOC = PlateResult.Serialize(pn.ToPlateResult(optimizeCut));


                  optimizeCut.SuspendManagerUpdating = false;
                }
              }

              #region Create bar if Not Exists

              foreach (var plateNesting in plateNestings)
              {
                // Nestings without results create no bar.
                if (plateNesting.NestResults == null || plateNesting.NestResults.Count <= 0)
                {
                  continue;
                }
                Neststk_Row nstkRow = null;

                // A negative format identifier is resolved through the nesting's stock plate: an
                // existing plate row with the same format reference gets one more in NST_QTY,
                // otherwise a new stock row is created and the stock view is marked for rebuild.
                if (plateNesting.FormatIdentifier.ToInt32(0) < 0)
                {
                  var approPlate = plateNesting.StockPlate;
                  if (approPlate == null)
                    continue;
                  nstkRow = nestDorrevikTable.FirstOrDefault(
                    o =>
                      o.NST_FORMAT.ToStringValue(null) == approPlate.FormatReference &&
                      o.NST_TYP.ToEnumType<StockType>() == StockType.Plate);
                  if (nstkRow == null)
                  {
                    nstkRow = NewNeststkRow(approPlate);
                    nstkRow.NST_CMT1 = Traduction.TradWord(aps.aicm(446815));
                    shouldConfigStockBuild = true;
                  }
                  else
                    nstkRow.NST_QTY = nstkRow.NST_QTY.ToInt32(0) + 1;
                }
                else
                {
                  // Otherwise the identifier is tried first as the stock row's primary key, then
                  // as its DORREVIK_IDPURCH value, before a new row is created from the stock
                  // plate.
                  nstkRow = nestDorrevikTable.FindPrimaryKey(plateNesting.FormatIdentifier.ToInt32(0));
                  if (nstkRow == null)
                  {
                    nstkRow = nestDorrevikTable.FirstOrDefault(o => o.DORREVIK_IDPURCH == plateNesting.FormatIdentifier.ToInt32Nullable());
                  }
                  if (nstkRow == null)
                  {
                    var stockPlate = plateNesting.StockPlate;
                    if (stockPlate == null)
                      continue;
                    nstkRow = NewNeststkRow(stockPlate);
                    nstkRow.NST_CMT1 = Traduction.TradWord(aps.aicm(446864));
                    nstkRow.NST_CMT2 = (string.IsNullOrWhiteSpace(plateNesting.StockPlate.Comment2)
                      ? Traduction.TradWord(aps.aicm(446975)) +
                        string.Format(aps.aicm(446920), plateNesting.StockPlate.UsedQuantity,
                          plateNesting.StockPlate.Quantity)
                      : plateNesting.StockPlate.Comment2);

                    // The new row keeps the nesting's format identifier in NST_CMT3.
                    nstkRow.NST_CMT3 = plateNesting.FormatIdentifier;

                    if (nstkRow != null) {
                      // A new stock row with no material gets the current material's id.
                      if (nstkRow.MAT_ID.ToInt32(0) == 0) nstkRow.MAT_ID = material.MaterialId; }

                    if (nstkRow != null)
                    {
                      if (nstkRow.PRF_ID.ToInt32(0) == 0)
                      {
                        Log.WriteLog(LogEventType.Warning,
                          string.Format(aps.aicm(446929),
                            nstkRow.NST_ID));
                        // A new row with no profile takes the profile of the material's first nest
                        // part and is typed as a plate; if that part isn't found, the profile
                        // stays unset after the warning.
                        var prow = Part_Factory.GetById(material.NestParts[0].PartId);
                        if (prow != null && prow.Count > 0)
                        {
                          nstkRow.PRF_ID = prow[0].PRF_ID;
                          nstkRow.NST_TYP = StockType.Plate;
                        }
                      }
                    }

                    shouldConfigStockBuild = true;
                  }
                  else if (nstkRow.NST_QTY.ToInt32(0) < plateNesting.UsedQuantity) nstkRow.NST_QTY = plateNesting.UsedQuantity;

                  // In this branch the stock row's format is always overwritten with the nesting's
                  // FormatKey.
                  nstkRow.NST_FORMAT = plateNesting.FormatKey;
                }

                if (nstkRow == null)
                  continue;

                Log.WriteLog(LogEventType.Information, aps.aicm(446490));

                var optimizeCut = optimizeCuttingViewTable.AddNewOptimizeCutting(nstkRow);

                #region Attributes

                // The new bar stays suspended until its attributes, parts, placement data and
                // drills are all set.
                optimizeCut.SuspendManagerUpdating = true;
                optimizeCut.BAR_GUID = plateNesting.Name;
                // BAR_QTY holds the plate count, while each part added below gets the per-plate
                // quantity, e.g. Qty 6 over Multiplicity 3 adds 2.
                optimizeCut.BAR_QTY = plateNesting.Multiplicity;
                optimizeCut.BAR_STAGE = (int) plateNesting.Stage;
                optimizeCut.BAR_FRONT_WASTE = plateNesting.FrontWaste;
                optimizeCut.BAR_TOTAL_WASTE = plateNesting.TotalWaste;
                optimizeCut.BAR_LENGTH_USED = plateNesting.UtilLength;
                optimizeCut.WS_ID = material.WsId;
                optimizeCut.BAR_IDX = plateNesting.Index;

                #endregion

                foreach (var result in plateNesting.NestResults)
                {
                  var newPartQty = (result.Qty / plateNesting.Multiplicity);
                    var prow = nestdetTable.FindPrimaryKey(result.PartKey.ToInt32(0));
                    if (prow == null)
                    {
                      Log.WriteLog(LogEventType.Warning, string.Format(aps.aicm(447320), result.PartKey));
                      continue;
                    }
                    var part = optimizeCut.AddPart(prow, -1, Flange.None, newPartQty, result.IsPartSet);
                    // As in the update pass, a part that can't be added aborts the run through
                    // InvalidDataException.
                    if (part == null)
                    {
                      var message = string.Format(aps.aicm(446595), newPartQty, result.IsPartSet);
                      message += Environment.NewLine + String.Format(aps.aicm(447094), prow.NED_ID, prow.PCE_ID, prow.PCE_NAM);
                      Log.WriteLog(LogEventType.Error, message);
                      Console.WriteLine(message);
                      throw new InvalidDataException(Traduction.TradWord(aps.aicm(447167)));
                    }
                }
                // Placement data is built once every part of the new bar has been added.
                optimizeCut.BAR_LOC = PlateResult.Serialize(plateNesting.ToPlateResult(optimizeCut));
                PlateNestingHelper.AddNestBarDrill(material.WsId, wsHoleParamsetTable, plateNesting, optimizeCut.NestBarRow.BAR_ID.ToInt32(0), nestbarToolTable);

                // The stock row's quantity is updated with the stock plate's used quantity when
                // both exist.
                if (optimizeCut.NestDorrevikRow != null)
                  if (plateNesting.StockPlate != null)
                    UpdateStockPlateQty(optimizeCut.NestDorrevikRow, plateNesting.StockPlate.UsedQuantity);

                // With shot blasting before nesting, a bar for several plates is cut down to
                // quantity 1 and given drill definitions against its stock row.
                if (IsShotBlastingBeforePlateNesting)
                  if (optimizeCut.BAR_QTY.ToInt32(0) > 1) {
                    optimizeCut.BAR_QTY = 1;
                    AddDrillDef(material.WsId, plateNesting, optimizeCut.BAR_LOC.ToString(), nstkRow, wsHoleParamsetTable); }

                optimizeCut.SuspendManagerUpdating = false;
              }
              #endregion
            }
          }

          // Refreshes the tool view only when a bar is shown in the preview panel.
          if (currentNestingPreviewPanel.NestingBarRow != null)
            currentNestingPreviewPanel.UpdateTvOutils();
        }
        catch (PlateOffcutInUseException)
        {
          // Both catch blocks roll back the transfer and cancel before rethrowing as
          // OperationCanceledException, so the final section is reached only after a run without
          // exceptions.
          RollBackTransfert();
          Action_Cancel();
          throw new OperationCanceledException();
        }
        catch (Exception ex)
        {
          // Any other exception is shown to the user before the same rollback and cancel.
          ElnoRa.MessageBox.Show(ex);
          RollBackTransfert();
          Action_Cancel();
          throw new OperationCanceledException();
        }
        finally
        {
          if (shouldConfigStockBuild)
            stockViewTable.BuildTable(true);
        }
      }

      #endregion

      #region Update part
      // Each deleted bar name that a nesting of any material still uses is taken off the list; if
      // the list empties, nothing is left to clean.
      if (barIdsPlateOffcut != null && barIdsPlateOffcut.Count > 0)
      {
        var shouldConfigStockRebuild = false;
        foreach (var material in materials)
        {
          if (material.PlateNestings != null)
          {
            foreach (var plateNesting in material.PlateNestings)
            {
              if (barIdsPlateOffcut.Contains(plateNesting.Name))
              {
                barIdsPlateOffcut.Remove(plateNesting.Name);
              }
              // The check runs after each nesting so scanning stops as soon as the last deleted
              // name is matched.
              if (barIdsPlateOffcut.Count == 0)
              {
                shouldConfigStockRebuild = true;
                break;
              }
            }

            if (shouldConfigStockRebuild)
              break;
          }
        }
        if (!shouldConfigStockRebuild)
        {
          // The remaining names of deleted bars that no nesting reuses are passed to the cleaner,
          // limited to the current nesting row's MEF_ID, and the cleaner is disposed after Run.
          var providerHmi = new PlateNestingCleaner(barIdsPlateOffcut, true, false)
          {
            MefIdFilter = nestingRow.MEF_ID.ToInt32(0)
          };
          using (providerHmi)
          {
            providerHmi.Run();
          }
        }
      }
      #endregion

      Log.WriteLog(LogEventType.Information, aps.aicm(446686));
    }

    #endregion
  }

  #endregion
}
