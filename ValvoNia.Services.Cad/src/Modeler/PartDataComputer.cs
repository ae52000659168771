/*
 * Computes the volume of a part from its 3D model, either the gross volume or a net volume that
 * also takes off the drilled holes. The base class drives the sequence: SetRowType tags the row as
 * a part, SetControlOptions and BuildViewports prepare the B-rep or Eyeshot viewer, and
 * SetGraphics loads the row's graphics into it. CheckGraphics maps the part's entity error to a
 * graphics error. DoAction then sums the volumes of the entities the viewport shows into the
 * shared value field. In net mode, DoAction subtracts the volume that GetDrilledVolume cuts out
 * for each group of identical holes on a plane.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;

namespace ValvoNia.Services.Cad.Modeler
{
    /// <summary>
    /// Part-specific computer; every step depends on the row, control, brepPreviewControl and
    /// options state held by the base class.
    /// </summary>
    internal sealed class PartDataComputer : ModelDataComputer<Part>
    {
        public PartDataComputer() : base(false)
        {
        }

        /// <summary>
        /// Does nothing when no row is set, so the row's Cam3D type is only written once a row
        /// exists.
        /// </summary>
        protected override void SetRowType()
        {
            if (this.row != null)
                this.row.ItemCam3D.Type = Cam3DType.Part;
        }

        #region Control

        protected override void SetControlOptions()
        {
            base.SetControlOptions();

            // The B-rep branch only copies the shared viewport options into every viewport of
            // every control. The Eyeshot branch instead sets which machining features are built
            // into the solid.
            if (this.options.BrepModeling)
            {
                if (this.brepPreviewControl == null)
                    return;

                if (this.brepPreviewControl.GraphicsOptions != null)
                {
                    if (this.options.ViewportOptions != null)
                    {
                        // When Controls or a control's ViewportOptions is null, the lifted int?
                        // comparison is false, so that loop runs zero times instead of throwing.
                        for (int controlIndex = 0; controlIndex < this.brepPreviewControl.GraphicsOptions.Controls?.Count; controlIndex++)
                        {
                            for (int viewportIndex = 0; viewportIndex < this.brepPreviewControl.GraphicsOptions.Controls[controlIndex].ViewportOptions?.Count; viewportIndex++)
                                this.brepPreviewControl.GraphicsOptions.Controls[controlIndex].ViewportOptions[viewportIndex].CopyFrom(this.options.ViewportOptions);
                        }
                    }
                }
            }
            else
            {
                if (this.control == null)
                    return;

                // Bodies are shown as solids. Breaks, chamfers, inlines, macros and pocketings are
                // modeled only for NetVolume, so a gross-volume run measures the unmachined solid.
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode = SolidsMode.Body;
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateBreaks = (this.options.Data == ModelComputationData.NetVolume);
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateChamfers = (this.options.Data == ModelComputationData.NetVolume);
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateFolds = false;
                // Hole machining is not activated on the solid; in net mode DoAction removes hole
                // volume afterwards through GetDrilledVolume.
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles = false;
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoleOptions = false;
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateInlines = (this.options.Data == ModelComputationData.NetVolume);
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts = false;
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMacros = (this.options.Data == ModelComputationData.NetVolume);
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings = false;
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings = (this.options.Data == ModelComputationData.NetVolume);
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings = false;
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateToolpaths = false;
                // Real profile solids are used only when the profile modelling option is Real;
                // otherwise the profile is not shown as its real solid.
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids = (this.options.Profile == ModelComputationProfileModelling.Real);
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids = true;
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids = false;
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids = false;
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids = true;
                this.control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowLegends = false;
            }
        }
        #endregion

        #region Viewport

        /// <summary>
        /// This step branches on the brepModeling field, while the other steps branch on
        /// options.BrepModeling. Each branch returns early when its own control is missing.
        /// </summary>
        protected override void BuildViewports()
        {
            if (this.brepModeling)
            {
                if (this.brepPreviewControl == null)
                    return;

                this.brepPreviewControl.AddManager(ValvoNia.UI.Cad.ManagerType.Viewport);
                // The B-rep viewer is built with a double display for the Viewport manager.
                this.brepPreviewControl.CreateViewports(ValvoNia.UI.Cad.ManagerType.Viewport, ValvoNia.Cad.Graphics.DisplayType.Double, ValvoNia.UI.Cad.ModellerType.Viewport, "");
                this.brepPreviewControl.Activate(ValvoNia.UI.Cad.ManagerType.Viewport, true);
            }
            else
            {
                if (this.control == null)
                    return;

                this.control.AddManager(ElnoRa.Graphics.ManagerType.Part);
                // The Eyeshot viewport is created with the annotation, profile and part managers
                // combined as flags, then the Part manager is activated.
                this.control.CreateViewports(ElnoRa.Graphics.ViewportType.Custom, ElnoRa.Graphics.ManagerType.Anotation | ElnoRa.Graphics.ManagerType.Profile | ElnoRa.Graphics.ManagerType.Part, "", ElnoRa.Graphics.DataType.Algrebraic, "", "");
                this.control.Activate(ElnoRa.Graphics.ManagerType.Part, true);
            }
        }
        #endregion

        #region Graphics

        protected override void SetGraphics()
        {
            Jalvavel.Graphics.PartObject part;
            if (this.options.BrepModeling)
            {
                if (this.brepPreviewControl == null)
                    return;

                // In B-rep mode, the row's graphics data goes straight to the preview control as
                // its data source, with no type or error checks.
                ValvoNia.Cad.Graphics.GraphicsData graphicsData = this.row.GetGraphicsData(true);
                this.brepPreviewControl.SetDataSource(graphicsData);
            }
            else
            {
                if (this.control == null)
                    return;

                // Each check below returns silently, leaving the control's previous graphics in
                // place, when the row has no graphics, a non-part object, a non-part type or no
                // inner part.
                Jalvavel.Graphics.GraphicsObject graphics = this.row.GetGraphics(true);
                if (graphics == null)
                    return;

                if (!(graphics is Jalvavel.Graphics.PartObject))
                    return;

                part = (Jalvavel.Graphics.PartObject)graphics;
                if (part.Type != Jalvavel.Graphics.ObjectType.Part)
                    return;
                if (part.Part == null)
                    return;

                // The row's Cam3D item is attached to the part object before it reaches the
                // control.
                part.Cam3D = this.row.ItemCam3D;
                this.control.SetGraphics(part);
            }
        }

        /// <summary>
        /// Returns InvalidGraphics only for an object that is not a PartObject. A PartObject of
        /// another type, or one with no inner part, counts as error-free.
        /// </summary>
        protected override GraphicEntityErrorType CheckGraphics(Jalvavel.Graphics.GraphicsObject graphics)
        {
            Jalvavel.Graphics.PartObject part;
            if (!(graphics is Jalvavel.Graphics.PartObject))
                return GraphicEntityErrorType.InvalidGraphics;

            part = (Jalvavel.Graphics.PartObject)graphics;
            if (part.Type != Jalvavel.Graphics.ObjectType.Part)
                return GraphicEntityErrorType.None;
            if (part.Part == null)
                return GraphicEntityErrorType.None;

            // A detailed Error object, when present, takes precedence over the part's plain
            // ErrorType.
            if (part.Part.Error != null)
                return GetErrorFromEntityError(part.Part.Error.ErrorType);
            else
                return GetErrorFromEntityError(part.Part.ErrorType);
        }

        /// <summary>
        /// Folds the many entity error kinds into the few graphic error kinds: toolpath and invalid
        /// errors become InvalidGraphics, all modeling variants become ModellingError, and any kind
        /// not listed also becomes InvalidGraphics.
        /// </summary>
        private static GraphicEntityErrorType GetErrorFromEntityError(EntityErrorType errorType)
        {
            return errorType switch
            {
                EntityErrorType.None => GraphicEntityErrorType.None,
                EntityErrorType.NoGraphics => GraphicEntityErrorType.EmptyGraphics,
                EntityErrorType.InvalidGraphics or EntityErrorType.SubToolpath or EntityErrorType.SubToolpathNoScribing or EntityErrorType.WrongToolpath => GraphicEntityErrorType.InvalidGraphics,
                EntityErrorType.ModelingError or EntityErrorType.ModelingToolpathError or EntityErrorType.ModelingFoldsError or EntityErrorType.ModelingHoleError or EntityErrorType.ModelingToolpathFoldsHoleError => GraphicEntityErrorType.ModellingError,
                EntityErrorType.ProfileError => GraphicEntityErrorType.ProfileError,
                _ => GraphicEntityErrorType.InvalidGraphics,
            };
        }
        #endregion

        #region Misc

        /// <summary>
        /// In B-rep mode, nothing beyond the viewport check runs here, so value is left as it was.
        /// In Eyeshot mode, value becomes the sum of all entity volumes, minus the drilled volume
        /// when NetVolume is requested.
        /// </summary>
        protected override void DoAction()
        {
            if (this.options.BrepModeling)
            {
                if (this.BrepViewport == null)
                    return;
            }
            else
            {
                if (this.Viewport == null)
                    return;

                List<devDept.Eyeshot.Entities.Entity> entities = this.Viewport.GetEntities();
                if (entities == null)
                    return;

                // A null or empty entity list returns before value is reset, so the previous value
                // stays.
                if (entities.Count <= 0)
                    return;

                this.value = 0d;
                foreach (var entity in entities)
                    this.value += ValvoNia.Cad.Graphics.EyeshotHelper.GetVolume(entity);
                // Example: entities totalling 100.0 with 7.5 of drilled volume give a net value of
                // 92.5.
                if (this.options.Data == ModelComputationData.NetVolume)
                    this.value -= this.GetDrilledVolume(entities);
            }
        }

        /// <summary>
        /// Returns 0 for a null or empty model list, or when the row has no toolings or holes.
        /// Holes are grouped by plane, then by properties. The removed volume is computed once per
        /// group and multiplied by the group's count.
        /// </summary>
        private double GetDrilledVolume(List<devDept.Eyeshot.Entities.Entity> models)
        {
            if (models == null)
                return 0;
            if (models.Count <= 0)
                return 0;
            var res = 0d;
            // Get the holes on the part
            var drilledVolumes = new Dictionary<PartPlane, Dictionary<PartHoleProperties, Tuple<double, int>>>();
            // The null-conditional chain yields null when the row or its toolings are missing, and
            // the hole loop is then skipped.
            var holes = this.row?.GetToolings()?.Holes;
            if (holes != null)
            {
                if (holes.Count > 0)
                {
                    foreach (var hole in holes)
                    {
                        var plane = hole.Plane;
                        // The dictionaries rely on the Equals and GetHashCode of PartPlane and
                        // PartHoleProperties to recognise identical holes.
                        if (!drilledVolumes.ContainsKey(plane))
                            drilledVolumes.Add(plane, new Dictionary<PartHoleProperties, Tuple<double, int>>());
                        var prop = hole.GetProperties();
                        // Only the first hole of each plane and properties pair is modeled against
                        // the solids. Later matches only raise the count, reusing the first hole's
                        // volume.
                        if (!drilledVolumes[plane].ContainsKey(prop))
                        {
                            var v = 0d;
                            foreach (var d in hole.GetSolids(Jalvavel.Graphics.PrecisionType.Special, false))
                            {
                                // Only extruded hole solids contribute; any other solid kind adds
                                // nothing to v.
                                if (d.Solid is ExtrudedSolid)
                                {
                                    var extSols = ((ExtrudedSolid)d.Solid).GetSolids3D(0.5, null);
                                    foreach (var model in models)
                                    {
                                        if (model is devDept.Eyeshot.Entities.Solid)
                                        {
                                            // The removals are applied to the clone, and the
                                            // volume difference between before and after is what
                                            // the hole cuts from that model.
                                            var solid = (devDept.Eyeshot.Entities.Solid)model.Clone();
                                            var oldV = ValvoNia.Cad.Graphics.EyeshotHelper.GetVolume(solid);
                                            foreach (devDept.Eyeshot.Entities.Solid sol in extSols)
                                                solid = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(solid, sol, false);
                                            var newV = ValvoNia.Cad.Graphics.EyeshotHelper.GetVolume(solid);
                                            // The absolute difference is summed over every solid
                                            // model, so one hole crossing two solids counts the
                                            // part cut from each.
                                            v += System.Math.Abs(oldV - newV);
                                        }
                                    }
                                }
                            }

                            drilledVolumes[plane].Add(hole.GetProperties(), new Tuple<double, int>(v, 1));
                        }
                        else
                        {
                            // Tuples are immutable, so the entry is replaced with the same volume
                            // and a count one higher.
                            drilledVolumes[plane][prop] = new Tuple<double, int>(drilledVolumes[plane][prop].Item1, drilledVolumes[plane][prop].Item2 + 1);
                        }
                    }
                }
            }

            // Example: three equal holes of 2.0 on one plane and one of 1.5 on another give 2.0 ×
            // 3 + 1.5 × 1 = 7.5.
            foreach (var plane in drilledVolumes.Keys)
            {
                foreach (var hole in drilledVolumes[plane].Keys)
                    res += drilledVolumes[plane][hole].Item1 * drilledVolumes[plane][hole].Item2;
            }

            return res;
        }
        #endregion
    }

    /// <summary>
    /// The entities a viewport shows, as PartDataComputer reads them (the other version's IGraphicViewport.GetEntities).
    /// </summary>
    internal static class GraphicViewportExtensions
    {
        /// <summary>
        /// The entities of the viewport's Eyeshot scene; null for a viewport that is no Eyeshot workspace.
        /// </summary>
        public static List<devDept.Eyeshot.Entities.Entity> GetEntities(this ElnoRa.Graphics.IGraphicViewport viewport)
        {
            // DoAction treats the null result, for a viewport that is no Workspace, as nothing to
            // compute.
            return (viewport as devDept.Eyeshot.Control.Workspace)?.Entities;
        }
    }
}
