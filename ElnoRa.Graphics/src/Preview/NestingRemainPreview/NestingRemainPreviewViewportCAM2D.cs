using System;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.DllImport;
using ValvoNia.Base.Enums;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;

namespace ElnoRa.Graphics.Preview.NestingRemainPreview
{
    /// <summary>
    ///     The <see cref="NestingRemainPreviewViewportCAM2D" /> class represents the definition of the remainings CAM
    ///     viewport.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed class NestingRemainPreviewViewportCAM2D : ViewportCAM2D
    {
        #region Constructors

        /// <summary>
        ///     Instantiates a new instance of the <see cref="NestingRemainPreviewViewportCAM2D" /> with the specified values.
        /// </summary>
        /// <param name="manager"> <see cref="GraphicManager" /> associated. </param>
        /// <param name="name"> Name of the viewport if it can be required in any way. </param>
        public NestingRemainPreviewViewportCAM2D(GraphicManager manager, string name = "") : base(manager, name)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Updates the viewport if the model is changed in any way.
        /// </summary>
        /// <param name="force"> Determine if the viewport is forced to update. </param>
        /// <param name="fullUpdate">Determine whether it is necessary to draw all the elements or it can be drawn previous elements.</param>
        /// <remarks>
        ///     If <paramref name="force" /> is <c> false </c>, The update action can be deferred in order to be executed in a
        ///     separated thread.
        /// </remarks>
        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            try
            {
                if (IsModeling)
                    AbortModeler();

                StartModeler();
                {
                    CamData cam = null;
                    if (graphics != null)
                        if (graphics.Type == Jalvavel.Graphics.ObjectType.NestingRemain)
                        {
                            NestingRemainObject gprogram = (NestingRemainObject)graphics;
                            if (gprogram.Entities != null)
                                if (gprogram.Remain != null)
                                    cam = gprogram.Remain.CAM;
                        }

                    // An abort seen after the data is read resets the modeler and keeps the
                    // current drawing.
                    if (isAborting)
                    {
                        ResetModeler();
                        return;
                    }

                    if (cam != null)
                    {
                        RunModeler();
                        // The CAM data is stored before the representation mode is set, so DrawCAM
                        // draws this leftover.
                        this.cam = cam;
                        SetRepresentationMode(cam);
                    }
                    else
                        ClearViewport();
                }
            }
            catch (Exception)
            {
                ClearViewport();
            }
            finally
            {
                // Runs on every path, including the early abort return, so the modeler is always
                // ended.
                RefreshViewport();
                EndModeler();
            }
        }

        /// <summary>
        ///     Draw the CAM viewport.
        /// </summary>
        protected override void DrawCAM()
        {
            //CALL TO DLL - VGRAPHIC
            VGraphic.DessinePiece(Handle, cam.CamString, -1, -1, Convert.ToInt32(Enum.ToObject(typeof(RepresentationMode), representation)), Variables.AppName, Width, Height);
        }

        #endregion
    }
}
