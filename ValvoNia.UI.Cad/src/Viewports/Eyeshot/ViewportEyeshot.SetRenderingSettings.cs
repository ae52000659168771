/*
 * Applies the shared Options to an Eyeshot control and to each of its viewports. It covers the
 * rendering mode, materials, line types, grids, mouse gestures, camera and on-screen icons.
 * SetRenderingSettings first makes sure a "Default" material exists, then calls one of four mode
 * setters based on Options.RenderingMode. SetViewportSettings runs a fixed sequence of
 * per-viewport setters for one index of Viewports, so every one of them needs that index to be
 * valid. The setters are virtual so derived viewports can replace any single step, and the layer
 * helpers return null or false for unknown names.
 */
using ValvoNia.Base;

using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Graphics;

using devDept.Geometry;


using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Environnement = System.Environment;
using ValvoNia.UI.Cad.Engines;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.UI.Cad.Events;

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    // ValvoNia.UI (052) holds a Traduction of its own that would hide the one this file calls.
    using Traduction = ValvoNia.Base.Traduction;

    /// <summary>
    /// Callback with no parameters for refreshing the UI; the next delegates carry the sender plus
    /// a viewport state, a camera, a display type or a newly added viewport.
    /// </summary>
    public delegate void UpdateUIEventHandler();
    public delegate void UpdateViewportEventHandler(object sender, Command.ViewportState viewportState);//Pas partagé
    public delegate void UpdateViewportCameraEventHandler(object sender, Camera camera);//Pas partagé
    public delegate void UpdateDisplayRenderingModeEventHandler(object sender, DisplayType renderingMode);
    public delegate void AddViewportEventHandler(object sender, IGraphicViewport viewportEyeshot);

    /// <summary>
    /// Objet représenant le comportement initial d'un viewport.
    /// Des classes dérivées sont utilisées pour surcharger les comportements différents d'un viewport à un autre.
    /// </summary>
    public abstract partial class ViewportEyeshot : Engines.Eyeshot, IGraphicEyeshotViewport
	{
        #region Methods

        public virtual void SetRenderingSettings()
		{
			SetMaterialsSettings();//Doit être déclaré avant SetShadedMode 

			// When Options.RenderingMode matches none of the four cases, no mode setter runs and
			// the current mode is kept.
			switch( Options.RenderingMode )
			{
				case RenderingMode.HiddenLines:
					SetHiddenLinesMode();
					break;
				case RenderingMode.Rendered:
					SetRenderedMode();
					break;
				case RenderingMode.Shaded:
					SetShadedMode();
					break;
				case RenderingMode.Wireframe:
					SetWireframeMode();
					break;
			}
		}

		public virtual void SetMaterialsSettings()
		{
			// Nothing is added when Materials is null, and the Contains check keeps repeated calls
			// from adding a second "Default" entry.
			if( Materials != null )
			{
				if( !this.Materials.Contains( "Default" ) )
				{
					// Copies the ambient, diffuse, specular and shininess values of the library's
					// StructuralSteel preset under the name "Default".
					Material material = new Material( "Default", Material.StructuralSteel.Ambient, Material.StructuralSteel.Diffuse, Material.StructuralSteel.Specular, Material.StructuralSteel.Shininess );
					this.Materials.Add( material );
				}
			}
		}

		public virtual void SetLayersSettings()
		{
			// Transparency follows the option on every call, so calling this again after the
			// option changes applies the new value.
			SetTransparency( Options.ShowTransparency );
		}


		public virtual void SetProgressBarSettings()
		{
			ProgressBar.TextColor = Color.Red;
			ProgressBar.StyleMode = devDept.Eyeshot.Control.ProgressBar.styleType.Ribbon;
			ProgressBar.Visible = true;
		}

		public virtual void SetLinePatternsSettings()
		{
			float[] dashes;

			// Clearing first leaves exactly one line type defined after the call, whatever
			// patterns existed before.
			this.LineTypes.Clear();
			// A drawn segment of 8 followed by a gap of 8 (the negative entry), repeated along the
			// line.
			dashes = new float[] { 8, -8 };
			this.LineTypes.Add( new devDept.Eyeshot.LineType( "Line8GapLine8", dashes, "Line8GapLine8" ) );
		}

		public virtual void SetDebugSettings()
		{
			// The flag is read from the manager's control options when this runs, and each call
			// replaces the debug helper with a fresh instance.
			showDebug = manager.ControlOptions.ShowDebugInfos;
			debug = new GraphicDebug();
		}

		public virtual void SetLegendsSettings()
		{
			// Replaces the legend helper; the overload taking an index hides the legends inside a
			// viewport instead.
			legend = new GraphicLegend();
		}

		public virtual void SetViewportSettings( int index )
		{
			// Order matters: SetViewSettings positions the camera before SetCameraSettings chooses
			// the projection, and SetToolBarSettings ends by rebuilding the toolbar for this
			// index.
			SetCoordinateSystemIconSettings( index );
			SetViewCubeSettings( index );
			SetViewSettings( index );
			SetZPRSettings( index );
			SetGridSettings( index );//Doit être déclaré avant SetShowingSettings
			SetOriginSymbolSettings( index );
			SetDisplaySettings( index );
			SetCameraSettings( index );
			SetNavigationSettings( index );
			SetToolBarSettings( index );
			SetVerticesSettings( index );
			SetLegendsSettings( index );
			SetLabelsSettings( index );
			SetBackgroundSettings( index );
		}

		/// <summary>
		///	Axis symbol in bottom corner of the activeViewport.
		/// </summary>
		public virtual void SetCoordinateSystemIconSettings( int index )
		{
			// Index must be a valid position in Viewports, as in every per-viewport setter below.
			Viewport activeViewport = Viewports[index];
			activeViewport.CoordinateSystemIcon.LabelAxisX = "X";
			activeViewport.CoordinateSystemIcon.LabelAxisY = "Y";
			activeViewport.CoordinateSystemIcon.LabelAxisZ = "Z";
			activeViewport.CoordinateSystemIcon.LabelColorName = Color.Black;
			// The origin label of the corner icon uses the same translated word as the origin
			// symbol.
			activeViewport.CoordinateSystemIcon.LabelOrigin = Traduction.TradWord( "OriginWordSymbol", "Origine" );
			// X and Y arrows are dark grey and Z is red, so the vertical axis stands out in the
			// corner icon.
			activeViewport.CoordinateSystemIcon.ArrowColorX = Color.FromArgb( 70, 70, 70 );
			activeViewport.CoordinateSystemIcon.ArrowColorY = Color.FromArgb( 70, 70, 70 );
			activeViewport.CoordinateSystemIcon.ArrowColorZ = Color.Red;
			activeViewport.CoordinateSystemIcon.LabelFont = new Font( new FontFamily( "Arial" ), 8.25f, FontStyle.Regular );
		    activeViewport.CoordinateSystemIcon.Visible = Options.ShowCoordinateSystemSymbol;
		}

		/// <summary>
		///	View Cube in top corner of activeViewport.
		/// </summary>
		public virtual void SetViewCubeSettings( int index )
		{
			Viewport activeViewport = Viewports[index];
			// Placed at the top right with size 150, while the coordinate icon keeps its own
			// position.
			activeViewport.ViewCubeIcon.Position = devDept.Eyeshot.Control.coordinateSystemPositionType.TopRight;
			activeViewport.ViewCubeIcon.Size = 150;
			activeViewport.ViewCubeIcon.Visible = Options.ShowViewCube;
		}

		/// <summary>
		///	Change background color
		/// </summary>
		public virtual void SetBackgroundSettings( int index )
        {
            Viewport activeViewport = Viewports[index];
            // Giving the top and bottom the same colour produces a flat background with no
            // gradient.
            activeViewport.Background.TopColor = Options.BackgroundColor;
            activeViewport.Background.BottomColor = Options.BackgroundColor;
        }
        public virtual void SetOriginSymbolSettings( int index )
        {
            Viewport activeViewport = Viewports[index];
            // Unlike the corner icon, the origin symbol uses red, green and blue for X, Y and Z.
            activeViewport.OriginSymbol.ArrowColorX = Color.Red;
            activeViewport.OriginSymbol.ArrowColorY = Color.Green;
            activeViewport.OriginSymbol.ArrowColorZ = Color.Blue;
            activeViewport.OriginSymbol.Size = 5;
            activeViewport.OriginSymbol.LabelAxisX = "X";
            activeViewport.OriginSymbol.LabelAxisY = "Y";
            activeViewport.OriginSymbol.LabelAxisZ = "Z";
            activeViewport.OriginSymbol.LabelColorName = Color.Black;
            activeViewport.OriginSymbol.LabelFont = new Font( new FontFamily( "Arial" ), 8.25f, FontStyle.Regular );
            activeViewport.OriginSymbol.LabelOrigin = Traduction.TradWord( "OriginWordSymbol", "Origine" );
            activeViewport.OriginSymbol.StyleMode = devDept.Eyeshot.Control.originSymbolStyleType.Solid;
            activeViewport.OriginSymbol.Visible = Options.ShowOriginSymbol;
        }
        public virtual void SetVerticesSettings( int index )
        {
            Viewport activeViewport = Viewports[index];
            activeViewport.ShowVertices = Options.ShowVertices;
            // Vertex indices are tied to the same option as the vertices, so they are shown or
            // hidden together.
            activeViewport.ShowVertexIndices = Options.ShowVertices;
        }

        public virtual void SetGridSettings( int index )
		{
			Viewport activeViewport = Viewports[index];
			// A new grid replaces the whole Grids array, so any grid set up earlier for this
			// viewport is dropped.
			Grid grid = new Grid();
			grid.AlwaysBehind = true;
			grid.AutoSize = true;//Grille de taille dynamique
			grid.ColorAxisX = Color.Black;
			grid.ColorAxisY = Color.Black;
			grid.LineColor = Color.Gray;
			// Spans 20000 units in X and 10000 in Y. With Step 1000 and MajorLinesEvery 5, a major
			// line falls every 5000 units, giving 4 major intervals along X and 2 along Y.
			grid.Min = new Point3D( -10000, -5000 );
			grid.Max = new Point3D( 10000, 5000 );
			grid.Plane = Plane.XY;
			grid.Step = 1000;
			grid.MajorLinesEvery = 5;
			grid.MajorLineColor = Color.Black;
			activeViewport.Grids = new Grid[1] { grid };
			// The grid is configured but starts hidden, so something else has to set Visible to
			// show it.
			activeViewport.Grids[0].Visible = false;
		}

		public virtual void SetLabelsSettings( int index )
		{
			Viewports[index].ShowLabels = true;
		}

        public virtual void SetLegendsSettings( int index )
        {
            // Hides every legend of the viewport; an empty Legends array leaves nothing to do.
            for( int i = 0; i < Viewports[index].Legends.Length; i++ )
                Viewports[index].Legends[i].Visible = false;
        }

        public virtual void SetZPRSettings( int vptIndex )
        {
            // All three gestures use the middle mouse button and differ by modifier: Shift zooms,
            // no modifier pans and Ctrl rotates.
            SetZoomSettings( vptIndex );
            SetPanSettings( vptIndex );
            SetRotateSettings( vptIndex );
        }

		public virtual void SetZoomSettings( int index )
		{
			Viewport activeViewport = Viewports[index];
			activeViewport.Zoom.KeysStep = 5;
			activeViewport.Zoom.BoxColor = Color.DeepSkyBlue;
			activeViewport.Zoom.MouseButton = new MouseButton( MouseButtons.Middle, modifierKeys.Shift );
			activeViewport.Zoom.ReverseMouseWheel = false;
			// Zoom follows the pointer, and in perspective the fit is centred on the pointer
			// position.
			activeViewport.Zoom.Speed = 0.2;
			activeViewport.Zoom.ZoomStyle = zoomStyleType.Pointer;
			activeViewport.Zoom.Enabled = true;
            activeViewport.Zoom.PerspectiveFitMode = perspectiveFitType.PointerPosition;
        }

		public virtual void SetPanSettings( int index )
		{
			Viewport activeViewport = Viewports[index];
			activeViewport.Pan.MouseButton = new MouseButton( MouseButtons.Middle, modifierKeys.None );
			activeViewport.Pan.KeysStep = 5;
			activeViewport.Pan.Enabled = true;
		}

		public virtual void SetRotateSettings( int index )
		{
			Viewport activeViewport = Viewports[index];
			activeViewport.Rotate.KeysStep = 5;
			// Uses the displayType field rather than Options.RenderingMode. Rotation is allowed
			// only for Standard and SteppedLines; any other display type disables it.
			switch( displayType )
			{
				case DisplayType.Standard:
				case DisplayType.SteppedLines:
					activeViewport.Rotate.Enabled = true;
					break;
				default:
					activeViewport.Rotate.Enabled = false;
					break;
			}

			activeViewport.Rotate.MouseButton = new MouseButton( MouseButtons.Middle, modifierKeys.Ctrl );
			// Turntable rotation around the camera target, and the rotation centre is reset to the
			// origin on each call.
			activeViewport.Rotate.RotationCenter = rotationCenterType.Target;
			activeViewport.Rotate.RotationMode = rotationType.Turntable;
			activeViewport.Rotate.Speed = 0.2;
			activeViewport.Rotate.Center = new Point3D();
		}

		/// <summary>
		/// Paramètres généraux d'affichage pour le viewport activeViewport.
		/// </summary>
		public virtual void SetDisplaySettings( int index )
		{
			Viewport activeViewport = Viewports[index];
			// Any unlisted mode falls back to Shaded here, whereas SetRenderingSettings does
			// nothing for such a value.
			switch( Options.RenderingMode )
			{
				case RenderingMode.HiddenLines:
					activeViewport.DisplayMode = devDept.Eyeshot.displayType.HiddenLines;
					break;
				case RenderingMode.Rendered:
					activeViewport.DisplayMode = devDept.Eyeshot.displayType.Rendered;
					break;
				case RenderingMode.Shaded:
					activeViewport.DisplayMode = devDept.Eyeshot.displayType.Shaded;
					break;
				case RenderingMode.Wireframe:
					activeViewport.DisplayMode = devDept.Eyeshot.displayType.Wireframe;
					break;
				default:
					activeViewport.DisplayMode = devDept.Eyeshot.displayType.Shaded;
					break;
			}
		}

		/// <summary>
		/// Paramètres de navigation pour le viewport activeViewport.
		/// </summary>
		public virtual void SetNavigationSettings( int index )
		{
			Viewport activeViewport = Viewports[index];
			// Fly navigation on the left button is limited to a box from -1000 to 1000 on every
			// axis.
			activeViewport.Navigation.Acceleration = 8;
			activeViewport.Navigation.Max = new Point3D( 1000, 1000, 1000 );
			activeViewport.Navigation.Min = new Point3D( -1000, -1000, -1000 );
			activeViewport.Navigation.Mode = navigationType.Fly;
			activeViewport.Navigation.MouseButton = new MouseButton( MouseButtons.Left, modifierKeys.None );
			activeViewport.Navigation.RotationSpeed = 50;
			activeViewport.Navigation.Speed = 50;
		}

		/// <summary>
		/// Barre d'icônes en haut à gauche du activeViewport.
		/// </summary>
		public virtual void SetToolBarSettings( int index )
		{
            Viewport viewport = Viewports[index];
            // The visibility option is applied first, then BuildToolbar fills the toolbar for the
            // same viewport index.
            viewport.ToolBar.Visible = Options.ShowMainToolbar;
            BuildToolbar( index );
        }

		/// <summary>
		/// Paramètres de la caméra pour le viewport activeViewport.
		/// </summary>
		public virtual void SetCameraSettings( int index )
		{
			Viewport activeViewport = Viewports[index];
			// A projection value outside these two cases leaves the camera's current projection
			// unchanged.
			switch( Options.ProjectionType )
			{
				case ProjectionType.Perspective:
					activeViewport.Camera.ProjectionMode = projectionType.Perspective;
					break;
				case ProjectionType.Orthographic:
					activeViewport.Camera.ProjectionMode = projectionType.Orthographic;
					break;
			}
		}

		/// <summary>
		/// Paramètres de vue pour le viewport activeViewport.
		/// </summary>
		public virtual void SetViewSettings( int index )
		{
			Viewport activeViewport = Viewports[index];
			// The fixed distance, zoom factor, target and rotation are set after SetDefaultView,
			// so for those four properties they take precedence over anything it sets.
			SetDefaultView( index );
			activeViewport.Camera.Distance = 2000;
			activeViewport.Camera.ZoomFactor = 0.3;
			activeViewport.Camera.Target = new Point3D( 3000, 0, 0 );
			activeViewport.Camera.Rotation = new Quaternion( .236, .0969, .895, .367 );
			// Recomputes the camera location after its target, distance and rotation change, so
			// the new values take effect together.
			activeViewport.Camera.UpdateLocation();
        }

        /// <summary>
        /// Retourne les calques Eyeshot
        /// </summary>
        public List<Layer> GetLayers()
        {
            // Returns a new list: adding to it or removing from it leaves the control's layer
            // collection unchanged, but the Layer objects in it are shared.
            return Layers.ToList();
        }

        /// <summary>
        /// Retourne un calque Eyeshot
        /// </summary>
        public Layer GetLayer( string layerName )
        {
            // Returns null rather than throwing when no layer has this name.
            if( Layers.Contains( layerName ) )
                return Layers[layerName];
            return null;
        }

        /// <summary>
        /// Teste la visibilité du layer
        /// </summary>
        public bool IsLayerVisible( string layerName )
        {
            // A missing layer also gives false, so callers cannot tell it apart from a hidden one.
            if( Layers.Contains( layerName ) )
                return Layers[layerName].Visible;
            return false;
        }
        #endregion
    }
}
