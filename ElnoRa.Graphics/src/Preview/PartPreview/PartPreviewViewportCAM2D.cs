namespace ElnoRa.Graphics.Preview.PartPreview
{
    using System.ComponentModel;

    using ViewportCAM2D = ElnoRa.Graphics.Viewports.ViewportCAM2D;

    /// <summary>
    /// Viewport representing CAM2D graphic part preview
    /// </summary>
    [DesignTimeVisible(false)]
    public sealed class PartPreviewViewportCAM2D : ViewportCAM2D
    {
        /// <summary>
        /// Gets or sets if refreshing the viewport is authorized
        /// </summary>
        public bool AuthorizeRefresh
        {
            // When false, DrawCAM skips the native plotting call, so the viewport keeps whatever
            // was last drawn. UpdateViewport still runs the modeler either way.
            get { return this.authorizeRefresh; }
            set { this.authorizeRefresh = value; }
        }

        /// <summary>
        /// Flag indicates if refreshing the viewport is authorized
        /// </summary>
        private bool authorizeRefresh = true;

        /// <summary>
        /// Create an instance of part preview CAM2D viewport
        /// </summary>
        /// <param name="manager">Manager</param>
        /// <param name="name">Name</param>
        public PartPreviewViewportCAM2D(GraphicManager manager, string name = "")
            : base(manager, name)
        {
            // The field initializer already sets this to true. Each new viewport starts with
            // drawing allowed.
            this.authorizeRefresh = true;
        }

        /// <summary>
        /// Update the viewport
        /// </summary>
        /// <param name="force">Force</param>
        /// <param name="fullUpdate">Set true if refreshing all data</param>
        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            Jalvavel.Graphics.GraphicsData.CamData camData = null;

            // Start modeler
            try
            {
                // Abort pending modeler operation
                if (this.IsModeling)
                {
                    // Aborting a pending run before StartModeler keeps two modeler runs from
                    // overlapping on the same viewport.
                    this.AbortModeler();
                }

                // Start modeler
                this.StartModeler();

                // Request CAM data
                camData = null;
                // Only Part graphics can supply CAM data. Any other type, or a part with null
                // Entities or null Part, leaves camData null and the viewport is cleared.
                if (this.graphics != null && this.graphics.Type == Jalvavel.Graphics.ObjectType.Part)
                {
                    Jalvavel.Graphics.PartObject part = (Jalvavel.Graphics.PartObject)this.graphics;
                    if (part.Entities != null)
                    {
                        if (part.Part != null)
                        {
                            camData = part.Part.CAM;
                        }
                    }
                }

                // Abort modeler?
                if (this.isAborting)
                {
                    // Reset modeler and exit
                    this.ResetModeler();
                    // The return still passes through finally, so RefreshViewport and EndModeler
                    // always run, even when the update is aborted.
                    return;
                }

                // No CAM data?
                if (camData == null)
                {
                    // With no CAM data, the viewport is cleared instead of keeping the previous
                    // part's drawing. The finally block then refreshes and ends the modeler.
                    this.ClearViewport(false);

                    // Exit
                    return;
                }

                // Run modeler
                this.RunModeler();

                // Set raw data
                this.cam = camData;

                // Representation mode
                this.SetRepresentationMode(camData);
            }
            catch
            {
                // Clear viewport
                this.ClearViewport(false);
            }
            finally
            {
                // Refresh viewport
                this.RefreshViewport(false);

                // End modeler
                this.EndModeler();
            }
        }

        /// <summary>
        /// Draw CAM
        /// </summary>
        protected override void DrawCAM()
        {
            // Check if refreshing the viewport is permitted
            if (this.authorizeRefresh)
            {
                // Display CAM 2D    
                ValvoNia.Base.DllImport.VGraphic.DessinePiece(
                    this.Handle,
                    this.cam.CamString,
                    -1,
                    -1,
                    System.Convert.ToInt32(System.Enum.ToObject(typeof(ValvoNia.Base.Enums.RepresentationMode), this.representation)),
                    ValvoNia.Base.Variables.AppName,
                    this.Width,
                    this.Height);
            }
        }

    }
}
