using System;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics.Viewports;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;

namespace ElnoRa.Graphics.Preview.NestingRemainPreview
{
    /// <summary>
    ///     The <see cref="NestingRemainPreviewViewportGdiEMF" /> class represents the definition of the
    ///     remainings image viewport.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed class NestingRemainPreviewViewportGdiEMF : ViewportGdiEMF
    {
        #region Constructors

        /// <summary>
        ///     Instantiates a new instance of the <see cref="NestingRemainPreviewViewportGdiEMF" /> with the specified values.
        /// </summary>
        /// <param name="manager"> <see cref="GraphicManager" /> associated. </param>
        /// <param name="name"> Name of the viewport if it can be required in any way. </param>
        public NestingRemainPreviewViewportGdiEMF(GraphicManager manager, string name = "") : base(manager, name)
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
                // A running build is stopped first, so at most one update is modeling at a time.
                if (IsModeling)
                    AbortModeler();

                StartModeler();
                {
                    FileData file = null;
                    if (graphics != null)
                        if (graphics.Type == Jalvavel.Graphics.ObjectType.NestingRemain)
                        {
                            NestingRemainObject go = (NestingRemainObject)graphics;
                            if (go.Entities != null)
                                if (go.Remain != null)
                                    file = go.Remain.EMF;
                        }

                    // Checked after reading the data, so an abort raised meanwhile discards the
                    // result and leaves the current image untouched.
                    if (isAborting)
                    {
                        ResetModeler();
                        return;
                    }

                    // With no EMF data the viewport is cleared rather than left showing a previous
                    // leftover.
                    if (file != null)
                    {
                        RunModeler();
                        this.file = file;
                    }
                    else
                        ClearViewport();
                }
            }
            catch (System.Exception)
            {
                // Any failure leaves an empty image instead of stale content.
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

        #endregion
    }
}
