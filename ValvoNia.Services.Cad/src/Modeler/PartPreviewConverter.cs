/*
 * Sets up the preview of a single Part on one of two rendering paths: a classic control with
 * legacy solids, or a B-rep preview control. SetRowType tags the row as a Part, SetControlOptions
 * configures the chosen control, BuildViewports creates and activates its views, and SetGraphics
 * hands it the row's graphics. CheckGraphics and TranslateErrorType reduce a part's error state to
 * the preview's own error categories. The classic path draws on the row's profile and on the style
 * given to the constructor, while the B-rep path is driven by the converter options.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Services.Cad.Plate;
using ValvoNia.Cad.Graphics;
using ElnoRa.Graphics.Options;
using ValvoNia.Cad.Cam3D.BaseData;
using Jalvavel.Graphics;
using ElnoRa.Graphics;
using ValvoNia.UI.Cad.Controls;
using ValvoNia.UI.Cad;
using ValvoNia.Cad.Graphics.Options;
namespace ValvoNia.Services.Cad.Modeler
{
    internal sealed class PartPreviewConverter : PreviewConverter<Part>
    {
        /// <summary>
        /// B-rep modelling and the Rensaren view stay off unless the caller asks for them.
        /// </summary>
        public PartPreviewConverter(PreviewStyle previewStyle, bool brepModeling = false, bool rensaren = false)
            : base(previewStyle, brepModeling, rensaren)
        { }

        protected override void SetRowType()
        {
            // Without a row there is nothing to tag, so the call does nothing.
            if (row != null)
                row.ItemCam3D.Type = Cam3DType.Part;
        }

        protected override void SetControlOptions()
        {
            double height;
            // These 2D options are built before the branch, but they only reach a control on the
            // classic path.
            Representation2DOptions options1 = new Representation2DOptions(options.RepresentationMode);
            Profile profile = row.GetProfile();
            // The face gap is the smaller of the profile's two sides when that side is positive
            // and strictly smaller: a profile 200 high and 100 wide gives 100. A null profile, or
            // equal sides such as 150 by 150, falls back to 100.0.
            if (profile != null && profile.GetHeight() > 0.0 && profile.GetHeight() < profile.GetWidth())
                height = profile.GetHeight();
            else if (profile != null && profile.GetWidth() > 0.0 && profile.GetWidth() < profile.GetHeight())
                height = profile.GetWidth();
            else
                height = 100.0;

            options1.AutomaticFaceGap = false;
            options1.FaceGap = height;


            // The branch follows the options' BrepModeling flag, not the BrepModeling property set
            // by the constructor.
            if (!options.BrepModeling)
            {
                // The base settings are applied first, so the assignments below win over any
                // values it sets for the same options.
                base.SetControlOptions();

                if (control != null)
                {
                    control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode = ValvoNia.Cad.Graphics.SolidsMode.LegacySolidLib;
                    control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids = true;

                    control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowLegends = false;

                    // The representation options depend on the profile type, and without a profile
                    // the control keeps the ones it has.
                    if (profile != null)
                        control.Options.RepresentationOptions = options1.GetByProfil(profile.Type);
                }

                // The classic path ends here and never touches the B-rep control.
                return;
            }

            // If the B-rep control, its graphics options or the viewport options to copy are
            // missing, nothing is changed.
            if (brepPreviewControl != null && brepPreviewControl.GraphicsOptions != null && options.ViewportOptions != null)
            {
                // Every viewport of every control gets a copy of the one ViewportOptions from the
                // converter options. If Controls or a ViewportOptions list is null, the ?.
                // comparison is false and that loop does not run.
                for (int i = 0; i < brepPreviewControl.GraphicsOptions.Controls?.Count; i++)
                {
                    for (int j = 0; j < brepPreviewControl.GraphicsOptions.Controls[i].ViewportOptions?.Count; j++)
                        brepPreviewControl.GraphicsOptions.Controls[i].ViewportOptions[j].CopyFrom(options.ViewportOptions);
                }
            }
        }

        protected override void BuildViewports()
        {
            // This method uses the BrepModeling property, while SetControlOptions and SetGraphics
            // use the options' flag.
            if (!BrepModeling)
            {
                if (control == null) { return; }

                control.AddManager(ElnoRa.Graphics.ManagerType.Graphics3DManager);

                // The classic views follow the style given to the constructor, not options.Style.
                PreviewStyle type = this.previewStyle;

                switch (type)
                {
                    case PreviewStyle._2D:
                        {
                            // A Rensaren preview uses the bottom view in 2D and the right view in
                            // 3D. Otherwise the views are front and isometric.
                            if (rensarenPreview)
                            {
                                control.CreateViewports(ViewportType.Bottom, ElnoRa.Graphics.ManagerType.GraphicsPropertiesManager, String.Empty, DataType.Null, String.Empty, String.Empty);
                                control.Activate(ElnoRa.Graphics.ManagerType.Graphics3DManager, true);
                            }
                            else
                            {
                                control.CreateViewports(ViewportType.Front, ElnoRa.Graphics.ManagerType.GraphicsPropertiesManager, String.Empty, DataType.Null, String.Empty, String.Empty);
                                control.Activate(ElnoRa.Graphics.ManagerType.Graphics3DManager, true);
                            }
                            break;
                        }
                    case PreviewStyle._3D:
                        {
                            if (rensarenPreview)
                            {
                                control.CreateViewports(ViewportType.Right, ElnoRa.Graphics.ManagerType.GraphicsPropertiesManager, String.Empty, DataType.Null, String.Empty, String.Empty);
                                control.Activate(ElnoRa.Graphics.ManagerType.Graphics3DManager, true);
                            }
                            else
                            {
                                control.CreateViewports(ViewportType.Isometric, ElnoRa.Graphics.ManagerType.GraphicsPropertiesManager, String.Empty, DataType.Null, String.Empty, String.Empty);
                                control.Activate(ElnoRa.Graphics.ManagerType.Graphics3DManager, true);
                            }
                            break;
                        }
                    // Any other style creates no viewport and activates nothing.
                    default:
                        {
                            return;
                        }
                }
            }
            else
            {
                if (brepPreviewControl == null) { return; }

                brepPreviewControl.AddManager(ValvoNia.UI.Cad.ManagerType.Graphics3DManager);

                // The B-rep control chooses the views itself from the 2D or 3D display type, so no
                // Rensaren or mirrored variant is picked here.
                PreviewStyle type = this.options.Style;

                // Unlike the classic path, the style here is taken from the converter options.
                switch (type)
                {
                    case PreviewStyle._2D:
                        {
                            // Both display types use the combined OCCT and Eyeshot modeller.
                            brepPreviewControl.CreateViewports(ValvoNia.UI.Cad.ManagerType.Graphics3DManager, ValvoNia.Cad.Graphics.DisplayType.Display2D, ValvoNia.UI.Cad.ModellerType.OcctAndEyeshot, String.Empty);
                            brepPreviewControl.Activate(ValvoNia.UI.Cad.ManagerType.Graphics3DManager, true);
                            break;
                        }
                    case PreviewStyle._3D:
                        {
                            brepPreviewControl.CreateViewports(ValvoNia.UI.Cad.ManagerType.Graphics3DManager, ValvoNia.Cad.Graphics.DisplayType.Display3D, ValvoNia.UI.Cad.ModellerType.OcctAndEyeshot, String.Empty);
                            brepPreviewControl.Activate(ValvoNia.UI.Cad.ManagerType.Graphics3DManager, true);
                            break;
                        }
                    default:
                        {
                            return;
                        }
                }
            }
        }

        protected override void SetGraphics()
        {
            if (!options.BrepModeling)
            {
                if (control == null) { return; }

                // Each check below returns quietly and leaves the control without graphics, unless
                // the row yields a PartObject of type Part that carries a Part.
                GraphicsObject go = row.GetGraphics(true);
                if (go == null) return;
                if (!(go is PartObject)) return;
                if ((go as PartObject).Type != Jalvavel.Graphics.ObjectType.Part) return;
                if ((go as PartObject).Part == null) return;

                (go as PartObject).Cam3D = row.ItemCam3D;
                // The object gets the row's Cam3D item just before it is handed to the control.
                control.SetGraphics(go);
            }
            else
            {
                if (brepPreviewControl == null) { return; }

                // The B-rep path passes the row's graphics data on unchecked, so a null result
                // reaches SetDataSource as it is.
                ValvoNia.Cad.Graphics.GraphicsData go = row.GetGraphicsData(true);
                brepPreviewControl.SetDataSource(go);
            }
        }

        /// <summary>
        /// Anything that is not a PartObject is reported as invalid. A PartObject that is not of
        /// type Part, or that has no Part, counts as having no error.
        /// </summary>
        protected override GraphicEntityErrorType CheckGraphics(GraphicsObject graphics)
        {
            if (graphics is PartObject)
            {
                PartObject part = graphics as PartObject;
                if (part.Type != Jalvavel.Graphics.ObjectType.Part) return GraphicEntityErrorType.None;
                if (part.Part == null) return GraphicEntityErrorType.None;
                // A non-null Error object takes precedence over the part's own ErrorType.
                return TranslateErrorType(part.Part.Error != null ? part.Part.Error.ErrorType : part.Part.ErrorType);
            }

            return GraphicEntityErrorType.InvalidGraphics;
        }

        /// <summary>
        /// Folds the graphics library's error kinds into None, EmptyGraphics, InvalidGraphics,
        /// ModellingError and ProfileError. Geometry and looking-direction faults become
        /// InvalidGraphics, profile and face faults become ModellingError, only
        /// ModelingProfileError becomes ProfileError, and unlisted values fall to InvalidGraphics.
        /// </summary>
        private static GraphicEntityErrorType TranslateErrorType(Jalvavel.Graphics.EntityErrorType t)
        {
            switch (t)
            {
                case Jalvavel.Graphics.EntityErrorType.None:
                    return GraphicEntityErrorType.None;
                case Jalvavel.Graphics.EntityErrorType.EmptyGraphics:
                    return GraphicEntityErrorType.EmptyGraphics;
                case Jalvavel.Graphics.EntityErrorType.InvalidGraphics:
                case Jalvavel.Graphics.EntityErrorType.LookingDirectionError:
                case Jalvavel.Graphics.EntityErrorType.GraphicsError:
                case Jalvavel.Graphics.EntityErrorType.GraphicsDValueError:
                    return GraphicEntityErrorType.InvalidGraphics;
                case Jalvavel.Graphics.EntityErrorType.ProfileInvalid:
                case Jalvavel.Graphics.EntityErrorType.ProfileNotCompatible:
                case Jalvavel.Graphics.EntityErrorType.WebFaceError:
                case Jalvavel.Graphics.EntityErrorType.FlangeFaceError:
                case Jalvavel.Graphics.EntityErrorType.Error:
                    return GraphicEntityErrorType.ModellingError;
                case Jalvavel.Graphics.EntityErrorType.ModelingProfileError:
                    return GraphicEntityErrorType.ProfileError;
                default:
                    return GraphicEntityErrorType.InvalidGraphics;
            }
        }

    }
}
