/*
 * For each material entry, looks for its agi file in the output folder and loads it into
 * agiSession. It turns every batch into plate nestings, fills blank batch names, sets the operator
 * parameter and drops residual formats that no batch used, also from the material's stock plates.
 * It saves the session, then merges the new nestings into the material's list: each gets the file
 * date and is either added or passes its Stage to matching earlier nestings. The collected
 * nestings of all files are returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AgiFormats;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V38
{
internal partial class AgiPlateExporter : AgiApplication
{
    /// <summary>
    /// The result holds nestings in material order; a material whose file does not exist adds
    /// nothing to it.
    /// </summary>
    public override List<PlateNesting> ReadAgiFiles(List<MaterialData> materialDataList, string agiOutputPath, string userName, bool raiseEvents = true, bool forceExplode = false)
    {
      var plateNestings = new List<PlateNesting>();
      try
      {
        foreach (var matData in materialDataList)
        {
          var fileNestings = new List<PlateNesting>();
          var agiFilePath = Path.Combine(agiOutputPath, matData.GetFileName());
          if (File.Exists(agiFilePath))
          {
            // store all nestings for current agi file
            var nestings = new List<PlateNesting>();

            // agiSession is filled here, edited below and written back by SaveAgiRin, so these
            // steps must run in this order on the same session.
            LoadAgiRin(agiFilePath);
            if (agiSession != null)
            {
              List<string> formats = new List<string>();
              bool updateRin = false;
              if (agiSession.BATCHES != null && agiSession.BATCHES.Count > 0)
              {
                foreach (var batch in agiSession.BATCHES)
                {
                  // The batch's FORMAT selects its residual as the stock plate; nesting[0] is read
                  // below, so at least one nesting per batch is expected.
                  List<PlateNesting> nesting = CreatePlateNestings(batch, FormatToStockPlate(agiSession.RESIDUALS[batch.FORMAT]), forceExplode);
                  // Format keys used by batches are kept here so the residual pass below leaves
                  // those residuals in place.
                  formats.Add(nesting[0].FormatKey);
                  nestings.AddRange(nesting);

                  if (string.IsNullOrEmpty(batch.Name))
                  {
                    batch.Name = nesting[0].Name;
                  }
                  if (!string.IsNullOrWhiteSpace(userName))
                  {
                    batch.PARAMETERS.Set("OPERATOR", userName);
                  }

                  // Any batch at all marks the session for saving, since names or the operator
                  // parameter may have changed.
                  if (!updateRin) updateRin = true;
                }

                // save nestings
                plateNestings.AddRange(nestings);
                foreach (var pn in nestings)
                {
                  fileNestings.Add(pn);
                }
              }

              if (agiSession.RESIDUALS.Count > 0)
              {
                List<string> resKeys = new List<string>();
                foreach (var rcDef in agiSession.RESIDUALS)
                {
                  AgiFormat format = (AgiFormat)rcDef;
                  // Unused keys are gathered first and removed in a second loop, outside the
                  // enumeration of RESIDUALS.
                  if (!formats.Exists(f => f == format.Key))
                  {
                    resKeys.Add(format.Key);
                  }
                }
                if (resKeys.Count > 0)
                {
                  foreach (var key in resKeys)
                  {
                    if (matData.StockPlates != null)
                    {
                      matData.StockPlates.Remove(matData.StockPlates.Find(stock => stock.FormatKey == key));
                    }
                    agiSession.RESIDUALS.Remove(key);
                  }
                  if (!updateRin) updateRin = true;
                }
              }
              // updateRin stays false only when there were no batches and no unused residuals.
              SaveAgiRin(updateRin, null);

              if (fileNestings != null)
              {
                // store the agi file creation date
                var agiFileDate = GetAgiFileDate(matData);
                // sets the file creation date in the nesting breakdown
                nestings.ForEach(pn => pn.FileDateUTC = agiFileDate);

                foreach (var pn in fileNestings)
                {
                  pn.FileDateUTC = agiFileDate;
                  if (matData.PlateNestings == null)
                  {
                    matData.AddPlateNesting(pn);
                    continue;
                  }

                  // An earlier nesting matches on Commande, Index, name and identifier, and only
                  // if its FileDateUTC is not current against the new one.
                  var prevNestings = matData.PlateNestings.Where(p => 
                    p.StockPlate?.Commande == pn.StockPlate?.Commande && 
                    p.Index == pn.Index && !p.FileDateUTC.IsCurrent(pn.FileDateUTC) && string.Equals(pn.Name, p.Name) && this.IsSameIdentifier(pn.Name, p.Name)).ToList();
                  if (prevNestings != null && prevNestings.Count > 0)
                  {
                    // With multiplicity above one, only the exact matches take the new Stage;
                    // otherwise the match widens to same TipoPIsta, name and production input
                    // identifier. The new nesting is not added in either case.
                    if (pn.Multiplicity > 1)
                    {
                      foreach (var prev in prevNestings)
                      {
                        prev.Stage = pn.Stage;
                      }
                      continue;
                    }
                    prevNestings = matData.PlateNestings.Where(p => p.TipoPIsta == pn.TipoPIsta && string.Equals(pn.Name, p.Name) && this.IsSameIdentifier(pn.GetProductionInputIdentifier(), p.GetProductionInputIdentifier())).ToList();
                    foreach (var prev in prevNestings)
                    {
                      prev.Stage = pn.Stage;
                    }
                  }
                  else
                  {
                    // With no earlier match, the nesting is new for this material and is added.
                    matData.AddPlateNesting(pn);
                  }
                }
              }
            }
            // notify listeners that the file was read
            if (raiseEvents) RaiseAgiFileReadEvent(agiFilePath, matData, nestings);
          }
          // Cancellation is checked after each material, even one whose file was missing, so the
          // next material is not started.
          if (CancelPending) break;
        }
      }
      catch (Exception e)
      {
        throw e;
      }
      return plateNestings;
    }
} 
} //namespace
