namespace Jalvavel.Solrozo.V39
{
  using System;
  using System.IO;
  using Model = Jalvavel.Solrozo.Base.Model;
  using Jalvavel.Solrozo.Base.Applications;
  using ValvoNia.Base;

  internal partial class AgiFileWriter : AgiApplication
  {

    #region AGI File

    /// <summary>
    /// Generates the Agi File for a single material.
    /// The machine executes the instructions of this file line by line.
    /// </summary>
    /// <param name="md">material data to write</param>
    /// <param name="agiOutputPath">path to generated agi File</param>
    private void CreateAgiFiles(Model.MaterialData md, string agiOutputPath, int dprGenerationMethod, int mefId)
    {
      // The file name comes from the material data, so each material gets its own file in the
      // output folder.
      string fileName = Path.Combine(agiOutputPath, md.GetFileName());
      // Resets the request before any instruction is added, so nothing from a previous material
      // carries over.
      InitializeAgiRin();

      //================
      // extract wsname
      //================
      try
      {
        agiContext.MaterialName(md.WsName, md.Thickness, md.MaterialCode);
      }
      catch (Exception ex)
      {
        // The failure is logged, then rethrown, so no file is written for a material the machine
        // cannot take.
        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Agiapps can't process this material...", "", "");
        throw ex;
      }

      //================================================
      // PICKING ON ALL PARTS ON THIS SINGLE MATERIAL
      //================================================
      if (md.NestParts != null && md.NestParts.Count > 0)
      {
        //======================
        // Order of Cut (OOC)
        Order_Of_CutAuto(agiContext.OrderOfCut);

        PickingNestParts(agiContext.Picking, md.NestParts, mefId);
      }


      //=========================================================
      // PICKING ON ALL STOCKPLATES ON THIS SINGLE MATERIAL
      //=========================================================
      if (md.StockPlates != null && md.StockPlates.Count > 0)
      {

        //======================
        // Order of Cut (OOC)
        Order_Of_CutAuto(agiContext.OrderOfCut);

        PickingStockPlates(agiContext.Picking, md.StockPlates);
      }


      //===============
      //MACHINE ON / OFF
      //===============
      Laser_ON(agiContext.Laser);

      //==========================
      // PICKING NESTINGS
      //==========================

      if (md.PlateNestings != null && md.PlateNestings.Count > 0)
      {
        //======================
        // Order of Cut (OOC)
        Order_Of_CutAuto(agiContext.OrderOfCut);

        PickingPlateNestings(agiContext.Picking, md.PlateNestings, dprGenerationMethod, md.MaterialCodeTyp, md.ProfileCategory);
      }


      //=======================
      // PROCESSES PARAMETERS
      //=======================
      agiContext.Process_Parameter(md.StandardGap, md.CommonCutGap, md.SkeletonGap, 0); /* gap process: 0 = part distance, 1 = gap/bridge */

      //========
      // OUTPUT
      //========
      agiContext.Output = "AGI";


      //=======================
      // SAVING THIS REQUEST
      //=======================

      SaveAgiRin(true, fileName);

      // Nestings are applied only after the save, because they are written into the companion
      // file, which needs the saved file name.
      if (md.PlateNestings != null && md.PlateNestings.Count > 0)
      {
        ApplyPlateNestings(md.PlateNestings, md.WsName, fileName);
      }

      // Unlike the block above, this also runs for an empty list, where the loop does nothing.
      if (md.PlateNestings != null)
      {
          // One date object is shared by every nesting of this material, so all of them carry the
          // same file date.
          var agiFileDate = base.GetAgiFileDate(md);
          md.PlateNestings.ForEach(pn => 
            { 
                // Marked contours are cleared once the file is written, so a later file starts
                // without them.
                pn.MarkedContours.Clear();
                pn.AgiFileDates.Add(agiFileDate);
                pn.FileDateUTC = agiFileDate;
            });
      }

      // The event is raised last, after saving and stamping, so listeners see the finished file
      // and the updated nestings.
      base.RaiseAgiFileCreatedEvent(fileName, md);

    }
    #endregion
  }
}
