/*
 * Applies plate nesting zones and clamps to an AGI document through a COM automation object, and
 * rewrites work-set settings in an AGI file. ApplyPlateNestings opens the document through
 * OpenDocument only once a nesting with zones turns up, creates one clamp template from the
 * material's template file, adds a zone template to every document nesting whose name matches,
 * then saves and closes. UpdageAgiWs loads the file, sets work-set and gap values, builds
 * nestings, marks plate nestings as waiting, saves, and stamps them with the file date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Nester;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using NestingStage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage;

namespace Jalvavel.Solrozo.V39
{
    internal partial class AgiFileWriter : AgiApplication
    {
        #region Common

        private void ApplyPlateNestings(List<PlateNesting> nestings, string materialCode, string agiFilePath)
        {
            if (nestings != null && nestings.Count > 0)
            {
                // The template path has the form MetRsc path / materialCode / Agi / template.agi.
                var agiFileDir = Path.Combine(SolrozoPathHelper.GetMetRscPath(), materialCode, "Agi");
                var templatePath = Path.Combine(agiFileDir, "template.agi");

                // The flag keeps the document to a single open and decides whether the final save
                // and close run.
                bool isOpened = false;
                global::Nester.Document document = null;
                Ani.clampTemplate clampTemplate = null;

                foreach (var nesting in nestings)
                {
                    if (nesting.Zones != null && nesting.Zones.Count > 0)
                    {
                        if (!isOpened)
                        {
                            isOpened = OpenDocument(agiFilePath, out document);

                            if (!isOpened)
                            {
                                // Opening is tried before any change is made, so a failed open
                                // leaves the file untouched.
                                return;
                            }

                            if (clampTemplate == null)
                            {
                                clampTemplate = document.AddClampTemplate(templatePath);
                            }
                        }

                        // If AddClampTemplate gave back null, every nesting is skipped and the
                        // document is only saved and closed.
                        if (clampTemplate == null)
                        {
                            continue;
                        }

                        foreach (var zone in nesting.Zones)
                        {
                            // Every document nesting with the same name gets its own new zone
                            // template, so duplicate names each receive the zone.
                            for (int i = 0; i < document.Nestings.Count; i++)
                            {
                                Ani.INesting pagiNesting = document.Nestings[i];

                                if (nesting.Name == pagiNesting.Name)
                                {
                                    var zoneTemplate = document.AddZoneTemplate(zone.Length, zone.Width, false);

                                    if (zone.Clamps != null && zone.Clamps.Count > 0)
                                    {
                                        foreach (var clamp in zone.Clamps)
                                        {
                                            // Clamp offsets are relative to the zone, for example
                                            // a clamp at 1200 in a zone at 1000 is placed at 200.
                                            zoneTemplate.AddClampTemplate(clampTemplate, clamp.Position - zone.Position);
                                        }
                                    }

                                    pagiNesting.AddZone(zoneTemplate, zone.Position, false);
                                }
                            }
                        }
                    }
                }

                // When no nesting had zones, the document was never opened and nothing is saved.
                if (isOpened)
                {
                    document.View.Refresh();
                    document.FileSave();
                    document.FileClose();
                }
            }
        }

        private bool OpenDocument(string agiFilePath, out global::Nester.Document document)
        {
            document = (global::Nester.Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(ConstantDefinition.Application.AgiGuid));

            // Saves and closes whatever the new instance may already hold; errors are ignored
            // because it may hold nothing.
            try
            {
                document.FileSave();
                document.FileClose();
            }
            catch
            {
            }

            // Up to five tries, one second apart, with each failure logged; false comes back after
            // about five seconds.
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    document.FileOpen(agiFilePath);
                    return true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    Thread.Sleep(1000);
                }
            }

            return false;
        }

        private void UpdageAgiWs(MaterialData md, string agiFilePath)
        {
            LoadAgiRin(agiFilePath);

            agiContext.WorkSet(md.WsName, md.Thickness, md.MaterialCode);
            agiContext.LayoutGap(md.StandardGap, md.CommonCutGap, md.SkeletonGap, 0);

            CreateNestings(agiContext.Nestings);

            if (md.PlateNestings != null)
            {
                // Stages are reset before saving, so the saved state shows every plate nesting as
                // waiting.
                md.PlateNestings.ForEach((plate) => plate.Stage = NestingStage.Waiting);
            }

            SaveAgiRin(true, agiFilePath);

            if (md.PlateNestings != null)
            {
                // The date is read after the save, so it matches the file just written.
                var agiFileDate = GetAgiFileDate(md);

                md.PlateNestings.ForEach((plate) => plate.FileDateUTC = agiFileDate);
            }
        }

        #endregion
    }
}
