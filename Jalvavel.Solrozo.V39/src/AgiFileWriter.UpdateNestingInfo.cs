/*
 * Fills the nesting entries of a material's AGI file with barcode, reference, server and extra
 * values, and saves the file. It loads the file into agiContext and walks each InfosDebit entry.
 * Values come from the bars' Comp20/Comp30 fields, then from the two optional tables keyed by the
 * entry's Debit, then from the matching plate nesting, which runs last and so wins where it
 * overlaps. The file is then saved, and if anything was flagged as modified, every plate nesting
 * gets the file's new date.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using System.IO;
using System.Linq;

namespace Jalvavel.Solrozo.V39
{
    internal partial class AgiFileWriter : AgiApplication
    {
        #region public methods override
        /// <summary>
        /// Mise à jour de l'imbrication dans le fichier agi associé au matériau.
        /// | <paramref name="materialData"/> informations du matériau courant, |
        /// | <paramref name="agiOutputPath"/> chemin du repertoire de sortie, |
        /// | <paramref name="userName"/> nom d'utilisateur, | <paramref name="barIdts"/> table de serveurs (facultatif), | <paramref name="barInfosComplement"/> table d'informations complémentaire (facultatif)|.
        /// </summary>
        /// <param name="materialData">informations du matériau courant</param>
        /// <param name="agiOutputPath">chemin du repertoire de sortie</param>
        /// <param name="userName">nom de l'utilisateur</param>
        /// <param name="barIdts">table de serveurs (facultatif)</param>
        /// <param name="barInfosComplement">table d'informations complémentaire (facultatif)</param>
        public override bool UpdateNestingInfo(MaterialData materialData, string agiOutputPath, string userName, Dictionary<string, string> barIdts = null, Dictionary<string, int> barInfosComplement = null)
        {
            var modified = false;
            // The path is the output folder plus the material's own file name; if no file exists
            // there, nothing is loaded and false is returned.
            var agiFilePath = Path.Combine(agiOutputPath, materialData.GetFileName());
            if (File.Exists(agiFilePath))
            {
                // The checks below read agiContext after this call; if it is null or has no
                // InfosDebit entries, nothing is saved and false is returned.
                LoadAgiRin(agiFilePath);

                if (agiContext != null && agiContext.InfosDebit != null && agiContext.InfosDebit.Count > 0)
                {
                    foreach (var agiNesting in agiContext.InfosDebit)
                    {
                        // An exception in this block abandons only the barcode and reference merge
                        // for this entry; the server, extra-info and plate-nesting steps still run
                        // for it.
                        try
                        {
                            // Send complement into barcode
                            var bradavanBarValues = new List<string>();
                            foreach (var oBar in agiNesting.Barres)
                            {
                                // Get value of barcode
                                string bar = oBar.Comp20;
                                // Empty and duplicate values are skipped, so Comp20 values "B2",
                                // "A1", "B2", "" give the list ["B2", "A1"].
                                if (!string.IsNullOrEmpty(bar) && !bradavanBarValues.Contains(bar))
                                    bradavanBarValues.Add(bar);
                            }
                            if (bradavanBarValues.Count > 0)
                            {
                                bradavanBarValues.Sort();
                                // The sorted list ["A1", "B2"] becomes "A1 B2"; the entry's
                                // barcode is replaced only if at least one value was found.
                                agiNesting.BarCode = string.Join(" ", bradavanBarValues);
                                if (!modified) modified = true;
                            }

                            // Send complement into reference
                            var bradavanRefValues = new List<string>();
                            foreach (var oBar in agiNesting.Barres)
                            {
                                // Get value of reference
                                string refValue = oBar.Comp30;
                                // The same distinct, non-empty rule is applied to Comp30, and the
                                // sorted values are joined with spaces into Reference.
                                if (!string.IsNullOrEmpty(refValue) && !bradavanRefValues.Contains(refValue))
                                    bradavanRefValues.Add(refValue);
                            }
                            if (bradavanRefValues.Count > 0)
                            {
                                bradavanRefValues.Sort();
                                agiNesting.Reference = string.Join(" ", bradavanRefValues);
                                if (!modified) modified = true;
                            }
                        }
                        catch
                        {
                        }

                        // Send server's values
                        if (barIdts != null && barIdts.Count > 0 && barIdts.ContainsKey(agiNesting.Debit))
                        {
                            // The lookup key is the entry's Debit; no later step changes
                            // BarCodeDebit.
                            agiNesting.BarCodeDebit = barIdts[agiNesting.Debit];
                            if (!modified) modified = true;
                        }

                        // Send additonals informations
                        if (barInfosComplement != null && barInfosComplement.Count > 0 && barInfosComplement.ContainsKey(agiNesting.Debit))
                        {
                            // A non-empty MefName on the matching plate nesting replaces this
                            // value further down.
                            agiNesting.MefRef = barInfosComplement[agiNesting.Debit];
                            if (!modified) modified = true;
                        }

                        // Alter Plate nestings datas (if available)
                        if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0)
                        {
                            // Only the first plate nesting whose Name equals this entry's Debit is
                            // used.
                            var plateNesting = materialData.PlateNestings.Find(x => x.Name == agiNesting.Debit);
                            if (plateNesting != null)
                            {
                                // Unlike the steps above, the assignments in this block leave
                                // modified unchanged. Each value is copied only when set, so empty
                                // or missing values keep what the earlier steps wrote.
                                if (!string.IsNullOrEmpty(plateNesting.BarCode))
                                {
                                    agiNesting.BarCode = plateNesting.BarCode;
                                }
                                if (!string.IsNullOrEmpty(plateNesting.MefName))
                                {
                                    agiNesting.MefRef = plateNesting.MefName;
                                }
                                if (!string.IsNullOrEmpty(plateNesting.MefDescription))
                                {
                                    agiNesting.Lot = plateNesting.MefDescription;
                                }
                                if (plateNesting.StockPlate != null)
                                {
                                    if (!string.IsNullOrEmpty(plateNesting.StockPlate.Commande))
                                    {
                                        // The stock plate's order value replaces the reference
                                        // built from the bars' Comp30 values.
                                        agiNesting.Reference = plateNesting.StockPlate.Commande;
                                    }
                                }
                                // A BundleId of zero counts as unset and is not copied.
                                if (plateNesting.BundleId != 0)
                                {
                                    agiNesting.BundleId = plateNesting.BundleId;
                                }
                                if (!string.IsNullOrEmpty(plateNesting.Comment))
                                {
                                    agiNesting.Comment = plateNesting.Comment;
                                }
                            }
                        }
                    }

                    // The save runs once, after all entries, and gets the flag even when it is
                    // false.
                    SaveAgiRin(modified);

                    // Update the AGI last modification date
                    if (modified && materialData.PlateNestings != null)
                    {
                        // The file date is read after the save and given to every plate nesting of
                        // the material, not only the ones that matched.
                        var agiFileDate = GetAgiFileDate(materialData);
                        materialData.PlateNestings.ForEach(p =>
                        {
                            p.FileDateUTC = agiFileDate;
                        });
                    }
                }
            }

            // True only when a barcode, reference, server value or extra value was written; a
            // plate-nesting override alone leaves it false.
            return modified;
        }
        #endregion
    }
}
