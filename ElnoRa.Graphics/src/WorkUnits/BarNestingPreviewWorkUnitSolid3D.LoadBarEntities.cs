/*
 * Builds Eyeshot display entities for the bar-nesting preview from the solid descriptions stored
 * per id, with one method each for bars, panels and workplanes. Each method runs the same chain of
 * guards before doing any work: a non-negative id, present in SolidByIdBeamStructureCollection
 * with a non-null value, then a matching non-empty SolidCollectionData in that method's own
 * section dictionary. It then turns planar solids into entities, colors them and stores them in a
 * per-id list of its own entity dictionary. The bar method also passes every extruded solid it
 * produces to EyeshotHelper.GetSolidByRemove together with each beam-structure solid of the same
 * id, and keeps any non-null result in place of that solid. Progress text is set and refreshed
 * once per call and advanced once per SolidData, and any cancellation returns at once, leaving
 * whatever was already added.
 */
#region sys

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

#endregion

#region view

using eyelib = devDept.Eyeshot.Entities;

#endregion

#region viewloc

using bstyp = ElnoRa.Graphics.Drafter.BeamStructureSketchSolid3D;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Solids;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using devDept.Eyeshot.Entities;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;
using Core = ValvoNia;

#endregion

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        /// <summary>
        /// Fills SolidByBarIdEntityCollection[id] from SolidByBarIdSectionDictionary[id] and, for
        /// extruded pieces, rewrites the solids in SolidByIdBeamStructureCollection[id]. Loading
        /// happens at most once per id: if the id already has a list, the method only sets the
        /// progress text and refreshes the bar before returning, so a repeated call for id 4 adds
        /// nothing.
        /// </summary>
        private void LoadBarEntities(int id)
        {
            // Holds the latest GetSolidByRemove result. It is only used inside the loop over
            // beam-structure solids, where a null value means the current element is left as it
            // was.
            devDept.Eyeshot.Entities.Solid solidResult = null;

            // Any id from 0 up passes. An id of -1 or lower is treated as no bar, and the method
            // does nothing, not even a progress update.
            if (id > -1)
            {
                // SolidByIdBeamStructureCollection is read with no null check, so it must exist
                // before this method runs. A missing id, or a null list for it, ends the method
                // silently.
                if (SolidByIdBeamStructureCollection.ContainsKey(id))
                {
                    if (SolidByIdBeamStructureCollection[id] != null)
                    {
                        // Unlike the beam-structure dictionary above, the section dictionary may
                        // be null as a whole, so both its existence and the id key are tested.
                        if (SolidByBarIdSectionDictionary != null)
                        {
                            if (SolidByBarIdSectionDictionary.ContainsKey(id))
                            {
                                SolidCollectionData solidCollectionData = SolidByBarIdSectionDictionary[id];

                                if (solidCollectionData != null)
                                {
                                    // A null or empty Solids list returns before the progress text
                                    // is touched, so an id with nothing to draw costs no
                                    // progress-bar work.
                                    if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
                                    {
                                        // The text is set before the refresh below so the label is
                                        // already visible when RefreshProgressBar reports the
                                        // state. A false result from that refresh stops the method
                                        // before the entity dictionary is created.
                                        SetProgressBarText(Core.Base.Traduction.TradWord(eu.bst(29549)));

                                        // Vérifier périodiquement l'état de la barre de progression
                                        if (!RefreshProgressBar())
                                        {
                                            // Si l'utilisateur a annulé l'opération dans la ProgressBarForm, on arrête l'exécution
                                            return;
                                        }

                                        // The entity dictionary is created lazily by the first bar
                                        // that reaches this point, and later calls share the same
                                        // instance.
                                        if (SolidByBarIdEntityCollection == null)
                                        {
                                            SolidByBarIdEntityCollection = new Dictionary<int, List<eyelib.Entity>>();
                                        }
                                        // The list is registered before it is filled. A
                                        // cancellation inside the loop therefore leaves a partly
                                        // filled list under this id, and any later call for the id
                                        // skips loading because the key already exists.
                                        if (!SolidByBarIdEntityCollection.ContainsKey(id))
                                        {
                                            SolidByBarIdEntityCollection.Add(id, new List<eyelib.Entity>());

                                            // UpdateProgressBar is called once after every
                                            // SolidData, whether the item produced entities or was
                                            // skipped for a null Solid, null ElementData or an
                                            // unhandled solid type. For a list of 5 items of which
                                            // 2 have no Solid, the bar still advances 5 times, and
                                            // a false result returns immediately.
                                            foreach (SolidData solidData in solidCollectionData.Solids)
                                            {
                                                // Both the geometry and its ElementData are needed,
                                                // since the color and the virtual flag below are
                                                // read from ElementData. An item missing either is
                                                // skipped but still counted for progress.
                                                if (solidData.Solid != null)
                                                {
                                                    if (solidData.ElementData != null)
                                                    {
                                                        PrimitiveSolid primitiveSolid = solidData.Solid;

                                                        // Only PlanarSolid and ExtrudedSolid are handled,
                                                        // and any other PrimitiveSolid type produces no
                                                        // entities. The PlanarSolid test comes first, so an
                                                        // object that is a PlanarSolid always takes the
                                                        // planar branch.
                                                        if (primitiveSolid is PlanarSolid)
                                                        {
                                                            // The Eyeshot tolerance from the viewport options is
                                                            // handed to GetEntities3D. A null or empty result
                                                            // simply adds nothing for this item.
                                                            List<eyelib.Entity> entities3D = ((PlanarSolid)primitiveSolid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);

                                                            if (entities3D != null && entities3D.Count > 0)
                                                            {

                                                                foreach (eyelib.Entity entity in entities3D)
                                                                {
                                                                    // Each entity is stored before it is styled. The
                                                                    // styling below changes that same stored object, so
                                                                    // the list ends up holding the styled entities.
                                                                    SolidByBarIdEntityCollection[id].Add(entity);

                                                                    // Color.Empty means no color was set on the element.
                                                                    // In that case the entity keeps whatever color
                                                                    // method and color it already had.
                                                                    if (solidData.ElementData.Color != Color.Empty)
                                                                    {
                                                                        entity.ColorMethod = eyelib.colorMethodType.byEntity;
                                                                        entity.Color = solidData.ElementData.Color;

                                                                        // With transparency shown, the alpha channel is
                                                                        // replaced by 127 while red, green and blue are
                                                                        // kept. An element color of (255, 255, 0, 0) in ARGB
                                                                        // becomes (127, 255, 0, 0), about half opacity.
                                                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                                        {
                                                                            entity.Color = Color.FromArgb(127, entity.Color);
                                                                        }
                                                                    }
                                                                    // Virtual elements are restyled only when the
                                                                    // viewport defines the line type named by
                                                                    // eu.bst(29534). Otherwise they keep their normal
                                                                    // line type and color.
                                                                    if (solidData.ElementData.IsVirtual)
                                                                    {
                                                                        if (Viewport.LineTypes.Contains(eu.bst(29534)))
                                                                        {
                                                                            entity.LineTypeMethod = eyelib.colorMethodType.byEntity;
                                                                            entity.LineTypeName = eu.bst(29534);
                                                                            // LightGray is opaque and is assigned after the
                                                                            // color step, so a restyled virtual entity loses
                                                                            // both its element color and the 127 alpha.
                                                                            entity.Color = Color.LightGray;
                                                                        }
                                                                    }

                                                                    // Cancellation is checked after each entity rather
                                                                    // than after each SolidData, so a planar solid with
                                                                    // many entities can stop part way through its list.
                                                                    if (IsCanceled())
                                                                        return;
                                                                }
                                                            }
                                                        }
                                                        else if (primitiveSolid is ExtrudedSolid)
                                                        {
                                                            // Extruded pieces become Eyeshot Solid objects,
                                                            // which are stored in the same Entity list as the
                                                            // planar entities.
                                                            List<eyelib.Solid> solids3D = ((ExtrudedSolid)primitiveSolid).GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);

                                                            if (solids3D != null && solids3D.Count > 0)
                                                            {
                                                                foreach (eyelib.Solid solid in solids3D)
                                                                {
                                                                    SolidByBarIdEntityCollection[id].Add(solid);

                                                                    // The element color and transparency rule is the
                                                                    // same as for planar entities: Color.Empty leaves
                                                                    // the solid's own color untouched.
                                                                    if (solidData.ElementData.Color != Color.Empty)
                                                                    {
                                                                        solid.ColorMethod = eyelib.colorMethodType.byEntity;
                                                                        solid.Color = solidData.ElementData.Color;

                                                                        if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                                        {
                                                                            solid.Color = Color.FromArgb(127, solid.Color);
                                                                        }

                                                                        // For extruded solids the virtual check is nested
                                                                        // inside the color branch. A virtual element turns
                                                                        // LightGray only when its color is not Color.Empty,
                                                                        // and its line type is left unchanged.
                                                                        if (solidData.ElementData.IsVirtual)
                                                                        {
                                                                            solid.Color = Color.LightGray;
                                                                        }
                                                                    }


                                                                    // Every beam-structure solid of this id is combined
                                                                    // with the current extruded solid. Because element i
                                                                    // is overwritten with the result, the next extruded
                                                                    // solid works on the already updated element: with
                                                                    // two extruded solids A and B, element i ends up as
                                                                    // the result of applying A and then B.
                                                                    for (int i = 0; i < SolidByIdBeamStructureCollection[id].Count; i++)
                                                                    {
                                                                        // The ShowColors option is passed along with both
                                                                        // solids. A null return leaves element i unchanged,
                                                                        // so a null result for one extruded solid does not
                                                                        // discard earlier results.
                                                                        solidResult = EyeshotHelper.GetSolidByRemove(SolidByIdBeamStructureCollection[id][i], solid, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);

                                                                        if (solidResult != null)
                                                                            SolidByIdBeamStructureCollection[id][i] = solidResult;
                                                                    }

                                                                    // Checked once per extruded solid, after all
                                                                    // beam-structure solids have been updated with it.
                                                                    // The inner loop has no exit, so a cancellation
                                                                    // never leaves one extruded solid applied to only
                                                                    // some elements.
                                                                    if (IsCanceled())
                                                                        return;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // Vérifier périodiquement l'état de la barre de progression
                                                if (UpdateProgressBar() == false)
                                                {
                                                    // Si l'utilisateur a annulé l'opération dans la ProgressBarForm, on arrête l'exécution
                                                    return;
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
        /// <summary>
        /// Fills SolidByPanelIdEntityCollection[id] from SolidByPanelIdSectionDictionary[id], using
        /// only gusset elements. Unlike the bar method, it converts only planar solids and never
        /// modifies SolidByIdBeamStructureCollection, which it reads only to require that the id is
        /// present with a non-null value.
        /// </summary>
        private void LoadPanelEntities(int id)
        {
            // The guards are the same as for bars: a negative id, a missing or null beam-structure
            // entry, or a null or missing section entry returns without any progress-bar call.
            if (id > -1)
            {
                if (SolidByIdBeamStructureCollection.ContainsKey(id))
                {
                    if (SolidByIdBeamStructureCollection[id] != null)
                    {
                        if (SolidByPanelIdSectionDictionary != null)
                        {
                            if (SolidByPanelIdSectionDictionary.ContainsKey(id))
                            {
                                SolidCollectionData solidCollectionData = SolidByPanelIdSectionDictionary[id];

                                if (solidCollectionData != null)
                                {
                                    if (solidCollectionData.Solids != null)
                                    {
                                        // Null and empty Solids lists are rejected separately but
                                        // with the same result. For a panel with zero items, the
                                        // progress text stays as it was.
                                        if (solidCollectionData.Solids.Count > 0)
                                        {
                                            // Vérifier périodiquement l'état de la barre de progression

                                            SetProgressBarText(Core.Base.Traduction.TradWord(eu.bst(28303)));

                                            // A false result from the refresh means the operation
                                            // was cancelled, and nothing has yet been added to
                                            // SolidByPanelIdEntityCollection.
                                            if (!RefreshProgressBar())
                                            {
                                                // Si l'utilisateur a annulé l'opération dans la ProgressBarForm, on arrête l'exécution
                                                return;
                                            }

                                            // The panel entity dictionary is created lazily and
                                            // then shared by all later panel loads.
                                            if (SolidByPanelIdEntityCollection == null)
                                            {
                                                SolidByPanelIdEntityCollection = new Dictionary<int, List<eyelib.Entity>>();
                                            }
                                            // The list for the id is added before the loop. A
                                            // repeated call for a loaded panel therefore only
                                            // updates the progress text, and a cancelled load
                                            // stays partial.
                                            if (!SolidByPanelIdEntityCollection.ContainsKey(id))
                                            {
                                                SolidByPanelIdEntityCollection.Add(id, new List<eyelib.Entity>());

                                                // UpdateProgressBar runs once per SolidData,
                                                // including items skipped because they are not
                                                // gussets. A panel with 3 plates and 1 gusset
                                                // advances the bar 4 times but draws only one item.
                                                foreach (SolidData solidData in solidCollectionData.Solids)
                                                {
                                                    if (solidData.Solid != null)
                                                    {
                                                        // ElementData is null-checked in the same condition
                                                        // as the subtype test, so items without ElementData
                                                        // are skipped rather than failing on the Subtype
                                                        // read.
                                                        if (solidData.ElementData != null && solidData.ElementData.Subtype == ElementSubtype.Gusset)
                                                        {
                                                            PrimitiveSolid primitiveSolid = solidData.Solid;

                                                            // Any non-planar gusset solid, including an
                                                            // ExtrudedSolid, is ignored here.
                                                            if (primitiveSolid is PlanarSolid)
                                                            {
                                                                // The same viewport tolerance as in the bar method
                                                                // is used when turning the planar solid into
                                                                // entities. A null or empty result adds nothing.
                                                                List<eyelib.Entity> entities3D = ((PlanarSolid)primitiveSolid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);

                                                                if (entities3D != null && entities3D.Count > 0)
                                                                {

                                                                    foreach (eyelib.Entity entity in entities3D)
                                                                    {
                                                                        SolidByPanelIdEntityCollection[id].Add(entity);

                                                                        // An element color other than Color.Empty switches
                                                                        // the entity to its own color. When transparency is
                                                                        // shown the alpha is set to 127, so blue (255, 0, 0,
                                                                        // 255) in ARGB becomes (127, 0, 0, 255).
                                                                        if (solidData.ElementData.Color != Color.Empty)
                                                                        {
                                                                            entity.ColorMethod = eyelib.colorMethodType.byEntity;
                                                                            entity.Color = solidData.ElementData.Color;

                                                                            if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                                            {
                                                                                entity.Color = Color.FromArgb(127, entity.Color);
                                                                            }
                                                                        }
                                                                        // Virtual gussets get the line type named by
                                                                        // eu.bst(28408) and LightGray only when the viewport
                                                                        // defines that line type. LightGray then replaces
                                                                        // any element color and transparency set just above.
                                                                        if (solidData.ElementData.IsVirtual)
                                                                        {
                                                                            if (Viewport.LineTypes.Contains(eu.bst(28408)))
                                                                            {
                                                                                entity.LineTypeMethod = eyelib.colorMethodType.byEntity;
                                                                                entity.LineTypeName = eu.bst(28408);
                                                                                entity.Color = Color.LightGray;
                                                                            }
                                                                        }

                                                                        // Checked after each entity, so cancelling can leave
                                                                        // only part of one solid's entities in the list for
                                                                        // this id.
                                                                        if (IsCanceled())
                                                                            return;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // Vérifier périodiquement l'état de la barre de progression
                                                    if (UpdateProgressBar() == false)
                                                    {
                                                        // Si l'utilisateur a annulé l'opération dans la ProgressBarForm, on arrête l'exécution
                                                        return;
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
        /// <summary>
        /// Fills SolidByWorkplaneIdEntityCollection[id] from
        /// SolidByWorkplaneIdSectionDictionary[id]. It follows the bar method's planar branch with
        /// no subtype filter, ignores extruded solids and leaves SolidByIdBeamStructureCollection
        /// untouched.
        /// </summary>
        private void LoadWorkplaneEntities(int id)
        {
            if (id > -1)
            {
                if (SolidByIdBeamStructureCollection.ContainsKey(id))
                {
                    if (SolidByIdBeamStructureCollection[id] != null)
                    {
                        // The beam-structure entry for the id must exist and be non-null even
                        // though nothing from it is read afterwards. A workplane with no
                        // beam-structure entry is therefore never loaded.
                        if (SolidByWorkplaneIdSectionDictionary != null)
                        {
                            if (SolidByWorkplaneIdSectionDictionary.ContainsKey(id))
                            {
                                SolidCollectionData solidCollectionData = SolidByWorkplaneIdSectionDictionary[id];

                                if (solidCollectionData != null)
                                {
                                    if (solidCollectionData.Solids != null)
                                    {
                                        // An empty Solids list ends the call before the progress
                                        // text is set.
                                        if (solidCollectionData.Solids.Count > 0)
                                        {
                                            SetProgressBarText(Core.Base.Traduction.TradWord(eu.bst(28609)));

                                            // Vérifier périodiquement l'état de la barre de progression
                                            if (!RefreshProgressBar())
                                            {
                                                // Si l'utilisateur a annulé l'opération dans la ProgressBarForm, on arrête l'exécution
                                                return;
                                            }
                                            // The workplane entity dictionary is created on first
                                            // use, and every later workplane load adds to the same
                                            // instance.
                                            if (SolidByWorkplaneIdEntityCollection == null)
                                            {
                                                SolidByWorkplaneIdEntityCollection = new Dictionary<int, List<eyelib.Entity>>();
                                            }
                                            // A second call for an id that is already loaded, or
                                            // whose earlier load was cancelled part way, skips the
                                            // loop entirely after setting the text and refreshing
                                            // the bar.
                                            if (!SolidByWorkplaneIdEntityCollection.ContainsKey(id))
                                            {
                                                SolidByWorkplaneIdEntityCollection.Add(id, new List<eyelib.Entity>());

                                                foreach (SolidData solidData in solidCollectionData.Solids)
                                                {
                                                    if (solidData.Solid != null)
                                                    {
                                                        // Items missing ElementData are skipped but still
                                                        // counted by the UpdateProgressBar call that follows
                                                        // each item.
                                                        if (solidData.ElementData != null)
                                                        {
                                                            PrimitiveSolid primitiveSolid = solidData.Solid;

                                                            // Only PlanarSolid pieces are turned into entities;
                                                            // every other PrimitiveSolid type in a workplane's
                                                            // list adds nothing.
                                                            if (primitiveSolid is PlanarSolid)
                                                            {
                                                                // A null or empty entity list from the conversion
                                                                // adds nothing, but the item still advances the
                                                                // progress bar once.
                                                                List<eyelib.Entity> entities3D = ((PlanarSolid)primitiveSolid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);

                                                                if (entities3D != null && entities3D.Count > 0)
                                                                {

                                                                    foreach (eyelib.Entity entity in entities3D)
                                                                    {
                                                                        SolidByWorkplaneIdEntityCollection[id].Add(entity);

                                                                        if (solidData.ElementData.Color != Color.Empty)
                                                                        {
                                                                            entity.ColorMethod = eyelib.colorMethodType.byEntity;
                                                                            entity.Color = solidData.ElementData.Color;

                                                                            if (Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                                            {
                                                                                entity.Color = Color.FromArgb(127, entity.Color);
                                                                            }

                                                                        }
                                                                        // Virtual workplane elements are restyled only when
                                                                        // the viewport defines the line type named by
                                                                        // eu.bst(28465). The LightGray color set there
                                                                        // replaces any element color and the 127 alpha.
                                                                        if (solidData.ElementData.IsVirtual)
                                                                        {
                                                                            if (Viewport.LineTypes.Contains(eu.bst(28465)))
                                                                            {
                                                                                entity.LineTypeMethod = eyelib.colorMethodType.byEntity;
                                                                                entity.LineTypeName = eu.bst(28465);
                                                                                entity.Color = Color.LightGray;
                                                                            }
                                                                        }

                                                                        // Cancellation is checked per entity, as in the
                                                                        // other loads. A return here leaves the entities
                                                                        // added so far in the list for this id.
                                                                        if (IsCanceled())
                                                                            return;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // Vérifier périodiquement l'état de la barre de progression
                                                    if (UpdateProgressBar() == false)
                                                    {
                                                        // Si l'utilisateur a annulé l'opération dans la ProgressBarForm, on arrête l'exécution
                                                        return;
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
}
