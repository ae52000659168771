/*
 * For each material data entry, opens its agi file and looks for the plate format whose identifier
 * matches the source nest id. For every target id it adds a copy of that format, and it points the
 * nesting with the mapped key at the copy. It then saves the file and, after a change, stamps the
 * entry's plate nestings with the file date. Each file is loaded with LoadAgiRin, edited through
 * this.connection, saved, and released in a finally block before the next file is loaded. The
 * class also refreshes workspace data for agi files that exist, and it forwards merges only from
 * another AgiExporter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using System.Drawing;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.V36
{
    partial class AgiExporter : AgiApplication
    {

        /// <summary>
        /// Keys of nestDorrevikIdsWithBarGuids are target ids and values are nesting keys; each key
        /// yields one added format copy per matching source plate.
        /// </summary>
        public override void Explode(List<MaterialData> materialDataList, string agiOutputPath,
            int sourceNestDorrevikId, Dictionary<int, string> nestDorrevikIdsWithBarGuids)
        {
            if (materialDataList == null)
            {
                throw new ArgumentNullException("materialDataList");
            }

            // An empty dictionary is rejected just like null, since it would produce no copies.
            if (nestDorrevikIdsWithBarGuids == null || nestDorrevikIdsWithBarGuids.Count == 0)
            {
                throw new ArgumentNullException("nestDorrevikIdsWithBarGuids");
            }

            try
            {
                foreach (MaterialData materialData in materialDataList)
                {
                    string agiPath = Path.Combine(agiOutputPath, materialData.GetFileName());
                    LoadAgiRin(agiPath);

                    // Write changes in agi of materialDataList
                    if (this.connection != null)
                    {
                        try
                        {
                        bool hasChanged = false;
                        if (this.connection.CsvDatas.Count > 0)
                        {
                            dynamic agiCsvData = this.connection.CsvDatas;
                            foreach (AgiFormatCatalog.AgiFormat agiPlates in agiCsvData)
                            {
                                // The match compares against the decimal text of the id, so 42
                                // matches only the identifier "42".
                                if (agiPlates.Identifier == sourceNestDorrevikId.ToString())
                                {
                                    agiPlates.QtyUsed = 1;
                                    foreach (int id in nestDorrevikIdsWithBarGuids.Keys)
                                    {
                                        // Each added copy takes its identifier from the absolute
                                        // value of the id, so -7 becomes "7", and ids 7 and -7
                                        // would give two copies with the same identifier.
                                        AgiFormatCatalog.AgiFormat current = connection.CsvDatas.AddFormat(agiPlates);
                                        current.Identifier = Math.Abs(id).ToString();

                                        foreach (dynamic aNesting in connection.Nestings)
                                        {
                                            // Only the first nesting whose Key equals the mapped
                                            // value is relinked, and hasChanged turns true only
                                            // then, not when a copy is merely added.
                                            if (nestDorrevikIdsWithBarGuids[id] == aNesting.Key)
                                            {
                                                aNesting.Identifier = current.Key;

                                                // once is found and changed we don't need to continue searching
                                                hasChanged = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The save is called even when nothing changed, and the flag is passed
                        // through to it.
                        SaveAgiRin(hasChanged, null);

                        if (hasChanged)
                        {
                            // Every plate nesting gets the same date, read once from the saved
                            // file.
                            if (materialData.PlateNestings != null)
                            {
                                var context = new
                                {
                                    agiFileDate = GetAgiFileDate(materialData)
                                };

                                materialData.PlateNestings.ForEach((plate) =>
                                {
                                    plate.FileDateUTC = context.agiFileDate;
                                });
                            }
                        }

                        }
                        finally
                        {
                            // Disposing in finally releases the loaded file even when editing or
                            // saving throws.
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
            foreach (MaterialData materialData in bradavanMaterialData)
            {
                string agiFile = Path.Combine(agiOutputPath, materialData.GetFileName());
                // Entries whose agi file is missing are skipped without error.
                if (File.Exists(agiFile))
                {
                    //Get the variables
                    ReadStages(materialData, agiOutputPath);
                    // The stages are read from the output folder before this update of the same
                    // file.
                    UpdageAgiWs(materialData, agiFile);
                }
            }

        }

        public override void MergeFromAgi(MaterialData materialData, IAgiApplication agiAppSrc, int dprGenerationMethod, string userName, bool forceExplode = false)
        {
            AgiExporter castedAgiAppSrc = agiAppSrc as AgiExporter;
            // A null source or any other IAgiApplication type returns without merging, and
            // userName is not passed on.
            if (!(castedAgiAppSrc != null))
                return;
            MergeFromAgi(materialData, castedAgiAppSrc, dprGenerationMethod, forceExplode);
        }
    }
}
