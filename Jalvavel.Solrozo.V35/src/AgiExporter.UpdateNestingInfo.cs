/*
 * Adds nesting details to the AGI file of one material and reports whether anything was added. It
 * loads the material's AGI file, then walks each nesting it holds. For each nesting it writes log
 * entries from several sources: the distinct idt and cle values of its beams, the two
 * caller-supplied dictionaries keyed by the nesting's idt, and the first PlateNesting whose stock
 * plate NestingKey1 matches that idt. It then saves the file, and if anything was logged it stamps
 * every PlateNesting with the file date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Tools;
// ReSharper disable FunctionComplexityOverflow
// ReSharper disable InconsistentNaming
// ReSharper disable LocalizableElement
// ReSharper disable ReplaceWithSingleCallToFirstOrDefault
// ReSharper disable ReplaceWithSingleCallToLast
// ReSharper disable ReturnTypeCanBeEnumerable.Global
// ReSharper disable SimplifyLinqExpression
// ReSharper disable SuspiciousTypeConversion.Global

namespace Jalvavel.Solrozo.V35
{
    internal partial class AgiExporter : AgiApplication
    {
        /// <inheritdoc />
        public override bool UpdateNestingInfo(MaterialData materialData,
            string agiOutputPath,
            string userName,
            Dictionary<string, string> barIdts = null,
            Dictionary<string, int> barInfosComplement = null)
        {
            // Set only by the beam idt log, the cle log and the two dictionary lookups. Entries
            // written from a matched PlateNesting alone leave it false.
            bool found = false;

            try
            {
                // Ouverture du fichier rin associé du matériel
                var agiFile = Path.Combine(agiOutputPath, materialData.GetFileName());
                // If the file is missing, nothing is loaded or saved and the method returns false.
                if (File.Exists(agiFile))
                {
                    // Chargement des poutres depuis le fichier AGI
                    LoadAgiRin(agiFile); // Chargement et transformation des poutres
                    // The connection is read only after LoadAgiRin has run on this file. A null or
                    // empty nesting collection skips both the save and the date stamping.
                    if (connection != null && connection.Matieres != null && connection.Matieres.Count > 0)
                    {
                        // Et pour chacun de ses nestings
                        foreach (dynamic agiNesting in connection.Matieres)
                        {
                            // Only the beam-derived entries sit in this inner try. An error here
                            // drops the rest of that block, but the dictionary and PlateNesting
                            // steps below still run for this nesting.
                            try
                            {
                                var barIdtsList = new List<string>();
                                foreach (var agiPoutre in agiNesting.Poutres)
                                {
                                    string barIdtString = agiPoutre.Fields.GetValue("idt");
                                    // Empty or null idt values and repeats are skipped. For
                                    // example, beam idts "B2", "A1", "B2" and "" give the list A1,
                                    // B2.
                                    if (string.IsNullOrEmpty(barIdtString) || barIdtsList.Contains(barIdtString)) continue; // skip si null ou déjà dans la liste
                                    barIdtsList.Add(barIdtString);
                                }

                                if (barIdtsList.Count > 0)
                                {
                                    // Sorting makes the logged text independent of beam order, so
                                    // A1, B2 is written as "A1 B2".
                                    barIdtsList.Sort();
                                    agiNesting.Journal.Log("S0045012", string.Join(" ", barIdtsList));
                                    if (!found) found = true;
                                }

                                // Recherche des tôles de stock associées aux poutres
                                dynamic stockPlate = agiNesting.Properties.Values["S0045011"];
                                // The cle values are gathered only when the nesting has this
                                // property. Otherwise no cle entry is written for it.
                                if (stockPlate != null)
                                {
                                    var stockPlatesList = new List<string>();
                                    foreach (var agiPoutre in agiNesting.Poutres)
                                    {
                                        string stockPlateString = agiPoutre.Fields.GetValue("cle");
                                        // Same distinct, non-empty filter as for idt, applied to
                                        // each beam's cle field.
                                        if (string.IsNullOrEmpty(stockPlateString) || stockPlatesList.Contains(stockPlateString)) continue; // skip si null ou déjà dans la liste
                                        stockPlatesList.Add(stockPlateString);
                                    }

                                    if (stockPlatesList.Count > 0)
                                    {
                                        stockPlatesList.Sort();
                                        agiNesting.Journal.Log("S0045011", string.Join(" ", stockPlatesList));
                                        if (!found) found = true;
                                    }
                                }
                            }
                            catch { }

                            // Recherche d'un Code Barre pour cette matière dans la liste fournie
                            if (barIdts != null && barIdts.Count > 0)
                            {
                                // Recherche du barIdts associé au nesting
                                if (barIdts.ContainsKey(agiNesting.idt))
                                {
                                    // Ajout du code barre dans le log
                                    agiNesting.Journal.Log("S0045010", barIdts[agiNesting.idt]);
                                    // The key lookup uses whatever comparer the caller gave
                                    // barIdts, so case sensitivity depends on the caller.
                                    if (!found) found = true;
                                }
                            }

                            // Recherche d'infos complémentaires pour cette matière
                            if (barInfosComplement != null && barInfosComplement.Count > 0)
                            {
                                // Recherche du barInfo associé au nesting
                                if (barInfosComplement.ContainsKey(agiNesting.idt))
                                {
                                    // Ajout de la date limite dans le log
                                    agiNesting.Journal.Log("S0045019", barInfosComplement[agiNesting.idt]);
                                    // This logs the value stored for this nesting's idt in
                                    // barInfosComplement.
                                    if (!found) found = true;
                                }
                            }

                            // Recherche du nesting associé
                            if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0)
                            {
                                // Find returns the first PlateNesting that matches, or null. Later
                                // matches with the same key are ignored.
                                var plateNesting = materialData.PlateNestings.Find(delegate (PlateNesting item)
                                {
                                    // Plates with no StockPlate never match. The key test ignores
                                    // case, so "n1" matches "N1".
                                    return item.StockPlate != null && string.Equals(item.StockPlate.NestingKey1, (string)agiNesting.idt, StringComparison.OrdinalIgnoreCase);
                                });
                                if (plateNesting != null)
                                {
                                    // Each field is logged only when it has a value, so a
                                    // PlateNesting with only a BarCode adds a single entry.
                                    if (!string.IsNullOrEmpty(plateNesting.BarCode)) agiNesting.Journal.Log("S0045013", plateNesting.BarCode);
                                    if (!string.IsNullOrEmpty(plateNesting.MefName)) agiNesting.Journal.Log("S0045014", plateNesting.MefName);
                                    if (!string.IsNullOrEmpty(plateNesting.MefDescription)) agiNesting.Journal.Log("S0045015", plateNesting.MefDescription);
                                    if (plateNesting.StockPlate != null && !string.IsNullOrEmpty(plateNesting.StockPlate.Commande)) agiNesting.Journal.Log("S0045016", plateNesting.StockPlate.Commande);
                                    // A BundleId of zero is treated as not set and is not logged.
                                    if (plateNesting.BundleId != 0) agiNesting.Journal.Log("S0045017", plateNesting.BundleId);
                                    if (!string.IsNullOrEmpty(plateNesting.Comment)) agiNesting.Journal.Log("S0045018", plateNesting.Comment);
                                }
                            }
                        }

                        // Enregistrement du fichier si un nesting a été trouvé
                        SaveAgiRin(found, null);

                        // Reached only after the save call. The date is applied to every
                        // PlateNesting in the list, matched or not.
                        if (found && materialData.PlateNestings != null)
                        {
                            // The date is read once and shared by all items, so they all get the
                            // same value.
                            var agiFileDate = GetAgiFileDate(materialData);
                            materialData.PlateNestings.ForEach(delegate (PlateNesting item)
                            {
                                item.FileDateUTC = agiFileDate;
                            });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            // True if at least one nesting received a beam, cle or dictionary entry. Otherwise
            // false, including when the file does not exist.
            return found;
        }
    }
}
