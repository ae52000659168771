/*
 * Applies the iso marking solids of one nesting index to its preview: extruded marking solids are
 * subtracted from each part solid of that index, and planar marking solids become Eyeshot entities
 * that are collected as toolpaths and colored from their element data. The method reads _parts,
 * _barRemains, _isoMarkingCollections and _showParts, which must already be filled for the index,
 * and it writes to _parts, _toolpaths and _showParts. The _toolpaths entry for an index also marks
 * that index as done, so each index is processed at most once. Cancellation and the progress bar
 * are checked while it runs, so it can stop partway.
 */
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using System.Collections.Generic;
using System.Drawing;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        /// <summary>
        /// Returns without doing anything, and without raising an error, when idx is negative or
        /// when the part list, the marking collection or its data is missing or null for idx.
        /// </summary>
        private void AddSolidsAsEntities3D(int idx)
        {
            {
                if (idx > -1)
                {
                    if (this._parts.ContainsKey(idx) && this._parts[idx] != null)
                    {
                        if (this._isoMarkingCollections != null)
                        {
                            if (this._isoMarkingCollections.ContainsKey(idx))
                            {
                                SolidCollectionData solidCollectionData = this._isoMarkingCollections[idx];
                                if (solidCollectionData != null)
                                {
                                    // _toolpaths is created on first use, so callers need not set
                                    // it up before handling the first index.
                                    if (this._toolpaths == null)
                                    {
                                        this._toolpaths = new Dictionary<int, List<devDept.Eyeshot.Entities.Entity>>();
                                    }
                                    // The empty list is added before any work is done, so an
                                    // interrupted or canceled pass still leaves idx marked and a
                                    // later call for it returns without redoing anything. This
                                    // also happens when _showParts lacks idx, and in that case no
                                    // solid is processed at all.
                                    if (!this._toolpaths.ContainsKey(idx))
                                    {
                                        this._toolpaths.Add(idx, new List<devDept.Eyeshot.Entities.Entity>());
                                        if (this._showParts.ContainsKey(idx))
                                        {
                                            // The flag is set before the loop, so it stays true
                                            // even if the loop stops early.
                                            this._showParts[idx] = true;
                                            foreach (SolidData item in solidCollectionData.Solids)
                                            {
                                                // Entries that lack a solid or element data are
                                                // skipped, but they still count for one progress
                                                // step below.
                                                if (item.Solid != null && item.ElementData != null)
                                                {
                                                    PrimitiveSolid solid = item.Solid;
                                                    if (solid is ExtrudedSolid)
                                                    {
                                                        // The tessellation tolerance comes from the
                                                        // viewport's Eyeshot options, and the planar branch
                                                        // uses the same value.
                                                        List<devDept.Eyeshot.Entities.Solid> solids3D = ((ExtrudedSolid)solid).GetSolids3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                                        if (solids3D != null && solids3D.Count > 0)
                                                        {
                                                            // Each part solid of idx is cut by every Eyeshot
                                                            // solid of this marking in turn, so the cuts
                                                            // accumulate. With two parts and three marking
                                                            // solids, six subtractions run, and each part ends
                                                            // as itself minus all three. A subtraction that
                                                            // returns null leaves the part unchanged for that
                                                            // cut.
                                                            for (int i = 0; i < this._parts[idx].Count; i++)
                                                            {
                                                                {
                                                                    foreach (devDept.Eyeshot.Entities.Solid item2 in solids3D)
                                                                    {
                                                                        devDept.Eyeshot.Entities.Solid solidByRemove = EyeshotHelper.GetSolidByRemove(this._parts[idx][i], item2, false);
                                                                        if (solidByRemove != null)
                                                                        {
                                                                            // _barRemains[idx] is indexed with the same i as
                                                                            // _parts[idx], so it must hold at least as many
                                                                            // entries as the part list.
                                                                            devDept.Eyeshot.Entities.Solid[] solidsByRemove = EyeshotHelper.GetSolidsByRemove(this._barRemains[idx][i], solidByRemove, false);
                                                                            if (solidsByRemove != null && solidsByRemove.Length != 0)
                                                                            {
                                                                                this._parts[idx][i] = solidByRemove;
                                                                            }
                                                                            else
                                                                            {
                                                                                this._parts[idx][i] = solidByRemove;
                                                                            }
                                                                        }
                                                                        // This is checked after every single subtraction. On
                                                                        // cancel the method returns at once, and parts
                                                                        // already cut keep their new solids.
                                                                        if (base.IsCanceled())
                                                                        {
                                                                            return;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (solid is PlanarSolid)
                                                    {
                                                        // Planar solids are not subtracted. Their entities
                                                        // are kept only as toolpaths for display.
                                                        List<devDept.Eyeshot.Entities.Entity> entities3D = ((PlanarSolid)solid).GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                                        if (entities3D != null && entities3D.Count > 0)
                                                        {
                                                            foreach (devDept.Eyeshot.Entities.Entity item3 in entities3D)
                                                            {
                                                                this._toolpaths[idx].Add(item3);
                                                                // Color.Empty means no color was assigned, so the
                                                                // entity keeps its default color method.
                                                                if (item.ElementData.Color != Color.Empty)
                                                                {
                                                                    // byEntity makes Eyeshot draw the entity with its
                                                                    // own Color rather than an inherited one.
                                                                    item3.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                                                    item3.Color = item.ElementData.Color;
                                                                    if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                                    {
                                                                        // An alpha of 127 out of 255 gives roughly half
                                                                        // opacity and keeps the red, green and blue of the
                                                                        // element color.
                                                                        item3.Color = Color.FromArgb(127, item3.Color);
                                                                    }
                                                                }
                                                                if (base.IsCanceled())
                                                                {
                                                                    return;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // Progress advances once for each marking solid,
                                                // whatever its type. A false result stops the loop
                                                // and leaves the later solids of the collection
                                                // unprocessed.
                                                if (!this.UpdateProgressBar())
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
