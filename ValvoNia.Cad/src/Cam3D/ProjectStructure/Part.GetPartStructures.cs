/*
 * Builds a part's structures from the drawings of its assemblies, and manages the part's tooling
 * list, which is kept in ItemCam3D.Toolings.Parts and found by the part's id. Almost every tooling
 * operation first calls GetToolings, so these operations do nothing when ItemCam3D is null. The
 * first call for a part also creates and registers an empty list. Markings are handled on top of
 * that list: the automatic mark can be found and placed, and text markings can be turned into
 * scribing toolings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics.Text;

namespace ValvoNia.Cad.Cam3D.ProjectStructure;

public sealed partial class Part: Cam3DList<ICam3DItem>, IEquatable<Part>, ICam3DItemView<PartView>,
ICam3DListView<PartStructuresView, PartStructureView>, ICam3DListView<PartToolingsView,
PartToolingView>
{
    /// <summary>
    /// Returns null when ItemCam3D is null or there are no assemblies. Otherwise it returns one
    /// PartStructure per drawing of each assembly, so the result can be empty when no assembly has
    /// drawings.
    /// </summary>
    public PartStructures GetPartStructures()
    {
        if (ItemCam3D != null)
        {
            if (Assemblies != null && Assemblies.Count > 0)
            {
                var result = new PartStructures();

                foreach (PartAssembly partAssembly in Assemblies)
                {
                    // A null assembly or a null Drawings list makes this comparison false, so that
                    // assembly is skipped.
                    if (partAssembly.GetAssembly()?.Drawings?.Count > 0)
                    {
                        foreach (var drawing in partAssembly.GetAssembly().Drawings)
                        {
                            var structure = new PartStructure(this, partAssembly, drawing);
                            result.Add(structure);
                        }
                    }
                }

                return result;
            }
        }

        return null;
    }

    /// <summary>
    /// Looks for the first entry whose PartId equals this part's id. If none exists, it creates one
    /// and adds it, so later calls return that same entry.
    /// </summary>
    public PartToolings GetToolings()
    {
        if (ItemCam3D != null)
        {
            foreach (var toolings in ItemCam3D.Toolings.Parts)
            {
                if (toolings.PartId == id)
                {
                    return toolings;
                }
            }

            var newToolings = new PartToolings(id);
            ItemCam3D.Toolings.Parts.Add(newToolings);
            return newToolings;
        }

        return null;
    }

    public void AddToolings(IEnumerable<PartTooling> toolings)
    {
        AddToolings<PartTooling>(toolings);
    }

    /// <summary>
    /// A null sequence throws, while null items in the sequence are skipped one by one.
    /// </summary>
    public void AddToolings<T>(IEnumerable<T> toolings) where T : PartTooling
    {
        if (toolings == null)
        {
            throw new ArgumentNullException("toolings");
        }

        foreach (var tooling in toolings)
        {
            if (tooling != null)
            {
                AddTooling(tooling);
            }
        }
    }

    /// <summary>
    /// The id here is a position in the list, not a tooling Id. It inserts only when 0 &lt;= id
    /// &lt; Count and appends otherwise. For example, with Count 3, id 1 inserts at position 1,
    /// while the default -1 or id 3 appends.
    /// </summary>
    public void AddTooling(PartTooling tooling, int id = -1)
    {
        if (ItemCam3D != null)
        {
            PartToolings toolings = GetToolings();
            if (toolings != null)
            {
                if (id > -1 && id < toolings.Count)
                {
                    toolings.Insert(id, tooling);
                }
                else
                {
                    toolings.Add(tooling);
                }
            }
        }
    }

    /// <summary>
    /// Replaces the tooling with oldTooling's Id by a clone of newTooling, and keeps that slot's Id
    /// on both the clone and newTooling. If no index within the list is found, nothing changes.
    /// </summary>
    public void ConvertTooling(PartTooling oldTooling, PartTooling newTooling)
    {
        if (ItemCam3D != null)
        {
            // get sure that tooling contains in toolings
            PartToolings toolings = GetToolings();
            if (toolings != null)
            {
                int index = toolings.GetItemIndexById(oldTooling.Id);
                if (index > -1 && index < toolings.Count)
                {
                    // The clone, not newTooling itself, is the object stored in the list.
                    var oldCopy = (PartTooling)newTooling.Clone();
                    oldCopy.Id = toolings[index].Id;
                    newTooling.Id = oldCopy.Id;

                    toolings[index] = oldCopy;
                }
            }
        }
    }

    public void RemoveTooling(PartTooling tooling)
    {
        if (ItemCam3D != null)
        {
            // get sure that tooling contains in toolings
            PartToolings toolings = GetToolings();
            if (toolings != null)
            {
                // Matching is by Id, so a different object with the same Id is removed too.
                int index = toolings.GetItemIndexById(tooling.Id);
                if (index > -1 && index < toolings.Count)
                {
                    toolings.RemoveAt(index);
                }

            }
        }
    }

    /// <summary>
    /// Skips the call on an empty list. Because GetToolings returns null without ItemCam3D, nothing
    /// happens then.
    /// </summary>
    public void ClearToolings()
    {
        PartToolings toolings = GetToolings();
        if (toolings != null)
        {
            if (toolings.Count > 0)
            {
                toolings.ClearToolings();
            }
        }
    }

    public void ClearToolings(ToolingOrigin origin)
    {
        PartToolings toolings = GetToolings();
        if (toolings != null)
        {
            if (toolings.Count > 0)
            {
                toolings.ClearToolings(origin);
            }
        }
    }

    /// <summary>
    /// Puts toolings in Id order by walking a cloned snapshot while editing the live list. For each
    /// item, every entry with its Id is removed, so duplicates collapse to one. The item then goes
    /// back in at position Id if that is below the current Count, and is appended otherwise. Trace
    /// for Ids [2,0,1]: 2 is removed giving [0,1], then appended giving [0,1,2]. 0 is removed
    /// giving [1,2], then inserted at 0 giving [0,1,2]. 1 is removed giving [0,2], then inserted at
    /// 1.
    /// </summary>
    public void SortToolings()
    {
        if (ItemCam3D != null)
        {
            PartToolings toolings = GetToolings();
            if (toolings != null)
            {
                PartToolings backupToolings = (PartToolings)toolings.Clone();
                for (int i = 0; i < backupToolings.Count; i++)
                {
                    PartTooling item = backupToolings[i];

                    if (item != null)
                    {
                        // The loop runs backwards so that RemoveAt does not shift entries that are
                        // still to be checked.
                        for (int j = toolings.Count - 1; j >= 0; j--)
                        {
                            if (toolings[j].Id == item.Id)
                            {
                                toolings.RemoveAt(j);
                            }
                        }

                        if (item.Id < toolings.Count)
                        {
                            AddTooling(item, item.Id);
                        }
                        else
                        {
                            AddTooling(item);
                        }
                    }
                }
            }
        }
    }

    public bool ContainAutoMark()
    {
        return GetAutoMark() != null;
    }

    /// <summary>
    /// Returns the first marking of either automatic type, so the order of Markings decides which
    /// one wins.
    /// </summary>
    public PartMarking GetAutoMark()
    {
        PartToolings toolings = GetToolings();
        if (toolings != null)
        {
            if (toolings.Markings != null)
            {
                foreach (PartMarking marking in toolings.Markings)
                {
                    if (marking.Type == PartMarkingType.AutomaticWithoutLocation)
                    {
                        return marking;
                    }
                    else if (marking.Type == PartMarkingType.AutomaticWithLocation)
                    {
                        return marking;
                    }
                }
            }
        }

        return null;
    }

    public void UpdateAutoMarkLocation()
    {
        PartMarking autoMark = GetAutoMark();
        if (autoMark != null && autoMark.Type == PartMarkingType.AutomaticWithoutLocation)
        {
            // Only marks without a location are moved. They go to x 0, z 0, at half the profile
            // height.
            autoMark.Point = new Point3D(0, (GetProfile()).GetHeight() / 2, 0);
        }
    }

    public void ConvertMarkingToScribing(FontStyle fontStyle = FontStyle.Sharp,
        PartScribingProcess scribingProcess = PartScribingProcess.Undefined)
    {
        // Any other font throws before anything is changed.
        if (fontStyle != FontStyle.Sharp)
        {
            throw new NotImplementedException(
                "Just sharp font is implemented!");
        }

        PartToolings toolings = GetToolings();
        // The list is copied first so that the loop is not affected by the toolings added and
        // removed inside it.
        var partMarkings = toolings?.Markings?.ToList();
        if (partMarkings != null && partMarkings.Count > 0)
        {
            foreach (PartMarking marking in partMarkings)
            {
                // The glyph box is square, with the marking height cut to an int; for example, 7.8
                // gives 7.
                System.Drawing.Size size = new System.Drawing.Size((int)marking.Height,
                    (int)marking.Height);
                List<Path2D> aPath2D = TextHelper.GetCurves(marking.Text, size, fontStyle);
                // A marking that yields no curves is left in place.
                if (aPath2D != null && aPath2D.Count > 0)
                {
                    foreach (Path2D path2D in aPath2D)
                    {
                        var scribing = new PartScribing(marking.Plane);
                        scribing.Process = scribingProcess;
                        scribing.Type = PartScribingType.Marking;
                        // Each 2D path is lifted onto the marking's plane at offset 0, then
                        // shifted by the marking's point.
                        Path3D path3D = path2D.ToPath3D(0, marking.Plane.GetPlane());
                        scribing.Path3D = path3D;
                        path3D.Translate(new Vector3D(marking.Point));
                        AddTooling(scribing);
                    }

                    // The marking is removed only after all of its scribings have been added.
                    RemoveTooling(marking);
                }
            }
        }
    }
}
