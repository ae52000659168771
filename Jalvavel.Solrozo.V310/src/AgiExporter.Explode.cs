/*
 * Rewrites the stock formats in each material's AGI file and triggers follow-up work on other AGI
 * sources. Explode loads each file into the shared context with LoadAgiRin. It then finds formats
 * whose Identifier equals the source id, sets their QtyUsed to 1, and for each target id gets a
 * format through GetFormat and points a matching plate-format-used entry at its Key. Every loaded
 * file goes through SaveAgiRin and then DisposeAgiRin. UpdateWs refreshes existing files, and
 * MergeFromAgi forwards the merge to a source exporter.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using AgiModels;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V310
{
    internal partial class AgiExporter : AgiApplication
    {
        #region Methods

        /// <summary>
        /// Copies the source stock format once per key in nestDorrevikIdsWithBarGuids. Both the material
        /// list and the id map must be non-null, and an empty map is rejected like a null one.
        /// </summary>
        public override void Explode(List<MaterialData> materialDataList, string agiOutputPath, int sourceNestDorrevikId, Dictionary<int, string> nestDorrevikIdsWithBarGuids)
        {
            if (materialDataList == null)
            {
                throw new ArgumentNullException("bradavanMaterialData");
            }

            if (nestDorrevikIdsWithBarGuids == null || nestDorrevikIdsWithBarGuids.Count == 0)
            {
                throw new ArgumentNullException("nestDorrevikIdsWithBarGuids");
            }

            try
            { 
                foreach (var item in materialDataList)
                {
                    var agiFile = Path.Combine(agiOutputPath, item.GetFileName());

                    LoadAgiRin(agiFile);
                    // context is filled by LoadAgiRin; when it stays null the file is skipped
                    // without saving or disposing.
                    if (context != null)
                    {
                        try
                        {
                        bool save = false;

                        if (context.formats.Count > 0)
                        {
                            foreach (AgiFormat format in context.formats)
                            {
                                if (format.Identifier == sourceNestDorrevikId.ToString())
                                {
                                    format.QtyUsed = 1;

                                    // Keys is copied to a list before the loop, and each key
                                    // yields its own format from GetFormat(format).
                                    foreach (var nestDorrevikId in nestDorrevikIdsWithBarGuids.Keys.ToList())
                                    {
                                        AgiFormat fContrary = context.formats.GetFormat(format);
                                        // A negative id loses its sign here, so key -42 gives
                                        // Identifier "42".
                                        fContrary.Identifier = Math.Abs(nestDorrevikId).ToString();
                                        foreach (var k in context.plateFormatsUsed)
                                        {
                                            // The key's bar guid is compared with each used plate
                                            // format's Key; only the first match is retargeted,
                                            // because of the break.
                                            if (nestDorrevikIdsWithBarGuids[nestDorrevikId] == k.Key)
                                            {
                                                k.SetAttribute("Key", fContrary.Key);
                                                // save is set only when a guid matched, so changing
                                                // an identifier alone does not count as a change.
                                                save = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // SaveAgiRin runs for every loaded file and receives the save flag.
                        SaveAgiRin(save, null);

                        if (save)
                        {
                            // Plate nestings are processed only after a repointed entry, and only
                            // when the list is non-null.
                            if (item.PlateNestings != null)
                            {
                                var processor = new PlateNestingProcessor();
                                // The file date must be on the processor before Process runs for
                                // each nesting.
                                processor.agiFileDate = GetAgiFileDate(item);
                                item.PlateNestings.ForEach(processor.Process);
                            }
                        }

                        }
                        finally
                        {
                            // Runs even if saving or nesting processing throws, so every context
                            // that loaded is disposed.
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

        public override void UpdateWs(List<MaterialData> bradavanMaterialData, string agiOutputPath, string userName, Color color)
        {
            foreach (var item in bradavanMaterialData)
            {
                var agiFile = Path.Combine(agiOutputPath, item.GetFileName());

                // Files that do not exist are skipped, so ReadStages and UpdageAgiWs only see
                // existing paths.
                if (File.Exists(agiFile))
                {
                    ReadStages(item, agiOutputPath);
                    UpdageAgiWs(item, agiFile);
                }
            }
        }

        public override void MergeFromAgi(MaterialData materialData, IAgiApplication agiAppSrc, int dprGenerationMethod, string userName, bool forceExplode = false)
        {
            var source = agiAppSrc as AgiExporter;
            // Sources of any other type end the call with no merge.
            if (source == null)
            {
                return;
            }
            MergeFromAgi(materialData, source, dprGenerationMethod, forceExplode);
        }

        #endregion Methods
    }
}
