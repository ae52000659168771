/*
 * Rewrites the Agi files kept per material in an output folder: each file is loaded into the
 * shared agiContext, changed, saved and disposed before the next one is opened. Explode copies one
 * source format once per entry of an id-to-guid map and points the matching component at each
 * copy. When anything was linked, it stamps the file date on the material's plate nestings.
 * UpdateWs refreshes only files that already exist. MergeFromAgi hands off to a typed overload
 * when the source is another writer of this same class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using AgiFormatCatalog;

namespace Jalvavel.Solrozo.V39
{
    internal partial class AgiFileWriter : AgiApplication
    {
        #region METHODS PUBLIC

        /// <summary>
        /// Procedure que explota una salida en formato Agi
        /// </summary>
        public override void Explode(List<MaterialData> materialDataList, string agiOutputPath, int sourceNestDorrevikId, Dictionary<int, string> nestDorrevikIdsWithBarGuids)
        {
            if (materialDataList == null) throw new ArgumentNullException("materialDataList");
            // An empty map is rejected with the same exception as a null one.
            if (nestDorrevikIdsWithBarGuids == null || nestDorrevikIdsWithBarGuids.Count == 0) throw new ArgumentNullException("nestDorrevikIdsWithBarGuids");
            try
            {
                foreach (var materialData in materialDataList)
                {
                    string agiFile = System.IO.Path.Combine(agiOutputPath, materialData.GetFileName());

                    LoadAgiRin(agiFile);
                    // When loading yields no context the file is skipped, and neither save nor
                    // dispose runs for it.
                    if (agiContext != null)
                    {
                        try
                        {
                        bool res = false;
                        if (agiContext.Formats.Count > 0)
                        {
                            // find a nestIsd = nestDorrevikId within this instance of the agi file, => set to 1
                            foreach (dynamic f in agiContext.Formats)
                            {
                                AgiFormat format = (AgiFormat)f;
                                // Identifiers are compared as text, so a source id of 42 matches
                                // only a format whose identifier is exactly "42".
                                if (format.Identifier == sourceNestDorrevikId.ToString())
                                {
                                    // The source format's used quantity is set to 1 before any
                                    // copies are made from it.
                                    format.QtyUsed = 1;
                                    // Explode this format for each ssten id, linking the component identified by the ssten bar guid to the new format
                                    foreach (int sstenOrderingId in nestDorrevikIdsWithBarGuids.Keys)
                                    {
                                        AgiFormat newFormat = agiContext.Formats.Explode(format);
                                        // Negative keys become positive identifiers: with keys -7
                                        // and 9 the two copies get identifiers "7" and "9".
                                        newFormat.Identifier = Math.Abs(sstenOrderingId).ToString();
                                        foreach (dynamic comp in agiContext.Components)
                                        {
                                            // Only the first component whose identifier equals the
                                            // key's guid is linked to the copy; a guid with no
                                            // matching component still leaves a copy but does not
                                            // set res.
                                            if (comp.Identifier == nestDorrevikIdsWithBarGuids[sstenOrderingId])
                                            {
                                                comp.SetAttribute(Constants.AGI_PROP_NAMES.ElementIdSp.Identifier, newFormat.Key);
                                                res = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Save runs even when nothing was linked, with res passed to it; the plate
                        // nesting dates below are refreshed only after at least one link.
                        SaveAgiRin(res, null);
                        if (res)
                        {
                            if (materialData.PlateNestings != null)
                            {
                                var agiFileDate = GetAgiFileDate(materialData);
                                materialData.PlateNestings.ForEach(pn => pn.FileDateUTC = agiFileDate);
                            }
                        }
                        }
                        finally
                        {
                            // Disposal sits in finally so the loaded context is released even when
                            // exploding or saving throws.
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

        /// <summary>
        /// Procedure que actualiza los ficheros Agi existentes
        /// </summary>
        public override void UpdateWs(List<MaterialData> bradavanMaterialData, string agiOutputPath, string userName, Color color)
        {
            foreach (MaterialData md in bradavanMaterialData)
            {
                string archivo = System.IO.Path.Combine(agiOutputPath, md.GetFileName());

                // Material whose Agi file is absent is skipped without error.
                if (File.Exists(archivo))
                {
                    ReadStages(md, agiOutputPath);
                    UpdageAgiWs(md, archivo);
                }
            }
        }

        /// <summary>
        /// Merge from agi
        /// </summary>
        public override void MergeFromAgi(MaterialData materialData, IAgiApplication agiAppSrc, int dprGenerationMethod, string userName, bool forceExplode=false)
        {
            var agiApp = agiAppSrc as AgiFileWriter;
            // A source of any other application type makes the merge a no-op; userName is not
            // passed on to the typed overload.
            if (agiApp == null) return;
            MergeFromAgi(materialData, agiApp, dprGenerationMethod, forceExplode);
        }

        #endregion METHODS PUBLIC
    }
}
