/*
 * Specializes STEP-file conversion for assembly rows by adjusting the control's preview options,
 * building a project-preview 3D viewport, handing project-preview graphics to the control and
 * grading those graphics for errors. It works through the inherited control and viewport fields,
 * and each step that touches the control runs through OnInvokeMethod.
 */
using Jalvavel.Graphics;
using ElnoRa.Graphics;
using NormeLin.Plm.Assembly;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.CadFile
{
    public sealed class ConvertAssemblyToStepFile : ConvertToStepFile<Assembly_Table>
    {
        public ConvertAssemblyToStepFile(Assembly_Table assemblyRows, ConvertToStepFileOptions options = null) : base(assemblyRows, options) { }
        
        /// <summary>
        /// Base settings are applied first, then the three assembly preview flags are switched off;
        /// nothing is changed when control is null.
        /// </summary>
        protected override void SetControlOptions()
        {
            base.SetControlOptions();
            
            if (control != null)
            {
                control.Options.PreviewOptions.AssemblyPreviewModelOriented = false;
                control.Options.PreviewOptions.AssemblyPreviewShowWelds = false;
                control.Options.PreviewOptions.AssemblyPreviewUsePartialView = false;
            }
        }

        /// <summary>
        /// Adding the manager, activating it and creating the Solid3D viewport run in one invoked
        /// delegate, in that order, so the viewport is created for the activated project-preview
        /// manager.
        /// </summary>
        protected override void CreateViewport3D()
        {
            if (control != null)
            {
                base.OnInvokeMethod(new MethodInvoker(delegate()
                    {
                        control.AddManager(ManagerType.ProjectPreview); // add manager must be invoked, because use IInvokeRequired for control.SceneManager

                        control.Activate(ManagerType.ProjectPreview);
                        control.CreateViewports(ViewportType.Solid3D);
                    }));
            }
        }

        /// <summary>
        /// Graphics are assigned only when control and viewport both exist and the object is a
        /// ProjectPreviewObject with at least one part; in every other case the call does nothing.
        /// </summary>
        protected override void SetGraphics(GraphicsObject graphics)
        {
            if (control != null && viewport != null && graphics is ProjectPreviewObject)
            {
                ProjectPreviewObject assemblyObject = (ProjectPreviewObject)graphics;

                if (assemblyObject.Parts != null && assemblyObject.Parts.Count > 0)
                {
                    base.OnInvokeMethod(new MethodInvoker(delegate()
                        {
                            control.Graphics = assemblyObject;
                        }));
                }
            }
        }

        /// <summary>
        /// Anything that is not a ProjectPreviewObject, null included, is InvalidGraphics, while a
        /// preview object with null or empty Parts passes as None.
        /// </summary>
        protected override GraphicEntityErrorType CheckGraphics(GraphicsObject graphics)
        {
            if (graphics is ProjectPreviewObject)
            {
                ProjectPreviewObject projectGraphics = (ProjectPreviewObject)graphics;

                if (projectGraphics.Parts != null && projectGraphics.Parts.Count > 0)
                {
                    // The first faulty part decides the result; with parts [ok, no mesh, error]
                    // the loop returns PartialGraphics at the second part and never reaches the
                    // third.
                    foreach (PartGraphics part in projectGraphics.Parts.Values)
                    {
                        if (part.Mesh == null)
                            return GraphicEntityErrorType.PartialGraphics;

                        if (part.ErrorType != EntityErrorType.None)
                            return GraphicEntityErrorType.InvalidGraphics;
                    }
                }
            }
            else
                return GraphicEntityErrorType.InvalidGraphics;

            return GraphicEntityErrorType.None;
        }
    }
}
