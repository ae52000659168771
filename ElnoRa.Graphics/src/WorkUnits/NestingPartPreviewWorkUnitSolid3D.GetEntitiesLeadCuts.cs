/*
 * Converts the solids of three collections into display entities for the 3D viewport, storing them
 * in the lists leadcuts, toolpaths and markings. Each method walks its collection's solids and
 * filters them by element data and viewport options. It builds entities with GetEntities3D at the
 * viewport tolerance and sets colour, transparency and, for virtual elements, grey or a line type.
 * It then hands each entity to GetSolidByRemove through a multithreading helper. All three share
 * the progress bar, cancel checks and viewport options. GetEntitiesMarkings also reads and
 * replaces entries of parts, so parts must already hold the part solids before it runs.
 */
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.Windows.Forms;

using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Supervisor;

using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;

using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI;
using ValvoNia.Base;

using devDept.Graphics;
using devDept.Eyeshot.Entities;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Graphics.WorkUnits
{
    public sealed partial class NestingPartPreviewWorkUnitSolid3D:PreviewWorkUnitSolid3D
    {
        /// <summary>
        /// Turns the lead-cut solids of leadcutCollection into display entities in leadcuts, one progress step per
        /// solid; returns early on cancel or when the progress bar refuses an update, leaving leadcuts
        /// partly filled.
        /// </summary>
        private void GetEntitiesLeadCuts()
        {
            // A null collection, or one with no solids, leaves leadcuts untouched and sets no
            // progress text, so the method then does nothing at all.
            if(this.leadcutCollection!=null)
            {
                if(this.leadcutCollection.Solids!=null&&this.leadcutCollection.Solids.Count>0)
                {
                    // Progress text is set and refreshed once before the loop; if the refresh
                    // fails nothing is built and leadcuts keeps whatever it held before.
                    this.SetProgressBarText(Traduction.TradWord(eu.bst(3267)));
                    if(this.RefreshProgressBar())
                    {
                        // leadcuts is replaced, not appended to, so each run starts from an empty list
                        // of lead-cut entities.
                        this.leadcuts=new List<Entity>();
                        // Each solid makes one UpdateProgressBar call at the end of its iteration,
                        // whether or not it produced entities, so the bar advances by exactly
                        // Solids.Count steps unless the loop ends early.
                        foreach (SolidData data in this.leadcutCollection.Solids)
                        {
                            // An entry with no solid is not an error; it falls straight through to
                            // the progress update.
                            if (data.Solid!=null)
                            {
                                // Only elements whose subtype is LeadCut are taken; every other
                                // solid in leadcutCollection is skipped but still counts as a progress step.
                                if (data.ElementData!=null&&data.ElementData.Subtype==ElementSubtype.LeadcutTooling)
                                {
                                    // Virtual elements are dropped only while machined solids are
                                    // shown: ShowMachinedSolids true with IsVirtual true skips the
                                    // element, ShowMachinedSolids false keeps it, and a
                                    // non-virtual element is kept whatever the option.
                                    if(!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids||!data.ElementData.IsVirtual)
                                    {
                                        PrimitiveSolid solid=data.Solid;
                                        // Only planar solids are turned into entities here; a
                                        // solid of any other PrimitiveSolid type adds nothing but
                                        // still counts as a progress step.
                                        if(solid is PlanarSolid)
                                        {
                                            // The viewport's tolerance is passed to GetEntities3D,
                                            // and the second argument is passed as null.
                                            List<Entity>entities=((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                            // A null result and an empty list are treated the
                                            // same: nothing is added for this solid.
                                            if(entities!=null&&entities.Count>0)
                                            {
                                                foreach (Entity entity in entities)
                                                {
                                                    // The entity is added before its colour and line
                                                    // type are set, so the later changes apply to the
                                                    // object already held in leadcuts.
                                                    this.leadcuts.Add(entity);
                                                    // Color.Empty means the element carries no colour,
                                                    // so the entity keeps the colour method and colour
                                                    // it had after GetEntities3D.
                                                    if (data.ElementData.Color!=Color.Empty)
                                                    {
                                                        entity.ColorMethod = colorMethodType.byEntity;
                                                        entity.Color = data.ElementData.Color;
                                                        if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                        {
                                                            // FromArgb with alpha 127 keeps the red, green and
                                                            // blue of the element colour and makes it about half
                                                            // opaque: an opaque red (255,255,0,0) becomes
                                                            // (127,255,0,0).
                                                            entity.Color = Color.FromArgb(127, entity.Color);
                                                        }
                                                    }
                                                    // A virtual element gets the special line type and
                                                    // light grey only when the viewport defines that
                                                    // line type; otherwise it keeps the colour set
                                                    // above. LightGray is opaque, so it replaces both
                                                    // the element colour and the 127 alpha.
                                                    if (data.ElementData.IsVirtual)
                                                    {
                                                        if (this.viewport.LineTypes.Contains(eu.bst(3276)))
                                                        {
                                                            entity.LineTypeMethod = colorMethodType.byEntity;
                                                            entity.LineTypeName = eu.bst(3276);
                                                            entity.Color = Color.LightGray;
                                                        }
                                                    }
                                                    // The foreach variable is fresh for each iteration
                                                    // in C#, so each delegate captures its own entity;
                                                    // ShowColors is read inside the delegate when it
                                                    // runs, not when it is created.
                                                    multiThreading.InvokeMethod(new MethodInvoker(()=>
                                                    {
                                                        GetSolidByRemove(entity, viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                    }));
                                                    // Cancellation is checked after each entity rather
                                                    // than each solid, so a cancel can stop partway
                                                    // through one solid's entities, leaving leadcuts
                                                    // with some of them and no progress step for that
                                                    // solid.
                                                    if(this.IsCanceled())
                                                    {
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // A false return from UpdateProgressBar ends the whole pass at once,
                            // the same way a cancel does.
                            if(!this.UpdateProgressBar())
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as the lead-cut pass but for every solid in toolpathCollection with element data, whatever its
        /// subtype, filling toolpaths.
        /// </summary>
        private void GetEntitiesToolPaths()
        {
            // Apart from the subtype test and the line type name, this pass takes the same steps
            // as the lead-cut pass, so edits to the shared steps need making in both.
            if(this.toolpathCollection!=null)
            {
                if(this.toolpathCollection.Solids!=null&&this.toolpathCollection.Solids.Count>0)
                {
                    this.SetProgressBarText(Traduction.TradWord(eu.bst(3159)));
                    if(this.RefreshProgressBar())
                    {
                        // toolpaths is rebuilt from empty on every run.
                        this.toolpaths=new List<Entity>();
                        foreach (SolidData data in this.toolpathCollection.Solids)
                        {
                            if (data.Solid!=null)
                            {
                                // There is no subtype test here: every solid with element data
                                // goes on to the virtual filter.
                                if (data.ElementData!=null)
                                {
                                    // Same rule as for lead cuts: a virtual element is skipped
                                    // only when machined solids are shown.
                                    if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids || !data.ElementData.IsVirtual)
                                    {
                                        PrimitiveSolid solid=data.Solid;
                                        if(solid is PlanarSolid)
                                        {
                                            List<Entity>entities=((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                            if(entities!=null&&entities.Count>0)
                                            {
                                                foreach (Entity entity in entities)
                                                {
                                                    this.toolpaths.Add(entity);
                                                    if(data.ElementData.Color!=Color.Empty)
                                                    {
                                                        entity.ColorMethod = colorMethodType.byEntity;
                                                        entity.Color = data.ElementData.Color;
                                                        if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                        {
                                                            entity.Color = Color.FromArgb(127, entity.Color);
                                                        }
                                                    }
                                                    if (data.ElementData.IsVirtual)
                                                    {
                                                        // The virtual line type here is looked up by a
                                                        // different name than in the lead-cut pass, and it
                                                        // is applied only if the viewport lists it;
                                                        // otherwise the entity keeps its colour.
                                                        if (this.viewport.LineTypes.Contains(eu.bst(3143)))
                                                        {
                                                            entity.LineTypeMethod = colorMethodType.byEntity;
                                                            entity.LineTypeName = eu.bst(3143);
                                                            entity.Color = Color.LightGray;
                                                        }
                                                    }
                                                    multiThreading.InvokeMethod(new MethodInvoker(() =>
                                                    {
                                                        GetSolidByRemove(entity, viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                    }));
                                                    // As in the lead-cut pass, a cancel leaves toolpaths
                                                    // holding only the entities added so far.
                                                    if(this.IsCanceled())
                                                    {
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // A refused progress update stops the pass with toolpaths partly
                            // filled.
                            if(!this.UpdateProgressBar())
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds marking entities from the text solids in markingCollection into markings, and in polygon mode, or in
        /// solid mode with real markings shown, also cuts each marking out of the solids in parts.
        /// </summary>
        private void GetEntitiesMarkings()
        {
            // A null or empty markingCollection leaves both markings and parts untouched.
            if(this.markingCollection!=null)
            {
                if(this.markingCollection.Solids!=null&&this.markingCollection.Solids.Count>0)
                {
                    this.SetProgressBarText(Traduction.TradWord(eu.bst(3571)));
                    if(this.RefreshProgressBar())
                    {
                        // markings is rebuilt from empty on every run.
                        this.markings=new List<Entity>();
                        foreach (SolidData data in this.markingCollection.Solids)
                        {
                            if (data.Solid!=null)
                            {
                                if (data.ElementData!=null)
                                {
                                    // Same virtual filter as the other passes: virtual elements
                                    // are skipped only while machined solids are shown.
                                    if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids || !data.ElementData.IsVirtual)
                                    {
                                        PrimitiveSolid solid=data.Solid;
                                        // Only text solids are treated as markings; other solid
                                        // types in markingCollection are passed over.
                                        if(solid is TextSolid)
                                        {
                                            TextSolid textsolid=(TextSolid)solid;
                                            // Two ways to build markings. In polygon mode, or in
                                            // solid mode with real marking solids shown, only
                                            // Solid entities are kept and each is cut from parts;
                                            // in any other case every entity is kept. Example:
                                            // SolidsMode.Solid with ShowRealMarkingsSolids false
                                            // takes the else branch.
                                            if(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode==SolidsMode.Poligon||(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode==SolidsMode.Solid&&viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids))
                                            {List<Solid>markings=null;
                                                    // The local markings shadows the field of the same
                                                    // name, which is why the field is reached as
                                                    // this.markings below. This call uses the static
                                                    // MultiThreading.InvokeMethod with viewport, and the
                                                    // list filled inside the delegate is read once the
                                                    // call returns.
                                                    MultiThreading.InvokeMethod(viewport, new MethodInvoker(()=>
                                                    {
                                                        List<Entity>entities=((PrimitiveSolid)textsolid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                                        if(entities!=null)
                                                        {
                                                            // OfType keeps only Solid entities, so any other
                                                            // entity kind returned by GetEntities3D is dropped
                                                            // in this branch.
                                                            markings=entities.OfType<Solid>().ToList();
                                                        }
                                                    }));
                                                    // If the list is still null or empty here, nothing
                                                    // is added to markings or subtracted from parts for
                                                    // this text solid.
                                                    if(markings!=null&&markings.Count>0)
                                                    {
                                                        foreach (Solid marking in markings)
                                                        {
                                                            this.markings.Add(marking);
                                                            // Here the virtual grey needs no line type but sits
                                                            // inside the colour test, so a virtual element with
                                                            // Color.Empty keeps its built colour; the other
                                                            // passes set grey only when their line type exists,
                                                            // whatever the element colour.
                                                            if (data.ElementData.Color!=Color.Empty)
                                                            {
                                                                marking.ColorMethod = colorMethodType.byEntity;
                                                                marking.Color = data.ElementData.Color;
                                                                if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                                {
                                                                    marking.Color = Color.FromArgb(127, marking.Color);
                                                                }
                                                                if (data.ElementData.IsVirtual)
                                                                {
                                                                    marking.Color = Color.LightGray;
                                                                }
                                                            }
                                                            // Each marking is subtracted from every solid in parts
                                                            // in turn; a null result leaves that solid
                                                            // unchanged, so a failed removal never clears an
                                                            // entry.
                                                            for (int index=0;index<this.parts.Count;index++)
                                                            {
                                                                // Each marking is subtracted from the result of
                                                                // earlier subtractions, so for a part crossed by two
                                                                // markings the second works on the output of the
                                                                // first. This call is made directly rather than
                                                                // through InvokeMethod, and reads the options
                                                                // through Viewport, not viewport.
                                                                Solid solidbyremove=ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(this.parts[index], marking, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                                if( solidbyremove!=null)
                                                                {
                                                                    this.parts[index]=solidbyremove;
                                                                }
                                                            }
                                                            // The marking is only drawn when markings are shown;
                                                            // the subtraction from parts above runs regardless of
                                                            // this option.
                                                            if(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMarkings&&(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode==SolidsMode.Poligon||(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode==SolidsMode.Solid&&viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids)))
                                                            {
                                                                // Inside this branch the mode part of the test above
                                                                // always holds, so ShowMarkings alone decides
                                                                // whether the marking and its text solid are passed
                                                                // to GetSolidByRemove.
                                                                multiThreading.InvokeMethod(new MethodInvoker(()=>
                                                                {
                                                                    GetSolidByRemove(marking, textsolid, viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                                }));
                                                            }
                                                            // A cancel here leaves parts already cut by this
                                                            // marking even though later markings are not added.
                                                            if(this.IsCanceled())
                                                            {
                                                                return;
                                                            }
                                                        }
                                                    }
                                            }
                                            else
                                            {
                                                    // Other solid modes build entities directly on this
                                                    // thread without subtracting anything from parts.
                                                    List<Entity>entities=((PrimitiveSolid)textsolid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                                    // Every entity type is kept here, not only Solid,
                                                    // and each one goes to GetSolidByRemove with the
                                                    // text solid whatever ShowMarkings says.
                                                    if(entities!=null&&entities.Count>0)
                                                    {
                                                        foreach (Entity entity in entities)
                                                        {
                                                            this.markings.Add(entity);
                                                            if (data.ElementData.Color!=Color.Empty)
                                                            {
                                                                entity.ColorMethod = colorMethodType.byEntity;
                                                                entity.Color = data.ElementData.Color;
                                                                if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                                                {
                                                                    entity.Color = Color.FromArgb(127, entity.Color);
                                                                }
                                                                if (data.ElementData.IsVirtual)
                                                                {
                                                                    entity.Color = Color.LightGray;
                                                                }
                                                            }
                                                            multiThreading.InvokeMethod(new MethodInvoker(()=>
                                                            {
                                                                GetSolidByRemove(entity, textsolid, viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                            }));
                                                            // As elsewhere, cancellation is checked per entity
                                                            // and leaves markings partly filled.
                                                            if(this.IsCanceled())
                                                            {
                                                                return;
                                                            }
                                                        }
                                                    }
                                            }
                                        }
                                    }
                                }
                            }
                            // Progress advances once per solid in markingCollection, including skipped ones.
                            if(!this.UpdateProgressBar())
                            {
                                // A refused update ends the pass with markings and parts holding
                                // only the work done so far.
                                return;
                            }
                        }
                    }
                }
            }
        }

    }
}
