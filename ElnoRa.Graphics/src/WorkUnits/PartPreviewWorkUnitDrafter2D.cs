/*
 * Builds the draft part of a 2D part preview on top of the solid 2D work unit. Modeling runs the
 * base steps and then refreshes the progress bar. Leadcuts are always added with options. Drafts
 * come from each planar draft solid, which is turned into 3D entities tagged as Draft tooling. In
 * differential content, entities from earlier passes are deleted or kept according to each
 * element's differential type. Selection is allowed only for leadcut and draft tooling of the
 * matching element subtype.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa.Graphics.Viewports;
using Entity = devDept.Eyeshot.Entities.Entity;

namespace ElnoRa.Graphics.WorkUnits
{
    public class PartPreviewWorkUnitDrafter2D : PartPreviewWorkUnitSolid2D
    {
        public PartPreviewWorkUnitDrafter2D(ViewportEyeshot2D viewport) : base(viewport)
        {
        
        }

        protected override void RunModeling()
        {
            base.RunModeling();
            // Refreshes the progress bar once the base modeling has finished; the returned value
            // is ignored here.
            RefreshProgressBar();
        }

        protected override void AddLeadcuts(bool addOptions = false)
        {
            // Ignores the caller's addOptions value and always passes true to the base.
            base.AddLeadcuts(true);
        }

        protected override void AddDrafts()
        {
            // Does nothing, and leaves drafts as it was, unless there is at least one draft solid.
            if (draftGraphics != null && draftGraphics.Solids != null && draftGraphics.Solids.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord(eu.bst(6766)));

                // update text 
                if (RefreshProgressBar())
                {
                    // Replaces drafts with a new, empty instance, so entities from an earlier call
                    // are not kept in it.
                    drafts = new();

                    foreach (var solidData in draftGraphics.Solids)
                    {
                        if (solidData.Solid != null)
                        {
                            // Solids without element data are skipped. The option test below
                            // reduces to skipping virtual elements, and only while
                            // ShowMachinedSolids is on.
                            if (solidData.ElementData != null)
                            {
                                // Check options
                                if (!(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids
                                    && (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids || solidData.ElementData.IsVirtual)))
                                {
                                    // Check differential
                                    if (graphics != null && graphics.ContentType == GraphicContentType.Differential)
                                    {
                                        // Unchanged elements keep their existing entities. This
                                        // continue also skips the progress update at the end of
                                        // the loop.
                                        if (solidData.ElementData.DifferentialType == DifferentialType.Unchanged)
                                        {
                                            continue;
                                        }

                                        // Updated elements lose their old draft entities before
                                        // new ones are added. Removed elements are only deleted
                                        // and, like unchanged ones, skip the progress update.
                                        if (solidData.ElementData.DifferentialType == DifferentialType.Updated)
                                        {
                                            DeleteEntities(solidData.ElementData, ToolingType.Draft);
                                        }
                                        else if (solidData.ElementData.DifferentialType == DifferentialType.Removed)
                                        {
                                            DeleteEntities(solidData.ElementData, ToolingType.Draft);
                                            continue;
                                        }
                                    }

                                    switch (solidData.Solid)
                                    {
                                        case PlanarSolid solid:

                                            // Converts the planar solid with a value of 0.010.
                                            // Other solid types match no case and add nothing.
                                            List<Entity> entities = solid.GetEntities3D(0.010);

                                            if (entities != null && entities.Count > 0)
                                            {
                                                foreach (Entity entity in entities)
                                                {
                                                    AddEntity(entity, solidData, ToolingType.Draft, eu.bst(6730));


                                                    // Check cancellation
                                                    if (IsCanceled())
                                                    {

                                                        // Returns at once on cancellation, leaving drafts
                                                        // only partly filled.
                                                        return;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // update progress bar
                        if (UpdateProgressBar() == false)
                        {

                            // Stops the whole loop when the progress update returns false.
                            return;
                        }
                    }
                }
            }
        }

        protected override bool IsEntitySelectable(SolidData solidData, ToolingType tooling)
        {
            // Leadcuts are selectable only when not secondary. Any tooling other than Leadcut or
            // Draft is never selectable.
            return tooling switch
            {
                ToolingType.Leadcut => solidData.ElementData.Subtype == ElementSubtype.LeadcutTooling && !solidData.ElementData.IsSecondary,
                ToolingType.Draft => solidData.ElementData.Subtype == ElementSubtype.DraftTooling,
                _ => false,
            };
        }
    }
}
