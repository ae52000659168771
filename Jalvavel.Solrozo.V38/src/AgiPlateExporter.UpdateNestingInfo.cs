using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using System.IO;

namespace Jalvavel.Solrozo.V38
{
    internal partial class AgiPlateExporter : AgiApplication
    {
        /// <summary>
        /// Adds the agi info of the material data to the agi rin file of the material
        /// </summary>
        /// <param name="materialData">Material with its plates and associated rin path</param>
        /// <param name="agiOutputPath">Output path for the predent agi</param>
        public override bool UpdateNestingInfo(MaterialData materialData, string agiOutputPath, string userName, Dictionary<string, string> barIdts = null, Dictionary<string, int> barInfosComplement = null)
        {
            // Once set to true, this flag stays true and becomes the return value.
            bool modificationsDone = false;
            try
            {
                var agiFilePath = Path.Combine(agiOutputPath, materialData.GetFileName());

                // When the file does not exist, nothing is loaded or saved and the method returns
                // false.
                if (File.Exists(agiFilePath))
                {
                    LoadAgiRin(agiFilePath);

                    // Process each agi nesting node of the loaded session
                    if (agiSession != null && agiSession.nesting != null && agiSession.nesting.Count > 0)
                    {
                        foreach (var nesting in agiSession.nesting)
                        {
                            var nameBinder = new NestingNameBinder();
                            nameBinder.agiNesting = nesting;

                            // Add the aglo and solrozo versions as attributes of agi node
                            try
                            {
                                // Get the list of all found aglo versions to avoid duplicates
                                var agloVersions = new List<string>();
                                foreach (var nxiNode in nameBinder.agiNesting.nxis)
                                {
                                    // The attribute name comes from the resource string table, not
                                    // a literal.
                                    string oldAgloVersions = nxiNode.node.GetAttribute(ResourceStrings.LookupString(17171));
                                    if (!string.IsNullOrEmpty(oldAgloVersions))
                                    {
                                        // Duplicates are matched on the whole attribute string, so
                                        // a node value that already lists several versions counts
                                        // as one entry.
                                        if (!agloVersions.Contains(oldAgloVersions))
                                            agloVersions.Add(oldAgloVersions);
                                    }
                                }
                                if (agloVersions.Count > 0)
                                {
                                    // Sorting makes the joined value independent of nxi order. For
                                    // example, nodes with "B", "A", "B" give "A; B".
                                    agloVersions.Sort();
                                    nameBinder.agiNesting.element.SetAttributeValue("aglo_versions", String.Join("; ", agloVersions));
                                    if (!modificationsDone)
                                        modificationsDone = true;
                                }

                                // Solrozo versions are rewritten only when the nesting data already
                                // carries an solrozo_versions attribute. Aglo versions are written
                                // whenever any nxi node has one.
                                var solrozoAttribute = nameBinder.agiNesting.data.Attributes["solrozo_versions"];
                                if (solrozoAttribute != null)
                                {
                                    // Get the list of all found solrozo versions to avoid duplicates
                                    var solrozoVersions = new List<string>();
                                    foreach (var nxiNode in nameBinder.agiNesting.nxis)
                                    {
                                        string oldSolrozoVersions = nxiNode.node.GetAttribute(ResourceStrings.LookupString(17058));
                                        if (!string.IsNullOrEmpty(oldSolrozoVersions))
                                        {
                                            if (!solrozoVersions.Contains(oldSolrozoVersions))
                                                solrozoVersions.Add(oldSolrozoVersions);
                                        }
                                    }
                                    if (solrozoVersions.Count > 0)
                                    {
                                        solrozoVersions.Sort();
                                        nameBinder.agiNesting.element.SetAttributeValue("solrozo_versions", String.Join("; ", solrozoVersions));
                                        if (!modificationsDone)
                                            modificationsDone = true;
                                    }
                                }
                            }
                            catch { }

                            // Add the barids of this macro as attribute of agi node
                            if (barIdts != null && barIdts.Count > 0 && barIdts.ContainsKey(nameBinder.agiNesting.name))
                            {
                                // The key is the nesting name, matched with the dictionary's own
                                // comparer. Nestings with no entry keep their existing attribute.
                                nameBinder.agiNesting.element.SetAttributeValue("barids", barIdts[nameBinder.agiNesting.name]);
                                if (!modificationsDone)
                                    modificationsDone = true;
                            }

                            // Add the barid information as attribute of agi node
                            if (barInfosComplement != null && barInfosComplement.Count > 0 && barInfosComplement.ContainsKey(nameBinder.agiNesting.name))
                            {
                                // The int count is stored as its string form by SetAttributeValue.
                                nameBinder.agiNesting.element.SetAttributeValue("barinfos", barInfosComplement[nameBinder.agiNesting.name]);
                                if (!modificationsDone)
                                    modificationsDone = true;
                            }

                            // Add the barcodes, MEFs and comments as attributes of each predent node
                            if (materialData.PlateNestings?.Count > 0)
                            {

                                // Find the plate nesting matching this agi nesting
                                PlateNesting plateFound = materialData.PlateNestings.Find(nameBinder.IsNameEqual);

                                // Save the barcodes, MEFs and comments as attributes of the predent node
                                if (plateFound != null)
                                {
                                    //BundleBarCode
                                    if (!string.IsNullOrEmpty(plateFound.BarCode))
                                    {
                                        // Setting a plate attribute does not change
                                        // modificationsDone.
                                        nameBinder.agiNesting.element.SetAttributeValue("barcode", plateFound.BarCode);
                                    }

                                    //MefID
                                    if (!string.IsNullOrEmpty(plateFound.MefName))
                                    {
                                        nameBinder.agiNesting.element.SetAttributeValue("mef", plateFound.MefName);
                                    }

                                    //Mef description
                                    if (!string.IsNullOrEmpty(plateFound.MefDescription))
                                    {
                                        nameBinder.agiNesting.element.SetAttributeValue("mef_description", plateFound.MefDescription);
                                    }

                                    //Commande
                                    if (plateFound.StockPlate != null)
                                    {
                                        if (!string.IsNullOrEmpty(plateFound.StockPlate.Commande))
                                        {
                                            nameBinder.agiNesting.element.SetAttributeValue("order", plateFound.StockPlate.Commande);
                                        }
                                    }

                                    // BundleId (=> conditional attribute added only if the bundle ID is defined in the data)
                                    if (plateFound.BundleId != 0)
                                    {
                                        nameBinder.agiNesting.element.SetAttributeValue("bundle_id", plateFound.BundleId);
                                    }

                                    //Comment
                                    if (!string.IsNullOrEmpty(plateFound.Comment))
                                    {
                                        nameBinder.agiNesting.element.SetAttributeValue("comment", plateFound.Comment);
                                    }
                                }
                            }
                        }
                        // Runs once after every nesting is processed. It is reached whenever the
                        // session has nestings, even if modificationsDone is false.
                        SaveAgiRin(modificationsDone, null);

                        // Record the agi file date on the plates
                        if (modificationsDone && materialData.PlateNestings != null)
                        {
                            // The date is read after the save. It is applied to every plate
                            // nesting of the material, not only those matched to a nesting.
                            var fileDateAssigner = new FileDateAssigner2();
                            fileDateAssigner.agiFileDate = base.GetAgiFileDate(materialData);
                            materialData.PlateNestings.ForEach(fileDateAssigner.ApplyFileDateAssign);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return modificationsDone;
        }
    }
}
