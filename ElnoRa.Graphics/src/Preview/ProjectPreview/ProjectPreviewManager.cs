/*
 * Sets up a preview manager that supports only the Mesh3D viewport and tags its objects with the
 * project-preview object type. CreateViewport returns null unless the requested type is supported,
 * the control and its options exist, and both the Eyeshot 3D option and the 3D tab option are
 * enabled. GetDefaultViewport maps only a 3D tab to Mesh3D, and GetDefaultTab accepts only a
 * Mesh3D viewport.
 */
using ObjectType = Jalvavel.Graphics.ObjectType;
#pragma warning disable CS1591

namespace ElnoRa.Graphics.Preview.ProjectPreview
{
    /// <summary>
    /// Gestore delle anteprime dell'importatore PROJECT
    /// </summary>
    public class ProjectPreviewManager : PreviewManager
    {
        #region COSTRUTTORE

        /// <inheritdoc />
        public ProjectPreviewManager(GraphicControl control) : base(control)
        {
            // metto qui l'assegnazione ed inizializzazione perchè è comune a tutti i costruttori
            managerType = ManagerType.ProjectPreview;

            // viewport
            supportedViewports.Add(ViewportType.Mesh3D);

            // tipo oggetti
            objectType = ObjectType.ProjectPreview;
        }

        #endregion


        #region METODI PUBBLICI

        /// <inheritdoc />
        protected internal override IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown, string name = "")
        {
            // Null is the result for every rejected case, so callers must handle a missing
            // viewport.
            IGraphicViewport viewport = null;

            // controlli
            if (supportedViewports == null || !supportedViewports.Contains(type) ||
                control == null || control.Options == null)
                return viewport;

            // creazione
            if (type == ViewportType.Mesh3D)
            {
                // Each flag is compared with true, so any other value leaves the viewport null.
                if (Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled == true &&
                    Options.ControlOptions.TabOptions.Tab3DEnabled == true)
                    viewport = new ProjectPreviewViewportMesh3D(this, name);
            }

            // Any type other than Mesh3D is already rejected by the supported-viewports check, so
            // it returns null as well.
            return viewport;
        }

        /// <inheritdoc />
        protected internal override ViewportType GetDefaultViewport(GraphicTab tab)
        {
            // controllo
            if (tab.Type == TabType.Tab3D)
                return ViewportType.Mesh3D;
            else
                return ViewportType.Unknown;
        }

        /// <inheritdoc />
        protected internal override bool GetDefaultTab(IGraphicViewport viewport, out DisplayType display, out string tabName)
        {
            // C# requires both out values to be assigned before returning, and here they stay
            // Unknown and empty even when the result is true.
            display = DisplayType.Unknown;
            // Only the boolean tells the caller whether the viewport belongs to this manager.
            tabName = string.Empty;

            // controllo
            if (viewport != null && viewport.Type == ViewportType.Mesh3D)
                return true;
            else
                return false;
        }

        #endregion
    }
}
