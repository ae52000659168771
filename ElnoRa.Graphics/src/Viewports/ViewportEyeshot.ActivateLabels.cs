namespace ElnoRa.Graphics.Viewports
{
    using devDept.Eyeshot;
    using devDept.Eyeshot.Control;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using ValvoNia.Base;
    using ValvoNia.Cad;
    using ElnoRa.Graphics.Engines;
    using Jalvavel.Graphics;
    using ValvoNia.Cad.Graphics;
    using ElnoRa.Graphics.Properties;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;

    /// <summary>
    /// Classe permettant l'affichage d’animations 3D dans le contrôle Viewport.
    /// </summary>
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
    {

        /* METHODS ==================================================================================*/
        #region METHODS

        /// <summary>
        /// Permet d'activer l'affichage des labels
        /// </summary>
        protected virtual void ActivateLabels()
        {

            // The flag is written to the user options whether or not an active viewport exists, so
            // viewports configured later through SetLabelsSettings also show labels.
            if (this.ActiveViewport != null)
            {
                this.ActiveViewport.ShowLabels = true;
            }

            manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowLabels = true;

        }

        #region SETTINGS

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres d'affichage des icônes du repère local.
        /// </summary>
        /// <param name="vptIndex">Index du viewport à traiter</param>
        protected virtual void SetCoordinateSystemIconSettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            viewport.CoordinateSystemIcon.LabelAxisX = "X";
            viewport.CoordinateSystemIcon.LabelAxisY = "Y";
            viewport.CoordinateSystemIcon.LabelAxisZ = "Z";

            viewport.CoordinateSystemIcon.LabelColorName = Color.Black;
            // The origin label of the coordinate system icon uses the same translated text as the
            // origin symbol.
            viewport.CoordinateSystemIcon.LabelOrigin = Traduction.TradWord("O", "o");

            viewport.CoordinateSystemIcon.ArrowColorX = Color.FromArgb(70, 70, 70);
            viewport.CoordinateSystemIcon.ArrowColorY = Color.FromArgb(70, 70, 70);
            viewport.CoordinateSystemIcon.ArrowColorZ = Color.Red;

            // A new Font is created on every call and assigned to the icon.
            viewport.CoordinateSystemIcon.LabelFont = new Font(new FontFamily("Microsoft Sans Serif"), 8.25f, FontStyle.Regular);
            viewport.CoordinateSystemIcon.Visible = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowCoordinateSystemSymbol;


        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres d'affichage du cube de navigation.
        /// </summary>
        /// <param name="vptIndex">Index du viewport</param>
        protected virtual void SetViewCubeSettings(int vptIndex)
        {

            Viewport viewport = this.Viewports[vptIndex];

            // The view cube sits in the top-right corner at a size of 150.
            viewport.ViewCubeIcon.Position = coordinateSystemPositionType.TopRight;
            viewport.ViewCubeIcon.Size = 150;
            viewport.ViewCubeIcon.Visible = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowViewCube;

        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres d'affichage du background
        /// </summary>
        /// <param name="vptIndex">Index du viewport</param>
        protected virtual void SetBackgroundSettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            // Using the same colour for top and bottom gives a flat background with no gradient.
            viewport.Background.TopColor = backgroundColor;
            viewport.Background.BottomColor = backgroundColor;

        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres d'affichage du symbole d'origine
        /// </summary>
        /// <param name="vptIndex">Index du viewport</param>
        protected virtual void SetOriginSymbolSettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            viewport.OriginSymbol.ArrowColorX = Color.Red;
            viewport.OriginSymbol.ArrowColorY = Color.Green;
            viewport.OriginSymbol.ArrowColorZ = Color.Blue;

            viewport.OriginSymbol.Size = 5;

            viewport.OriginSymbol.LabelAxisX = "X";
            viewport.OriginSymbol.LabelAxisY = "Y";
            viewport.OriginSymbol.LabelAxisZ = "Z";
            viewport.OriginSymbol.LabelColorName = Color.Black;
            // As with the coordinate system icon, a new Font is created on every call.
            viewport.OriginSymbol.LabelFont = new Font(new FontFamily("Microsoft Sans Serif"), 8.25f, FontStyle.Regular);
            // The origin label is translated, while the axis labels X, Y and Z stay fixed in every
            // language.
            viewport.OriginSymbol.LabelOrigin = Traduction.TradWord("O", "o");

            viewport.OriginSymbol.StyleMode = originSymbolStyleType.CoordinateSystem;
            viewport.OriginSymbol.Visible = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowOriginSymbol;

        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres d'affichage des sommets
        /// </summary>
        /// <param name="vptIndex">Index du viewport</param>
        protected virtual void SetVerticesSettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            viewport.ShowVertices = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowVertices;
            // Vertex indices follow the same option as the vertices themselves, so they are always
            // shown or hidden together.
            viewport.ShowVertexIndices = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowVertices;

        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres d'affichage de la grille
        /// </summary>
        /// <param name="vptIndex">Index du viewport</param>
        protected virtual void SetGridSettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            Grid grid = new Grid();

            // AlwaysBehind keeps the grid drawn behind model entities, so the grid does not hide
            // the model.
            grid.AlwaysBehind = true;
            grid.AutoSize = true;
            grid.ColorAxisX = Color.Black;
            grid.ColorAxisY = Color.Black;
            grid.LineColor = Color.Gray;
            // The grid spans 20000 by 10000 units in the XY plane. With a step of 1000 and a major
            // line every 5 steps, a major line falls every 5000 units, giving 4 by 2 major cells.
            grid.Min = new Point3D(-10000, -5000);
            grid.Max = new Point3D(10000, 5000);
            grid.Plane = Plane.XY;
            grid.Step = 1000;

            grid.MajorLinesEvery = 5;
            grid.MajorLineColor = Color.Black;
            // Replacing the array removes any grids previously assigned to this viewport, leaving
            // exactly one.
            viewport.Grids = new Grid[] { grid };

            // Visibility is set through the array after assignment, so index 0 is always the grid
            // created above.
            viewport.Grids[0].Visible = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowGrids;

        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres d'affichage  des étiquettes.
        /// </summary>
        /// <param name="vptIndex">Index du viewport</param>
        protected virtual void SetLabelsSettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            viewport.ShowLabels = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowLabels;

        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres d'affichage de la légende.
        /// </summary>
        /// <param name="vptIndex">Index du viewport à traiter</param>
        protected virtual void SetLegendsSettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            // Every existing legend is hidden, whatever the options say. An empty Legends array
            // makes this a no-op.
            for (int i = 0; i < viewport.Legends.Length; i++)
            {
                viewport.Legends[i].Visible = false;
            }

        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres zoom(volume de vue), rotation(position orientation) et déplacement(ViewType).
        /// </summary>
        /// <param name="vptIndex">Index du viewport</param>
        protected virtual void SetZPRSettings(int vptIndex)
        {

            // Each of these three calls looks up the viewport itself, so their order does not
            // matter. Rotation may stop early without affecting zoom or pan.
            SetZoomSettings(vptIndex);
            SetPanSettings(vptIndex);
            SetRotateSettings(vptIndex);

        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres du zoom 
        /// </summary>
        /// <param name="vptIndex">Index du viewport</param>
        protected virtual void SetZoomSettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            viewport.Zoom.KeysStep = 5;
            viewport.Zoom.BoxColor = Color.DeepSkyBlue;
            viewport.Zoom.MouseButton = new MouseButton(MouseButtons.Middle, modifierKeys.Shift);
            viewport.Zoom.ReverseMouseWheel = false;
            viewport.Zoom.Speed = 0.2;
            viewport.Zoom.ZoomStyle = zoomStyleType.AtCursorLocation;
            viewport.Zoom.Enabled = true;
            viewport.Zoom.PerspectiveFitMode = perspectiveFitType.ZoomExtentsFoV;


        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres du déplacement 
        /// </summary>
        /// <param name="vptIndex">Index du viewport</param>
        protected virtual void SetPanSettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            // Zoom, pan and rotate all use the middle mouse button and are told apart by modifier
            // keys: none for pan, Shift for zoom and Ctrl for rotate. Changing one modifier can
            // make it collide with another action.
            viewport.Pan.MouseButton = new MouseButton(MouseButtons.Middle, modifierKeys.None);
            viewport.Pan.KeysStep = 5;
            viewport.Pan.Enabled = true;

        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres rotation.
        /// </summary>
        /// <param name="vptIndex">Index du viewport à traiter</param>
        protected virtual void SetRotateSettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            // This is only the fallback for the declared variable. It is never used to configure
            // anything, because the missing-view branch returns early.
            ViewType viewType = ViewType.Right;
            if (views.Count > vptIndex)
            {

                // Get view type
                viewType = this.views[vptIndex];

                // Only the free views (Other and Ground) allow mouse rotation. The fixed
                // orthogonal views keep their preset orientation, so rotation stays disabled for
                // them.
                if ((viewType.Equals(ViewType.Other)) || (viewType.Equals(ViewType.Ground)))
                {
                    viewport.Rotate.Enabled = true;
                }
                else
                {
                    viewport.Rotate.Enabled = false;
                }
            }
            else
            {
                // When no view type is recorded for this index, the method returns before the
                // rotation mouse button, speed and centre are set. The viewport then keeps the
                // values it had before, and Rotate.Enabled is left as it was.
                return;
            }

            viewport.Rotate.MouseButton = new MouseButton(MouseButtons.Middle, modifierKeys.Ctrl);
            viewport.Rotate.KeysStep = 5;
            viewport.Rotate.Speed = 0.2;
            viewport.Rotate.RotationCenter = rotationCenterType.ModelCenter;
            viewport.Rotate.RotationMode = rotationType.Trackball;
            viewport.Rotate.Center = new Point3D();

        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres d'affichage
        /// </summary>
        /// <param name="vptIndex">Index du viewport</param>
        protected virtual void SetDisplaySettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            // Mode d’affichage du Viewport cible
            RenderingMode renderingMode = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.RenderingMode;
            switch (renderingMode)
            {
                case RenderingMode.Shaded:
                    viewport.DisplayMode = devDept.Eyeshot.displayType.Shaded;
                    break;
                case RenderingMode.Rendered:
                    viewport.DisplayMode = devDept.Eyeshot.displayType.Rendered;
                    break;
                case RenderingMode.HiddenLines:
                    viewport.DisplayMode = devDept.Eyeshot.displayType.HiddenLines;
                    break;
                case RenderingMode.Wireframe:
                    viewport.DisplayMode = devDept.Eyeshot.displayType.Wireframe;
                    break;
                // An unknown rendering mode falls back to Shaded, the same as an explicit Shaded
                // setting.
                default:
                    viewport.DisplayMode = devDept.Eyeshot.displayType.Shaded;
                    break;
            }

        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres de navigation
        /// </summary>
        /// <param name="vptIndex">Index du viewport à traiter</param>
        protected virtual void SetNavigationSettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            viewport.Navigation.Acceleration = 8.0;
            viewport.Navigation.Max = new Point3D(1000.0, 1000.0, 1000.0);
            viewport.Navigation.Min = new Point3D(-1000.0, -1000.0, -1000.0);
            viewport.Navigation.Mode = navigationType.Examine;
            // Navigation uses the left button with no modifier, so it does not overlap the
            // middle-button zoom, pan and rotate bindings.
            viewport.Navigation.MouseButton = new MouseButton(MouseButtons.Left, modifierKeys.None);
            viewport.Navigation.RotationSpeed = 50.0;
            viewport.Navigation.Speed = 50.0;

        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres d'affichage du toolbar
        /// </summary>
        /// <param name="vptIndex">Index du viewport à traiter</param>
        protected virtual void SetToolBarSettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            // Visibility is set before BuildToolbar runs, so the toolbar is built whether it is
            // shown or hidden.
            viewport.ToolBar.Visible = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowToolbar;
            BuildToolbar(vptIndex);

        }

        /// <summary>
        /// Méthode permettant d'appliquer le mode de projection de la caméra
        /// </summary>
        /// <param name="vptIndex">Index du viewport à traiter</param>
        protected virtual void SetCameraSettings(int vptIndex)
        {

            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            ProjectionType projectionType = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ProjectionType;
            switch (projectionType)
            {
                case ProjectionType.Orthographic:
                    viewport.Camera.ProjectionMode = devDept.Eyeshot.projectionType.Orthographic;
                    break;

                case ProjectionType.Perspective:
                    viewport.Camera.ProjectionMode = devDept.Eyeshot.projectionType.Perspective;
                    break;
                // An unknown projection type leaves the camera's current projection mode
                // unchanged. Unlike the display mode, it does not fall back to a default.
                default:
                    break;
            }

        }

        /// <summary>
        /// Méthode permettant d'appliquer les paramétres de visualisation des objets.
        /// </summary>
        /// <param name="vptIndex">Index du viewport à traiter</param>
        protected virtual void SetViewSettings(int vptIndex)
        {
            // Récupératon du viewport cible
            Viewport viewport = this.Viewports[vptIndex];

            // Get view type
            if (views.Count <= vptIndex)
                return;
            // The guard above keeps this index in range. A viewport with no matching entry in
            // views keeps whatever orientation it already has.
            ViewType viewType = this.views[vptIndex];

            // Calage via une vue prédéfinie
            switch (viewType)
            {
                // Ground and Other have no preset orientation, so they fall through to the default
                // view. Any other value not listed in this switch leaves the camera unchanged.
                case ViewType.Ground:
                case ViewType.Other:
                    SetDefaultView(vptIndex);
                    break;
                case ViewType.Top:
                    viewport.SetView(devDept.Eyeshot.viewType.Top);
                    break;
                case ViewType.Right:
                    viewport.SetView(devDept.Eyeshot.viewType.Right);
                    break;
                case ViewType.Left:
                    viewport.SetView(devDept.Eyeshot.viewType.Left);
                    break;
                case ViewType.Front:
                    viewport.SetView(devDept.Eyeshot.viewType.Front);
                    break;
                case ViewType.Back:
                    // The application's Back view corresponds to the library's Rear view.
                    viewport.SetView(devDept.Eyeshot.viewType.Rear);
                    break;
                case ViewType.Bottom:
                    viewport.SetView(devDept.Eyeshot.viewType.Bottom);
                    break;
            }

        }

        /// <summary>
        /// Permet de créer des types de lignes spécifique sur le viewport
        /// </summary>
        protected virtual void CreateLinePatterns()
        {


            LineType lt;

            // One dash of 8 followed by a gap of 8. The negative value marks the gap, and the
            // pattern repeats every 16 units.
            float[] pattern = new float[2];
            pattern[0] = 8;
            pattern[1] = -8;

            lt = new LineType("Dash", pattern, "Dash");

            // Each call adds another "Dash" entry to LineTypes, so calling this more than once
            // repeats the same name.
            LineTypes.Add(lt);
        }

        #endregion SETTINGS

        #endregion METHODS

    }
}
