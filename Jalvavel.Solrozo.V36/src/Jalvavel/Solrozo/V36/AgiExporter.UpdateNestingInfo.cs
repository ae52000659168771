/*
 * Loads the nesting data file for a material, writes extra attributes onto each nesting's bar
 * record, saves the file and reports whether anything changed. LoadAgiRin fills the shared
 * connection, the loop edits connection.nestingList in place, and SaveAgiRin must follow the loop
 * so the edits are written. Bar values come from three places: distinct part attribute values, two
 * optional name-keyed dictionaries, and the plate nesting in materialData that wraps the same
 * nesting. When the result is true, every plate nesting then gets the file date read after the
 * save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V36;

internal partial class AgiExporter : AgiApplication
{
    public override bool UpdateNestingInfo(MaterialData materialData, string agiOutputPath, string userName, Dictionary<string, string>? barIdts = null, Dictionary<string, int>? barInfosComplement = null)
    {
        try
        {
            // The return value. Only part-derived values and dictionary entries set it; it is also
            // passed to SaveAgiRin and gates the date stamping at the end.
            var flag = false;
            var materialDataPath = Path.Combine(agiOutputPath, materialData.GetFileName());
            // A missing file returns false before anything is loaded or saved.
            if (!File.Exists(materialDataPath))
            {
                return false;
            }

            LoadAgiRin(materialDataPath);
            // With no nestings the method returns false before SaveAgiRin runs.
            if (connection == null || connection.nestingList == null || connection.nestingList.Count <= 0)
            {
                return flag;
            }

            foreach (var agiNesting in connection.nestingList)
            {
                try
                {
                    // Gathers distinct non-empty values in first-seen order, then sorts and joins
                    // them; parts valued "B", "A", "B" and "" give "A", separator, "B".
                    List<string> stringList1 = [];
                    foreach (var variable in agiNesting.Parts)
                    {
                        string str = variable.Attributes.getAttribute(StringTable.GetString(32775));
                        if (!string.IsNullOrEmpty(str) && !stringList1.Contains(str))
                        {
                            stringList1.Add(str);
                        }
                    }

                    if (stringList1.Count > 0)
                    {
                        stringList1.Sort();
                        agiNesting.Bar.setAttribute(StringTable.GetString(32807), string.Join(StringTable.GetString(32863), stringList1));
                        if (!flag)
                        {
                            flag = true;
                        }
                    }

                    // The second aggregation runs only when the header holds a non-null value
                    // under this key, and the joined result is written to the bar under that same
                    // key.
                    if (agiNesting.Header.Values[StringTable.GetString(32893)] != null)
                    {
                        List<string> stringList2 = [];
                        foreach (var variable in agiNesting.Parts)
                        {
                            string str = variable.Attributes.getAttribute(StringTable.GetString(32886));
                            if (!string.IsNullOrEmpty(str) && !stringList2.Contains(str))
                            {
                                stringList2.Add(str);
                            }
                        }

                        if (stringList2.Count > 0)
                        {
                            stringList2.Sort();
                            agiNesting.Bar.setAttribute(StringTable.GetString(32893), string.Join(StringTable.GetString(32863), stringList2));
                            if (!flag)
                            {
                                flag = true;
                            }
                        }
                    }
                }
                catch
                {
                    // ignored
                }

                // Both dictionaries are keyed by nesting name, and a null or empty dictionary is
                // skipped.
                if (barIdts != null && barIdts.Count > 0 && barIdts.ContainsKey(agiNesting.Name))
                {
                    agiNesting.Bar.setAttribute(StringTable.GetString(33183), barIdts[agiNesting.Name]);
                    if (!flag)
                    {
                        flag = true;
                    }
                }

                if (barInfosComplement != null && barInfosComplement.Count > 0 && barInfosComplement.ContainsKey(agiNesting.Name))
                {
                    agiNesting.Bar.setAttribute(StringTable.GetString(33175), barInfosComplement[agiNesting.Name]);
                    if (!flag)
                    {
                        flag = true;
                    }
                }

                // The plate nesting is matched by reference to the same nesting object, and Find
                // returns the first such match. The writes in this block never set flag, so they
                // alone do not make the method return true.
                var plateNestings = materialData.PlateNestings;
                if (plateNestings is { Count: > 0 } && materialData.PlateNestings.Find(nesting => nesting.AgiNesting == agiNesting) is { } plateNesting)
                {
                    if (!string.IsNullOrEmpty(plateNesting.BarCode))
                    {
                        agiNesting.Bar.setAttribute(StringTable.GetString(33166), plateNesting.BarCode);
                    }

                    if (!string.IsNullOrEmpty(plateNesting.MefName))
                    {
                        agiNesting.Bar.setAttribute(StringTable.GetString(33159), plateNesting.MefName);
                    }

                    if (!string.IsNullOrEmpty(plateNesting.MefDescription))
                    {
                        agiNesting.Bar.setAttribute(StringTable.GetString(33208), plateNesting.MefDescription);
                    }

                    if (plateNesting.StockPlate != null && !string.IsNullOrEmpty(plateNesting.StockPlate.Commande))
                    {
                        agiNesting.Bar.setAttribute(StringTable.GetString(33192), plateNesting.StockPlate.Commande);
                    }

                    // A BundleId of zero counts as unset and is not written.
                    if (plateNesting.BundleId != 0)
                    {
                        agiNesting.Bar.setAttribute(StringTable.GetString(33184), plateNesting.BundleId);
                    }

                    if (!string.IsNullOrEmpty(plateNesting.Comment))
                    {
                        agiNesting.Bar.setAttribute(StringTable.GetString(33247), plateNesting.Comment);
                    }
                }
            }

            // Runs whenever at least one nesting was loaded, even when flag is false.
            SaveAgiRin(flag, null);
            // Date stamping happens only when flag is true and the material has a plate nesting
            // list.
            if (!flag || materialData.PlateNestings == null)
            {
                return flag;
            }

            var agiFileDate = base.GetAgiFileDate(materialData);
            materialData.PlateNestings.ForEach(plateNesting => plateNesting.FileDateUTC = agiFileDate);
            return flag;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
