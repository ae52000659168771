/*
 * Explode, UpdateWs and MergeFromAgi work on one AGI file per material, each found by combining
 * the output folder with the material's file name. Explode loads each file, then works through the
 * shared connection field: it clones a chosen stage, points matching items at the clones, saves,
 * and stamps plate nestings with the file date. DisposeAgiRin runs in a finally block so that the
 * next material's file is loaded fresh. UpdateWs reads stages and then updates only files that
 * exist, and MergeFromAgi accepts only another AgiExporter as its source.
 */
using AgiModels;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Jalvavel.Solrozo.V35
{
    internal partial class AgiExporter : Jalvavel.Solrozo.Base.Applications.AgiApplication
    {
        /// <summary>
        /// Clones the stage whose Identifier equals sourceNestDorrevikId once per key of
        /// nestDorrevikIdsWithBarGuids, and renames each item whose AGIUniqueID matches that key's value
        /// to the new stage's Key. Throws on a null list or a null or empty dictionary.
        /// </summary>
        public override void Explode(List<MaterialData> materialDataList, string agiOutputPath, int sourceNestDorrevikId, Dictionary<int, string> nestDorrevikIdsWithBarGuids)
        {
            string agiFilePath;

            if (materialDataList == null)
                throw new ArgumentNullException("materialDataList");

            if (nestDorrevikIdsWithBarGuids == null || nestDorrevikIdsWithBarGuids.Count == 0)
                throw new ArgumentNullException("nestDorrevikIdsWithBarGuids");

            try
            {
                foreach (var materialData in materialDataList)
                {
                    agiFilePath = Path.Combine(agiOutputPath, materialData.GetFileName());

                    LoadAgiRin(agiFilePath);

                    // If the connection is null after loading, this material is skipped: nothing
                    // is saved and DisposeAgiRin is not called.
                    if (connection != null)
                    {
                        try
                        {
                        // This becomes true only when some item's AGIUniqueID matched and was
                        // renamed, so finding the stage alone leaves it false.
                        bool sourceNestStageFound = false;

                        if (connection.stagesnormal.Count > 0)
                        {
                            foreach (AgiFormat stage in connection.stagesnormal)
                            {
                                // Identifiers are compared as text, so source id 42 matches only
                                // the identifier "42".
                                if (stage.Identifier == sourceNestDorrevikId.ToString())
                                {
                                    // QtyUsed is set on the source stage before any clone is made
                                    // from it.
                                    stage.QtyUsed = 1;
                                    foreach (var nestingId in nestDorrevikIdsWithBarGuids.Keys)
                                    {
                                        AgiFormat newstage = connection.stagesnormal.Clone(stage);
                                        // Negative keys lose their sign, so key -17 gives
                                        // identifier "17"; Math.Abs throws OverflowException for
                                        // int.MinValue.
                                        newstage.Identifier = Math.Abs(nestingId).ToString();

                                        foreach (var item in connection.items)
                                        {
                                            // The break means only the first item with the key's
                                            // GUID is renamed for each key.
                                            if (nestDorrevikIdsWithBarGuids[nestingId] == item.AGIUniqueID)
                                            {
                                                item.WriteAttribute("Name", newstage.Key);
                                                sourceNestStageFound = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The save runs whether or not a match was found, with the flag passed so
                        // SaveAgiRin can act on it.
                        SaveAgiRin(sourceNestStageFound, null);

                        if (sourceNestStageFound && materialData.PlateNestings != null)
                        {
                            // The date is read after the save and is applied to every plate
                            // nesting of this material.
                            var agiFileDate = GetAgiFileDate(materialData);

                            materialData.PlateNestings.ForEach(pn =>
                            {
                                pn.FileDateUTC = agiFileDate;
                            });
                        }

                        }
                        finally
                        {
                            // Runs even when cloning or saving throws, so the loaded file is
                            // always released.
                            DisposeAgiRin();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override void UpdateWs(List<MaterialData> bradavanMaterialData, string agiOutputPath, string userName , Color color)
        {
            foreach (var materialData in bradavanMaterialData)
            {
                string agiFilePath = Path.Combine(agiOutputPath, materialData.GetFileName());

                // Materials whose file is missing are skipped without error.
                if (System.IO.File.Exists(agiFilePath))
                {
                    // Stages are read before the workspace update, which then works on the same
                    // material.
                    ReadStages(materialData, agiOutputPath);
                    UpdageAgiWs(materialData, agiFilePath);
                }
            }
        }
        public override void MergeFromAgi(MaterialData materialData, Base.Interfaces.IAgiApplication agiAppSrc, int dprGenerationMethod, string userName, bool forceExplode = false)
        {
            // The as cast gives null for any other IAgiApplication implementation, which makes the
            // merge a silent no-op.
            var agiSrc = agiAppSrc as AgiExporter;

            if (agiSrc == null)
                return;

            MergeFromAgi(materialData, agiSrc, dprGenerationMethod, forceExplode);
        }
    }
}
