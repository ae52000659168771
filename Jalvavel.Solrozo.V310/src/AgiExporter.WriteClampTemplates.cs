/*
 * Writes zone and clamp layouts from plate nestings into a Nester document created through COM,
 * then saves and closes it. It also pushes material data into the nesting context and stamps each
 * plate nesting. WriteClampTemplates opens the document through OpenDocument only when a plate
 * first has zones, creates one clamp template from a JSON file and reuses it. UpdageAgiWs loads,
 * updates, synchronizes and saves before it reads the file date.
 */
using Nester;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using File = System.IO.File;

namespace Jalvavel.Solrozo.V310
{
	internal partial class AgiExporter : AgiApplication
	{
        #region Generate Another Clamp To Agi
        void WriteClampTemplates(List<PlateNesting> platenestings, string agiFileName, string agiFilePath)
        {
            if (platenestings != null && platenestings.Count > 0)
            {
                global::Nester.Document document = null;
                bool isAgiOpen = false;
                // The path is the resource folder, then a subfolder named after the AGI file, then
                // the clamp template name with a .json extension.
                string clampFilePath = Path.Combine(SolrozoPathHelper.GetMetRscPath(), agiFileName, SolrozoConstants.Agi.Clamp_Template_Name + "." + SolrozoConstants.Fileexntension.json);
                Ani.clampTemplate clampTemplate = null;
                foreach (PlateNesting platenesting in platenestings)
                {
                    if (platenesting.Zones != null && platenesting.Zones.Count > 0)
                    {
                        //Open Ag Again 
                        if (!isAgiOpen)
                        {
                            // The document opens at most once, on the first plate that has zones.
                            // If opening fails, the loop stops and nothing is saved.
                            isAgiOpen = OpenDocument(agiFilePath, out document);
                            if (!isAgiOpen)
                                break;
                        }
                        // One clamp template is shared by every zone. If it cannot be created,
                        // plates are skipped, but the open document is still saved and closed.
                        if (clampTemplate == null)
                            clampTemplate = document.AddClampTemplate(clampFilePath);
                        if (clampTemplate == null)
                            continue;

                        //Add Zones
                        foreach(PnZone zone in platenesting.Zones)
                        {
                            // Nestings are matched by name. Each matching nesting gets its own new
                            // zone template, and a plate with no match adds nothing.
                            for (int i = 0; i < document.Nestings.Count; i++)
                            {
                                Ani.INesting nesting = document.Nestings[i];
                                if (platenesting.Name != nesting.Name)
                                    continue;

                                Ani.ZoneTemplate zoneTemplate = document.AddZoneTemplate(zone.Length, zone.Width, false);
                                if(zone.Clamps?.Count > 0)
                                {
                                    foreach (PnClamp clamp in zone.Clamps)
                                        zoneTemplate.AddClampTemplate(clampTemplate, clamp.Position - zone.Position);
                                }
                                nesting.AddZone(zoneTemplate, zone.Position, false);
                            }
                        }
                    }
                }

                // The document is saved only if it was opened.
                if (isAgiOpen)
                {
                    document.View.Refresh();  // Important Don't Remove
                    document.FileSave();
                    document.FileClose();
                }

            }
        }

        bool OpenDocument(string agiFilePath, out global::Nester.Document document)
        {
            // A new COM instance is created on each call. Saving and closing first clears any open
            // file, and errors are ignored when none is open.
            document = (global::Nester.Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("1E007443-628C-4D7A-8452-CF65F80F1FDC")));
            try // Close Agi if any open 
            {
                document.FileSave();
                document.FileClose();
            }
            catch { }

            // Opening is tried up to five times with a one-second pause after each failure. The
            // created document is still returned through out when this gives false.
            for (int i = 0; i < 5; i++) // Try Opening 5 Times
            {
                try
                {
                    document.FileOpen(agiFilePath);
                    return true;
                }
                catch(Exception ex)
                {
                    Log.WriteLog(ex);
                    System.Threading.Thread.Sleep(1000);
                }
            }

            return false;
        }

        #endregion

        #region Update Agi Material Properties
        void UpdageAgiWs(MaterialData md, string agiFilePath)
        {
            LoadAgiRin(agiFilePath);
            
            context.NestingDocumentSetMaterialData(md.WsName, md.Thickness, md.MaterialCode);
            // The fourth gap argument is always passed as 0.
            context.NestingDocumentSetPartToPartGaps(md.StandardGap, md.CommonCutGap, md.SkeletonGap, 0);
            NestingDocumentSynchronize(context.GetApplicationObject);
            if(md.PlateNestings != null)
                md.PlateNestings.ForEach(plate => { plate.Stage = SolrozoConstants.PlateNesting.NestingStage.Standby; });
            SaveAgiRin(true, agiFilePath);

            //Save Agi Data
            if(md.PlateNestings != null) { 
                // The date is read once, after saving, and the same value goes to every plate.
                DateTime agistr = GetAgiFileDate(md);
                md.PlateNestings.ForEach(plate => { plate.FileDateUTC = agistr; });
            }
        }
        #endregion
    }
}
