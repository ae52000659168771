// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Drawing;

namespace devDept.Eyeshot.Control
{
    /// <summary>The piece of the partial class Design that holds the view settings (lights, display modes, borders,
    /// progress bar) and the calls that draw over and swap the view. The stand-in opens no graphics context: it keeps
    /// the settings, reports no hardware acceleration, and its drawing calls draw nothing.</summary>
    public partial class Design
    {
        public LightSettings Light1 { get; } = new LightSettings { Active = true };

        public LightSettings Light2 { get; } = new LightSettings { Active = true };

        public LightSettings Light3 { get; } = new LightSettings { Active = true };

        public LightSettings Light4 { get; } = new LightSettings();

        public Color AmbientLight { get; set; } = Color.FromArgb(50, 50, 50);

        public bool AntiAliasing { get; set; }

        public bool AskForAntiAliasing { get; set; }

        /// <summary>Whether the graphics context offers anti-aliasing; the stand-in opens none.</summary>
        public bool IsAntiAliasingAvailable => false;

        /// <summary>Whether the view is drawn by the graphics card; the stand-in opens no context.</summary>
        public bool IsHardwareAccelerated => false;

        /// <summary>The OpenGL extensions of the context; the stand-in opens none.</summary>
        public string OpenglExtensions => string.Empty;

        /// <summary>The frames drawn in the last second; the stand-in draws none.</summary>
        public int FramesPerSecond => 0;

        public BackfaceSettings Backface { get; } = new BackfaceSettings();

        public BorderSettings ViewportBorder { get; } = new BorderSettings();

        public DisplayModeSettings Wireframe { get; } = new DisplayModeSettings();

        public DisplayModeSettings Shaded { get; } = new DisplayModeSettings();

        public DisplayModeSettings Rendered { get; } = new DisplayModeSettingsShaded();

        public DisplayModeSettings Flat { get; } = new DisplayModeSettings();

        public ProgressBar ProgressBar { get; } = new ProgressBar();

        public double GroundPlaneDistance { get; set; }

        public double PlanarShadowOpacity { get; set; }

        public orientationType OrientationMode { get; set; } = orientationType.UpAxisZ;

        public waitCursorType WaitCursorMode { get; set; }

        public viewportLayoutType LayoutMode { get; set; }

        public bool ShowNormals { get; set; }

        /// <summary>The index of the active viewport in Viewports.</summary>
        public int ActiveViewportIndex
        {
            get
            {
                int index = Viewports.IndexOf(ActiveViewport);
                return index < 0 ? 0 : index;
            }
        }

        /// <summary>The block that is open for editing; the root block (the scene) while none is.</summary>
        public Block CurrentBlock { get; set; } = new Block("RootBlock");

        /// <summary>Draws a text over the view; the stand-in draws no view, so nothing is drawn.</summary>
        public void DrawText(int x, int y, string text, Font font, Color color, ContentAlignment alignment)
        {
        }

        /// <summary>Draws a text on a filled box over the view; the stand-in draws no view, so nothing is drawn.</summary>
        public void DrawText(int x, int y, string text, Font font, Color color, Color fillColor, ContentAlignment alignment)
        {
        }

        /// <summary>Draws a text on a filled box, turned as given, over the view; the stand-in draws no view, so nothing is drawn.</summary>
        public void DrawText(int x, int y, string text, Font font, Color color, Color fillColor, ContentAlignment alignment, RotateFlipType rotateFlip)
        {
        }

        /// <summary>Draws the scene into the back buffer; the stand-in has no buffer.</summary>
        public void PaintBackBuffer()
        {
        }

        /// <summary>Shows the back buffer; the stand-in has no buffer.</summary>
        public void SwapBuffers()
        {
        }

        /// <summary>Stops the running work unit; the stand-in runs work units to their end at once, so none is running.</summary>
        public void CancelWork()
        {
        }

        /// <summary>Fits the scene in every viewport.</summary>
        public virtual void ZoomFit()
        {
            foreach (Viewport viewport in Viewports)
                viewport.ZoomFit();
        }

        /// <summary>Fits the given entities, leaving a margin in pixels; the stand-in draws no scene, so the cameras stay.</summary>
        public void ZoomFit(System.Collections.Generic.IList<Entities.Entity> entities, bool selectedOnly, int margin)
        {
        }

        /// <summary>Fits the given entities with the default margin.</summary>
        public void ZoomFit(System.Collections.Generic.IList<Entities.Entity> entities, bool selectedOnly)
        {
            ZoomFit(entities, selectedOnly, 0);
        }

        /// <summary>Turns the camera of the active viewport to the given standard view.</summary>
        public void SetView(viewType view)
        {
            ActiveViewport.SetView(view);
        }

        /// <summary>Builds the view's toolbars and icons again after they changed; the stand-in draws none.</summary>
        public void CompileUserInterfaceElements()
        {
        }
    }
}
