/*
 * Applies a fixed set of display settings to the Eyeshot control this viewport inherits from,
 * grouped into protected virtual setters so a subclass can replace any one group. The groups cover
 * the rendering context, viewport chrome, lights, the four display modes, materials, layers, and
 * debug, legend and progress-bar state. SetRenderingSettings is the only setter here that calls
 * others: it runs the material setup and then each display-mode setter. The bounding-box, normals,
 * layer, debug and legend setters read the manager's options chain on every call, so that chain
 * must be reachable before they run. The material and layer setters add an entry only when its
 * name is absent, so running them again adds no duplicates.
 */
using ElnoRa.Graphics.Engines;
using Jalvavel.Graphics;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
    {
        // Graficar
        #region Métodos

        protected virtual void SetSceneSettings()
        {
            // contexto
            {
                // Hardware acceleration is requested but not forced, so the control can still
                // start when acceleration is unavailable.
                base.AskForHardwareAcceleration = true;
                base.ForceHardwareAcceleration = false;
                base.AskForAntiAliasing = true;
                base.AntiAliasing = true;
                base.OrientationMode = devDept.Eyeshot.Control.orientationType.Manual;
                // Units are set only when a current block exists; with no block this step is
                // skipped and the units stay as they were.
                if (base.CurrentBlock != null)
                    base.CurrentBlock.Units = devDept.Geometry.linearUnitsType.Millimeters;
            }
            // viewport
            {
                base.PickBoxSize = DefaultPickSize;
                base.ViewportBorder.Color = System.Drawing.Color.Black;
                // The border's color and corner radius are still set while it is hidden, so they
                // take effect as soon as it is made visible.
                base.ViewportBorder.Visible = false;
                base.ViewportBorder.CornerRadius = 2;
                base.Backface.ColorMethod = devDept.Eyeshot.Control.backfaceColorMethodType.Tinted;
                base.ShowFps = false;
                base.WaitCursorMode = devDept.Eyeshot.Control.waitCursorType.None;
            }
        }
        protected virtual void SetBoundingBoxSettings()
        {
            // The line pattern is assigned before the show or hide branch, so whichever branch
            // runs already uses this pattern.
            base.BoundingBox.LinePattern = 3855;
            // The option is read on every call, so calling this again after the option changes
            // shows or hides the box to match.
            if (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowBoundingBox)
                ShowBoundingBox();
            else
                HideBoundingBox();
        }
        protected virtual void SetNormalsSettings()
        {
            // Normals display copies the option directly, with no local state kept.
            base.ShowNormals = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowNormals;
        }
        protected virtual void SetShadingSettings()
        {
            // Ground-plane distance and planar shadow opacity are fixed at 0.2 here and do not
            // come from the options.
            base.GroundPlaneDistance = 0.2D;
            base.PlanarShadowOpacity = 0.2D;
        }
        // Iluminar
        protected virtual void SetAmbientLightSettings()
        {
            // The three-argument FromArgb yields an opaque color, so the ambient light is a dark
            // grey with full alpha.
            base.AmbientLight = System.Drawing.Color.FromArgb(50, 50, 50);
        }
        protected virtual void SetLightSettings()
        {
            // Light1, Light2 and Light3 are switched on, while Light4 is configured but left off.
            base.Light1.Active = true;
            {
                // Iluminar 1
                {
                    base.Light1.YieldShadow = false;
                    base.Light1.Stationary = true;
                    // Light3's direction below is the exact negation of this one, (1, 0.8, -0.5)
                    // against (-1, -0.8, 0.5), so the two lights strike the model from opposite
                    // sides.
                    base.Light1.Direction = new devDept.Geometry.Vector3D(1.0, 0.8, -0.5);
                    // The diffuse intensities fall from 214 to 140 to 120 across Light1, Light2
                    // and Light3, so Light1 is the strongest source.
                    base.Light1.Color = System.Drawing.Color.FromArgb(214, 214, 214);
                    base.Light1.Specular = System.Drawing.Color.FromArgb(146, 146, 146);
                }
                // Iluminar 2
                {
                    base.Light2.Active = true;
                    base.Light2.YieldShadow = false;
                    base.Light2.Stationary = true;
                    base.Light2.Direction = new devDept.Geometry.Vector3D(-1.0, -0.5, 0.0);
                    base.Light2.Color = System.Drawing.Color.FromArgb(140, 140, 140);
                    base.Light2.Specular = System.Drawing.Color.FromArgb(115, 115, 115);
                }
                // Iluminar 3
                {
                    base.Light3.Active = true;
                    base.Light3.YieldShadow = false;
                    base.Light3.Stationary = true;
                    base.Light3.Direction = new devDept.Geometry.Vector3D(-1.0, -0.8, 0.5);
                    base.Light3.Color = System.Drawing.Color.FromArgb(120, 120, 120);
                    // A black specular color gives Light3 no highlights, so it only adds diffuse
                    // fill.
                    base.Light3.Specular = System.Drawing.Color.FromArgb(0, 0, 0);
                }
                // Iluminar 4
                {
                    // Light4 is kept inactive but fully set up as a white light shining along +Y,
                    // so enabling it only requires setting Active to true.
                    base.Light4.Active = false;
                    base.Light4.Color = System.Drawing.Color.FromArgb(255, 255, 255);
                    base.Light4.Specular = System.Drawing.Color.FromArgb(255, 255, 255);
                    base.Light4.YieldShadow = false;
                    base.Light4.Stationary = true;
                    base.Light4.Direction = new devDept.Geometry.Vector3D(0.0, 1.0, 0.0);
                }
            }
        }
        // Dibujar
        protected virtual void SetLODSettings()
        {
        }
        /// <summary>
        /// Materials are set up first, then each display mode; the four mode setters touch separate
        /// settings objects, so their order among themselves does not matter.
        /// </summary>
        protected virtual void SetRenderingSettings()
        {
            // Material
            {
                SetMaterialsSettings();
            }
            // Dibujo
            {
                SetHiddenLinesModeSettings();
                SetRenderedModeSettings();
                SetShadedModeSettings();
                SetWireframeModeSettings();
            }
        }
        protected virtual void SetMaterialsSettings()
        {
            // When the control has no material collection, nothing is added.
            if (base.Materials != null)
            {
                // The name check means repeated calls add the material at most once, and any
                // existing "Structural Steel" entry is left as it is.
                if (base.Materials.Contains("Structural Steel") == false)
                {
                    // The ambient, diffuse, specular and shininess values are copied from the
                    // library's predefined StructuralSteel material into a new material under the
                    // same name.
                    devDept.Graphics.Material material = new devDept.Graphics.Material("Structural Steel", devDept.Graphics.Material.StructuralSteel.Ambient, devDept.Graphics.Material.StructuralSteel.Diffuse, devDept.Graphics.Material.StructuralSteel.Specular, devDept.Graphics.Material.StructuralSteel.Shininess);
                    base.Materials.Add(material);
                }
            }
        }
        protected virtual void SetHiddenLinesModeSettings()
        {
            base.HiddenLines.ColorMethod = devDept.Eyeshot.Control.hiddenLinesColorMethodType.ShadeOriginalEntityColor;
            {
                base.HiddenLines.WireColor = System.Drawing.Color.Black;
                base.HiddenLines.WireThickness = 1;
                base.HiddenLines.SilhouetteColor = System.Drawing.Color.Black;
                base.HiddenLines.SilhouetteThickness = 2;
                base.HiddenLines.DashedHiddenLinesColor = System.Drawing.Color.Gray;
                // The dashed pattern, color and thickness are set even though dashed hidden lines
                // are switched off further down, so they only apply once that flag is turned on.
                base.HiddenLines.DashedHiddenLinesPattern = 13107;
                base.HiddenLines.DashedHiddenLinesThickness = 1;
                base.HiddenLines.Lighting = false;
                base.HiddenLines.ShowInternalWires = false;
                base.HiddenLines.ShowEdges = true;
                base.HiddenLines.EdgeColor = System.Drawing.Color.Black;
                base.HiddenLines.EdgeColorMethod = devDept.Eyeshot.Control.edgeColorMethodType.SingleColor;
                base.HiddenLines.EdgeThickness = 1;
                base.HiddenLines.DashedHiddenLines = false;
                // Hidden-lines and rendered modes draw silhouettes on the last frame, while the
                // shaded and wireframe setters below set them to Never.
                base.HiddenLines.SilhouettesDrawingMode = devDept.Eyeshot.Control.silhouettesDrawingType.LastFrame;
            }
        }
        protected virtual void SetRenderedModeSettings()
        {
            // Rendered mode uses realistic shadows with planar reflections, whereas shaded mode
            // sets its shadow mode to None.
            base.Rendered.PlanarReflections = true;
            base.Rendered.RealisticShadowQuality = devDept.Eyeshot.Control.realisticShadowQualityType.Medium;
            base.Rendered.EdgeColor = System.Drawing.Color.Black;
            base.Rendered.EdgeColorMethod = devDept.Eyeshot.Control.edgeColorMethodType.UseRenderingColor;
            // The casts that follow upcast the rendered settings to their shaded and base settings
            // types to reach those members; the values apply to the same object.
            base.Rendered.EdgeThickness = 2;
            ((devDept.Eyeshot.Control.DisplayModeSettingsShaded)base.Rendered).ShadowMode = devDept.Eyeshot.Control.shadowType.Realistic;
            ((devDept.Eyeshot.Control.DisplayModeSettings)base.Rendered).ShowInternalWires = false;
            ((devDept.Eyeshot.Control.DisplayModeSettings)base.Rendered).ShowEdges = false;
            ((devDept.Eyeshot.Control.DisplayModeSettings)base.Rendered).SilhouettesDrawingMode = devDept.Eyeshot.Control.silhouettesDrawingType.LastFrame;
        }
        protected virtual void SetShadedModeSettings()
        {
            // Shaded mode turns shadows off but shows single-color dark-grey edges one pixel
            // thick.
            base.Shaded.ShadowMode = devDept.Eyeshot.Control.shadowType.None;
            ((devDept.Eyeshot.Control.DisplayModeSettings)base.Shaded).EdgeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            ((devDept.Eyeshot.Control.DisplayModeSettings)base.Shaded).EdgeColorMethod = devDept.Eyeshot.Control.edgeColorMethodType.SingleColor;
            ((devDept.Eyeshot.Control.DisplayModeSettings)base.Shaded).EdgeThickness = 1;
            ((devDept.Eyeshot.Control.DisplayModeSettings)base.Shaded).ShowInternalWires = false;
            ((devDept.Eyeshot.Control.DisplayModeSettings)base.Shaded).ShowEdges = true;
            ((devDept.Eyeshot.Control.DisplayModeSettings)base.Shaded).SilhouettesDrawingMode = devDept.Eyeshot.Control.silhouettesDrawingType.Never;
        }
        protected virtual void SetWireframeModeSettings()
        {
            // Wireframe is the only mode here that shows internal wires.
            base.Wireframe.ShowInternalWires = true;
            base.Wireframe.ShowEdges = true;
            base.Wireframe.EdgeColor = System.Drawing.Color.Black;
            base.Wireframe.EdgeColorMethod = devDept.Eyeshot.Control.edgeColorMethodType.UseRenderingColor;
            base.Wireframe.EdgeThickness = 2;
            base.Wireframe.SilhouettesDrawingMode = devDept.Eyeshot.Control.silhouettesDrawingType.Never;
        }
        protected virtual void SetLayersSettings()
        {
            // Transparencia
            {
                // Transparency follows the option on every call, so re-running this setter applies
                // a changed option.
                SetTransparency(manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency);
            }
            // Analisis
            {
                // The "Face" layer is only ever added here, never removed, so turning analysis off
                // later leaves it in place.
                if (AnalysisActivated)
                {
                    if (base.Layers.Contains("Face") == false)
                        base.Layers.Add(new devDept.Eyeshot.Layer("Face", System.Drawing.Color.Transparent));
                }
            }
            // Dimensionamiento
            {
                if (DimensioningActivated)
                {
                    // A null active viewport makes this condition false and selects the
                    // dark-background colors; for example, with no viewport yet, "Angular" gets
                    // ColorAngularDark.
                    if (base.ActiveViewport != null && base.ActiveViewport.Background.IsDark == false)
                    {
                        // The single-integer FromArgb reads a packed ARGB value, so each layer's
                        // alpha comes from the stored option integer.
                        if (base.Layers.Contains("Angular") == false)
                            base.Layers.Add(new devDept.Eyeshot.Layer("Angular", System.Drawing.Color.FromArgb(manager.Options.DimensioningOptions.ColorAngular)));
                        if (base.Layers.Contains("Linear") == false)
                            base.Layers.Add(new devDept.Eyeshot.Layer("Linear", System.Drawing.Color.FromArgb(manager.Options.DimensioningOptions.ColorLinear)));
                        if (base.Layers.Contains("Radial") == false)
                            base.Layers.Add(new devDept.Eyeshot.Layer("Radial", System.Drawing.Color.FromArgb(manager.Options.DimensioningOptions.ColorRadial)));
                    }
                    else
                    {
                        // A layer that already exists keeps its first color, so a later background
                        // change does not recolor these layers when this setter runs again.
                        if (base.Layers.Contains("Angular") == false)
                            base.Layers.Add(new devDept.Eyeshot.Layer("Angular", System.Drawing.Color.FromArgb(manager.Options.DimensioningOptions.ColorAngularDark)));
                        if (base.Layers.Contains("Linear") == false)
                            base.Layers.Add(new devDept.Eyeshot.Layer("Linear", System.Drawing.Color.FromArgb(manager.Options.DimensioningOptions.ColorLinearDark)));
                        if (base.Layers.Contains("Radial") == false)
                            base.Layers.Add(new devDept.Eyeshot.Layer("Radial", System.Drawing.Color.FromArgb(manager.Options.DimensioningOptions.ColorRadialDark)));
                    }
                }
            }
        }
        protected virtual void SetDebugSettings()
        {
            // Each call creates a new GraphicDebug and replaces the previous one held in the
            // field.
            showDebug = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowDebugInfo;
            debug = new GraphicDebug();
        }
        protected virtual void SetLegendsSettings()
        {
            showLegends = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowLegends;
            // Each call creates a new GraphicLegend and replaces the previous one held in the
            // field.
            legend = new GraphicLegend();
        }
        protected virtual void SetProgressBarSettings()
        {
            // The progress bar is shown in flat style with red text.
            base.ProgressBar.TextColor = System.Drawing.Color.Red;
            base.ProgressBar.StyleMode = devDept.Eyeshot.Control.ProgressBar.styleType.Flat;
            base.ProgressBar.Visible = true;
        }

        #endregion
    }
}
