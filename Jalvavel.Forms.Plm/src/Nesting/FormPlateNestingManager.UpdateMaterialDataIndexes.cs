/*
 * Reconciles the Index of each MaterialData in a plate nesting list with the list stored as a
 * serialized tag value on the nesting row, then writes the result back. UpdateMaterialDataIndexes
 * deserializes the stored list, matches local entries to stored ones by Index (narrowed by
 * thickness when NedIds exist), and adds hidden copies of stored entries that have no local
 * counterpart. A processed list gathers entries whose index is settled, and the rest get the
 * lowest free number in 1..Count. Only nonzero-index entries are saved, and only when the text
 * changed. SwapMaterialDataIndexes exchanges two indexes and saves the whole list.
 */
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
#nullable disable
namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        private void UpdateMaterialDataIndexes(System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.MaterialData> materials)
        {
            System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.MaterialData> matches = default;
            System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.MaterialData> referencing = default;
            string xidTagValue = "";

            // Reconciliation runs only when both the given list and optimizeCuttingViewTable are
            // non-empty; otherwise the else branch still reads the stored value so the final
            // comparison has something to compare against.
            if (materials != null && materials.Count > 0 && this.optimizeCuttingViewTable.Count > 0)
            {
                // Holds entries whose index is already decided; the sorting pass below treats
                // their indexes as taken.
                System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.MaterialData> processed = new System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.MaterialData>();
                xidTagValue = NormeLin.Plm.Nesting.Nesting_Factory.GetXidTagValue(this.nestingRow, aps.aicm(445579));
                if (!string.IsNullOrEmpty(xidTagValue))
                {
                    // During a transfer, NedIds are merged before matching so the thickness filter
                    // below sees them; outside a transfer the same merge runs after the missing
                    // entries are added.
                    if (this.agiTransferRunning)
                    {
                        foreach (var mat in materials)
                        {
                            // Index 0 means unassigned, so such entries take no part in the merge.
                            if (mat.Index != 0)
                            {
                                //use data from index sequenced material
                                if (materials.Any(md => md.Index == mat.Index && md.MaterialId != mat.MaterialId && md.MaterialId != null) ||
                                    materials.Any(md => md.Index == mat.Index && md.MaterialCodeId != mat.MaterialCodeId && md.MaterialCodeId != null) ||
                                    materials.Any(md => md.Index == mat.Index && md.Thickness != mat.Thickness && md.Thickness != null))
                                {
                                    //append ned ids but keep the measurements from xml
                                    foreach (var other in materials.Where(md => md.Index == mat.Index && (md.MaterialId != mat.MaterialId || md.MaterialCodeId != mat.MaterialCodeId || md.Thickness != mat.Thickness)))
                                    {
                                        // Example: entries A and B both at Index 2 with different
                                        // MaterialId; A gains every NedId of B that it lacks, and
                                        // B later gains A's. Measurements stay as they are.
                                        mat.NedIds.AddRange(other.NedIds.Except(mat.NedIds));
                                    }
                                }
                            }
                        }
                    }

                    System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.MaterialData> nestedMaterials = Jalvavel.RabbitMQ.Helper.MessageHelper.Deserialize<System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.MaterialData>>(xidTagValue);
                    foreach (var md in materials)
                    {
                        // Candidates are stored entries with the same Index.
                        matches = nestedMaterials.Where(nestMd => nestMd.Index == md.Index).ToList();
                        bool hasNedIds = matches != null && matches.Count > 0 && md.NedIds != null && md.NedIds.Count > 0;
                        if (hasNedIds)
                        {
                            //at this point the md is or element or an element for referencing other inside the same module, now we should filter to find a precise material data inside the module
                            //by thickness
                            if (!this.agiTransferRunning)
                            {
                                // Outside a transfer the thickness must be equal; during a
                                // transfer a stored entry with null thickness also counts.
                                matches = matches.Where(nestMd => nestMd.Thickness == md.Thickness).ToList();
                            }
                            else
                            {
                                matches = matches.Where(nestMd => nestMd.Thickness == md.Thickness || nestMd.Thickness == null).ToList();
                            }
                        }
                        // No stored entry fits, because none had this Index or the thickness
                        // filter removed them all.
                        if (matches != null && matches.Count == 0)
                        {
                            if (hasNedIds)
                            {
                                //by Id
                                if (nestedMaterials.Exists(nestMd => nestMd.Id == md.Id))
                                {
                                    // The stored list still holds an entry with this Id, so the
                                    // current index is kept as settled.
                                    processed.Add(md);
                                }
                                else
                                {
                                    if (md.NedIds == null || md.NedIds.Count == 0)
                                    {
                                        md.Index = 0;
                                    }
                                    else if (md.Index != 0)
                                    {
                                        processed.Add(md);
                                    }
                                }
                            }
                            else
                            {
                                // Without NedIds, an unlocked entry with no match loses its index
                                // and is renumbered in the sorting pass; a locked one keeps it
                                // without being marked processed.
                                if (!md.IndexLocked)
                                {
                                    md.Index = 0;
                                }
                            }
                        }
                        else if (matches != null && matches.Count > 0)
                        {
                            if (!md.IndexLocked)
                            {
                                // A locked index is never overwritten, but the entry still counts
                                // as settled.
                                md.Index = matches.FirstOrDefault().Index;
                            }
                            processed.Add(md);
                            // More than one stored entry shares this Index; the first one's index
                            // is used and an error is logged.
                            if (matches != null && matches.Count > 1)
                            {
                                //Solrozo bug! duplicated index
                                ValvoNia.Base.Log.WriteLog(LogEventType.Error, aps.aicm(445598), "", "");
                            }
                        }
                    }

                    //we create a new elements for the missing ones
                    foreach (var md in nestedMaterials.Except(materials))
                    {
                        // The copy is created hidden and takes the stored entry's index and lock
                        // state.
                        Jalvavel.Solrozo.Base.Model.MaterialData newMd = new Jalvavel.Solrozo.Base.Model.MaterialData(new ValvoNia.Base.Tools.UnitConverter())
                        {
                            NestingNumber = md.NestingNumber,
                            WsId = md.WsId,
                            WsName = md.WsName,
                            Thickness = md.Thickness,
                            MaterialCode = md.MaterialCode,
                            MaterialCodeId = md.MaterialCodeId,
                            MaterialId = md.MaterialId,
                            MaterialName = md.MaterialName,
                            Index = md.Index,
                            IndexLocked = md.IndexLocked,
#pragma warning disable S1854 // Unused assignments should be removed
                            Visible = false,
#pragma warning restore S1854 // Unused assignments should be removed
                        };

                        // If local entries list this stored Id among their NedIds, those entries
                        // are settled and the copy gets index 0, so the sorting pass renumbers it.
                        referencing = materials.Where(mm => mm.NedIds.Contains(md.Id)).ToList();
                        if (referencing != null && referencing.Count > 0)
                        {
                            newMd.Index = 0;
                            processed.AddRange(referencing);
                        }
                        else
                        {
                            processed.Add(newMd);

                        }
                        // Every copy joins the list, so it is part of the saved result.
                        materials.Add(newMd);
                    }
                    if (!this.agiTransferRunning)
                    {

                        foreach (var md in materials)
                        {
                            if (md.Index != 0)
                            {
                                //use data from index sequenced material
                                if (materials.Any(mdm => mdm.Index == md.Index && mdm.MaterialId != md.MaterialId && mdm.MaterialId != null) ||
                                    materials.Any(mdm => mdm.Index == md.Index && mdm.MaterialCodeId != md.MaterialCodeId && mdm.MaterialCodeId != null) ||
                                    materials.Any(mdm => mdm.Index == md.Index && mdm.Thickness != md.Thickness && mdm.Thickness != null))
                                {
                                    //append ned ids but keep the measurements from xml
                                    foreach (var mdm in materials.Where(mdm => mdm.Index == md.Index && (mdm.MaterialId != md.MaterialId || mdm.MaterialCodeId != md.MaterialCodeId || mdm.Thickness != md.Thickness)))
                                    {
                                        md.NedIds.AddRange(mdm.NedIds.Except(md.NedIds));
                                    }
                                }
                            }
                        }
                    }

                }
                // Numbering runs only when at least one entry was settled.
                if (processed.Count > 0)
                {
                    //Sorting
                    System.Collections.Generic.IEnumerable<int> allIndex = Enumerable.Range(1, materials.Count);
                    // Entries are walked from highest Index down; each unsettled one that is
                    // unlocked or at 0 takes the smallest number in 1..Count not yet held by a
                    // processed entry. Example: 4 entries with processed indexes {1,3}; the next
                    // such entry gets 2, then 4.
                    foreach (var md in materials.OrderByDescending(md => md.Index))
                    {
                        if (!processed.Contains(md))
                        {
                            if (md.Index == 0 || !md.IndexLocked)
                            {
                                md.Index = allIndex.Except(processed.Select(itm => itm.Index)).First();
                            }
                            // Adding the entry here marks its number as taken before the next one
                            // is chosen.
                            processed.Add(md);
                        }
                        else
                        {
                            //Sometimes Solrozo creates more than one plate with same ID
                            Jalvavel.Solrozo.Base.Model.MaterialData srcMd = processed.FirstOrDefault(itmMelted => itmMelted == md);
                            if (srcMd != null)
                            {
                                if (srcMd.MaterialIdEquiv != md.MaterialIdEquiv)
                                {
                                    // An entry already processed adopts the index of the processed
                                    // match when their MaterialIdEquiv differ.
                                    md.Index = srcMd.Index;
                                }
                            }
                        }
                    }

                    // Entries that were processed while still at 0, such as copies referenced
                    // through NedIds, are skipped above and get a free number here.
                    foreach (var md in materials.Where(md => md.Index == 0))
                    {
                        md.Index = allIndex.Except(processed.Select(itm => itm.Index)).First();
                        processed.Add(md);
                    }
                }
            }
            else
            {
                xidTagValue = NormeLin.Plm.Nesting.Nesting_Factory.GetXidTagValue(this.nestingRow, aps.aicm(445579));
            }

            string md1Serialized = "";
            // Only indexed entries are saved, sorted so the same content always gives the same
            // text.
            System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.MaterialData> md1s = materials.Where(md => md.Index != 0).ToList();
            if (md1s.Count > 0)
            {
                md1s.Sort();
                md1Serialized = Jalvavel.RabbitMQ.Helper.MessageHelper.Serialize(md1s, false);
            }

            // The tag is written only when the new text differs from the stored one.
            if (xidTagValue.CompareTo(md1Serialized) != 0)
            {
                NormeLin.Plm.Nesting.Nesting_Factory.SetXidTagValue(this.nestingRow, aps.aicm(445579), md1Serialized);
            }
        }

        private void SwapMaterialDataIndexes(System.Collections.Generic.List<MaterialData> materials, int indexSrc, int indexDst)
        {
            string serialized = default;

            // Swapping an index with itself would change nothing, so it returns without saving or
            // logging.
            if (indexSrc == indexDst)
            {
                return;
            }

            if (materials != null && materials.Count > 0)
            {
                // The first entry holding each index is looked up before either index is changed,
                // so both lookups see the original values.
                MaterialData srcMd = materials.Where(srcMat => srcMat.Index == indexSrc).FirstOrDefault();
                MaterialData dstMd = materials.Where(dstMat => dstMat.Index == indexDst).FirstOrDefault();

                // If only one side exists, that entry moves to the other index and no entry takes
                // its old one.
                if (dstMd != null)
                {
                    dstMd.Index = indexSrc;
                }

                if (srcMd != null)
                {
                    srcMd.Index = indexDst;
                }

                // Unlike UpdateMaterialDataIndexes, the whole list is saved here, entries at index
                // 0 included, and it is written and logged every time without comparing against
                // the stored value.
                materials.Sort();
                serialized = Jalvavel.RabbitMQ.Helper.MessageHelper.Serialize(materials, false);
                ValvoNia.Base.Log.WriteLog(LogEventType.Warning, aps.aicm(447768) + serialized, "", "");

                NormeLin.Plm.Nesting.Nesting_Factory.SetXidTagValue(this.nestingRow, aps.aicm(447871), serialized);
            }
        }
    }
}
