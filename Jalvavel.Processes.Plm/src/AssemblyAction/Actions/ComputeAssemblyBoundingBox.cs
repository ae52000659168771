/*
 * Measures an assembly's overall size from a 3D preview of it. The UpdateDimensionsOptions object
 * taken from the run arguments is the shared state. SetGraphics and CheckGraphics clear its
 * IsValid flag when the preview graphics are missing or faulty. DoAction overwrites its Length,
 * Width and Depth with the viewport's bounding box, and UpdateParams returns it as the run result.
 * The control shows the assembly preview without welds, partial view or model orientation, in one
 * solid 3D viewport.
 */
using System;
using ElnoRa;
using ElnoRa.Graphics;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Assembly;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public sealed class
        ComputeAssemblyBoundingBox : Modelling3DProcess<NormeLin.Plm.Assembly.Assembly_Table>
    {
        /// <summary>
        /// Shared result object, assigned only in ReadParams; the other overrides fill it or mark
        /// it invalid, and UpdateParams hands it back.
        /// </summary>
        private UpdateDimensionsOptions _updateDimensionsOptions;
        public override string Name
        {
            get { return "Modelling3dRange"; }
        }

        public override string Text
        {
            get { return "projectProcessEntityMapping.Modelling3dRange"; }
        }

        /// <summary>
        /// Stores the row and options on this instance as well as passing them to the base
        /// constructor; options may be null.
        /// </summary>
        public ComputeAssemblyBoundingBox(NormeLin.Plm.Assembly.Assembly_Table row,
            ComputeAssemblyBoundingBoxOptions options = null) : base(row, options)
        {
            this.row = row;
            this.options = options;
        }

        /// <summary>
        /// Arguments of any other type are ignored, leaving the field as it was.
        /// </summary>
        protected override void ReadParams(RunParam<object, object> param)
        {
            if (param != null)
            {
                if (param.Args != null)
                {
                    if (param.Args is UpdateDimensionsOptions)
                    {
                        _updateDimensionsOptions = param.Args as UpdateDimensionsOptions;
                    }
                }
            }
        }

        protected override void UpdateParams(RunParam<object, object> param)
        {
            if (param != null)
            {
                if (_updateDimensionsOptions != null)
                {
                    // The same object that DoAction and the graphics checks modified is returned,
                    // so the caller reads the measured dimensions and IsValid from it.
                    param.Result = _updateDimensionsOptions;
                }
            }
        }

        protected override void DoAction()
        {
            try
            {
                if (viewport != null && viewport is IGraphicComputer)
                {
                    // If the viewport is not an IGraphicComputer, the dimensions are left
                    // unchanged. Depth is passed in the height position.
                    var length = _updateDimensionsOptions.Length;
                    var height = _updateDimensionsOptions.Depth;
                    var width = _updateDimensionsOptions.Width;
                    (viewport as IGraphicComputer).GetBoundingBox(out length, out width, out height);

                    _updateDimensionsOptions.Length = length;
                    _updateDimensionsOptions.Width = width;
                    _updateDimensionsOptions.Depth = height;
                }
            }
            catch (Exception e)
            {
                // The result is flagged invalid before the exception is passed on to the caller.
                _updateDimensionsOptions.IsValid = false;
                throw e;
            }
        }

        protected override void SetControlOptions()
        {
            // The base settings are applied first, so these three preview flags override whatever
            // it set.
            base.SetControlOptions();
            if (control != null)
            {
                control.Options.PreviewOptions.AssemblyPreviewShowWelds = false;
                control.Options.PreviewOptions.AssemblyPreviewUsePartialView = false;
                control.Options.PreviewOptions.AssemblyPreviewModelOriented = false;
            }
        }

        protected override void CreateViewport3D()
        {
            if (control != null)
            {
                // Manager and viewport creation run through OnInvokeMethod, the same route
                // SetGraphics uses to assign graphics to the control.
                OnInvokeMethod(delegate
                {
                    control.AddManager(ManagerType.AssemblyPreview);
                    control.Activate(ManagerType.AssemblyPreview, true);
                    control.CreateViewports(ViewportType.Solid3D, ManagerType.All,
                        string.Empty, DataType.Project, "", "");
                });
            }
        }

        protected override void SetGraphics(GraphicsObject graphics)
        {
            if (control != null && viewport != null)
            {
                // Graphics are shown only for a project preview with at least one part; anything
                // else, including an empty part collection, falls through and marks the result
                // invalid. Nothing happens when control or viewport is null.
                if (graphics is ProjectPreviewObject)
                {
                    var assemblyObject = graphics as ProjectPreviewObject;
                    if (assemblyObject.Parts != null && assemblyObject.Parts.Count > 0)
                    {
                        OnInvokeMethod(() => { control.Graphics = assemblyObject; });
                        return;
                    }
                }

                _updateDimensionsOptions.IsValid = false;
            }
        }

        protected override GraphicEntityErrorType CheckGraphics(GraphicsObject graphics)
        {
            if (graphics is ProjectPreviewObject)
            {
                var assemblyObject = graphics as ProjectPreviewObject;
                // A project preview whose Type differs or that has no parts is not inspected and
                // yields None; only graphics that are not a ProjectPreviewObject are rejected
                // outright.
                if (assemblyObject.Type == ObjectType.ProjectPreview &&
                    assemblyObject.Parts != null && assemblyObject.Parts.Count > 0)
                {
                    foreach (var part in assemblyObject.Parts.Values)
                    {
                        // Parts are checked in order and the first failure decides the outcome;
                        // because the mesh is tested before ErrorType, a part with no mesh and an
                        // error reports PartialGraphics.
                        if (part.Mesh == null)
                        {
                            _updateDimensionsOptions.IsValid = false;
                            return GraphicEntityErrorType.PartialGraphics;
                        }

                        if (part.ErrorType != EntityErrorType.None)
                        {
                            _updateDimensionsOptions.IsValid = false;
                            return GraphicEntityErrorType.InvalidGraphics;
                        }
                    }
                }
            }
            else
            {
                _updateDimensionsOptions.IsValid = false;
                return GraphicEntityErrorType.InvalidGraphics;
            }

            return GraphicEntityErrorType.None;
        }
    }

    [Serializable]
    public class ComputeAssemblyBoundingBoxOptions : Modelling3DOptions
    {
        /// <summary>
        /// Preview geometry for measuring keeps coping, chamfers and cuts but leaves out holes,
        /// scribings, real profiles, leadcuts and other toolings.
        /// </summary>
        public ComputeAssemblyBoundingBoxOptions()
        {
            addHoles = false;
            addHolesAsWire = false;
            addScribings = false;
            realProfiles = false;
            addCoping = true;
            addLeadcuts = false;
            addChamfers = true;
            addCuts = true;
            addAllToolings = false;
        }
    }
}
