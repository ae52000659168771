/*
 * Specialises the WebGL conversion process for part rows. It tunes the control's part-preview
 * options, sets up a perspective viewport under the Part manager, and hands the part graphics to
 * the control. It also turns the part's own error code into the smaller set of graphic error
 * kinds.
 */
using System;
using System.Windows.Forms;
using ElnoRa.Graphics;
using NormeLin;
using NormeLin.Plm.Part;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;

namespace Jalvavel.Processes.Plm.WebGL
{
    public sealed class ConvertPartToWebGL : ConvertToWebGL<Part_Table>
    {
        public ConvertPartToWebGL(Part_Table partRows, ConvertToWebGLOptions options = null)
            :base(partRows, options)
        {
        }

        protected override void SetControlOptions()
        {
            base.SetControlOptions();

            if (control != null)
            {
                // Local "PartPreview" settings are loaded first, and the three preview flags are
                // set after that, so loaded values cannot switch partial view or meshes back on.
                control.Options.LoadFromLocalSettings("PartPreview", true, 
                    true, true);

                control.Options.PreviewOptions.PartPreviewUsePartialView = false;
                control.Options.PreviewOptions.PartPreviewSetMesh3DAsDefault = false;
                control.Options.PreviewOptions.PartPreviewUseMeshes = false;
            }
        }

        protected override void CreateViewport3D()
        {
            if (control != null)
                OnInvokeMethod(new MethodInvoker(delegate()
                {
                    // The Part manager is added and activated before the viewports are created,
                    // and all three steps run together inside one MethodInvoker passed to
                    // OnInvokeMethod.
                    control.AddManager(ManagerType.Part);
                    control.Activate(ManagerType.Part, true);
                    control.CreateViewports(ElnoRa.Graphics.ViewportType.Perspective,
                ManagerType.Unknown, "", DataType.Step);
                }));
        }

        protected override void SetGraphics(GraphicsObject graphics)
        {
            if (control != null
             && viewport != null
             && graphics is PartObject)
            {
                PartObject partObject = graphics as PartObject;

                // Graphics that are not a Part-type PartObject with a non-null Part are ignored
                // without notice, and the control's current graphics stay as they were.
                if (partObject.Type == ObjectType.Part
                 && partObject.Part != null
                )
                    OnInvokeMethod(new MethodInvoker(delegate()
                    {
                        control.Graphics = partObject;
                    }));
            }
        }

        protected override GraphicEntityErrorType CheckGraphics(GraphicsObject graphics)
        {
            // Only a non-PartObject counts as invalid here. A PartObject of another type, or with
            // a null Part, falls through to None.
            if (graphics is PartObject)
            {
                PartObject partObject = graphics as PartObject;

                if (partObject.Type == ObjectType.Part
                 && partObject.Part != null)
                {
                    // A non-null Part.Error wins over Part.ErrorType. For example, an Error whose
                    // ErrorType is ExtrudeError reports ModellingError whatever Part.ErrorType
                    // holds.
                    return ToGraphicEntityErrorType(partObject.Part.Error != null ?
                     partObject.Part.Error.ErrorType : partObject.Part.ErrorType);
                }
            }
            else
                return GraphicEntityErrorType.InvalidGraphics;

            return GraphicEntityErrorType.None;
        }

        /// <summary>
        /// Groups the detailed entity errors into four kinds: empty, invalid, modelling and
        /// profile. Any value not listed here, including values added to EntityErrorType later,
        /// maps to InvalidGraphics.
        /// </summary>
        private static GraphicEntityErrorType ToGraphicEntityErrorType(EntityErrorType type)
        {
            switch (type)
            {
                case EntityErrorType.None: return GraphicEntityErrorType.None;
                case EntityErrorType.EmptyBarGraphics: return GraphicEntityErrorType.EmptyGraphics;

                case EntityErrorType.InvalidBarGraphics:
                case EntityErrorType.InvalidBaseForGraphics:
                case EntityErrorType.InvalidCutGraphics: 
                case EntityErrorType.InvalidPartGraphics:
                    return GraphicEntityErrorType.InvalidGraphics;

                case EntityErrorType.BarNotInsideProfile:
                case EntityErrorType.CutNotInsidePart:
                case EntityErrorType.ExtrudeError:
                case EntityErrorType.MovingOrCuttingEntities:
                case EntityErrorType.ProfileNoValid:
                    return GraphicEntityErrorType.ModellingError;

                case EntityErrorType.SheetNotInProfile:
                    return GraphicEntityErrorType.ProfileError;

                default: return GraphicEntityErrorType.InvalidGraphics;
            }
        }
    }
}
