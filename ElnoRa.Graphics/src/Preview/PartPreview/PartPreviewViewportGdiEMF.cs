/*
 * Shows a part's stored EMF data in a GDI viewport. UpdateViewport aborts any running modeler,
 * takes the EMF FileData from a part object and assigns it to file. If there is no such data, the
 * viewport is cleared. The finally block refreshes the viewport and ends the modeler on every
 * path, including abort and error.
 */
using ElnoRa.Graphics.WorkUnits;
using Jalvavel.Graphics.GraphicsData;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using Jalvavel.Graphics;

namespace ElnoRa.Graphics.Preview.PartPreview
{
    [DesignTimeVisible(false)]
    public sealed class PartPreviewViewportGdiEMF : ViewportGdiEMF
    {
        #region Constructors
        public PartPreviewViewportGdiEMF(GraphicManager manager, string name = "") :
            base(manager, name)
        {
        }
        #endregion

        #region Methods
        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            try
            {
                if (IsModeling)
                {
                    AbortModeler();
                }

                StartModeler();

                FileData? editor = null;

                if (graphics != null)
                    if (graphics.Type == ObjectType.Part)
                    {
                        PartObject obj1 = (PartObject)graphics;

                        if (obj1.Entities != null)
                            if (obj1.Part != null)
                                editor = obj1.Part.EMF;
                    }

                if (isAborting)
                {
                    // After ResetModeler and return, the finally block still calls RefreshViewport
                    // and EndModeler.
                    ResetModeler();
                    return;
                }

                if (editor != null)
                {
                    RunModeler();
                    file = editor;
                }
                else
                    ClearViewport(false);
            }
            catch
            {
                // Errors clear the viewport without being recorded in exception.
                ClearViewport(false);
            }
            finally
            {
                RefreshViewport(false);
                EndModeler();
            }
        }
        #endregion
    }

}
