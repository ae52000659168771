/*
 * Holds one viewport's display, projection, rendering, snap, selection and draft settings as
 * fields behind plain get/set properties, plus a nested modeling-options object. The constructor
 * sets every default, so a new instance starts with the coordinate system symbol, toolbar, view
 * cube and colors shown, and all snap, selection and draft switches off. Clone returns a
 * memberwise copy whose modeling options are replaced by their own Clone result, while every other
 * field is copied as it stands.
 */
using System;
using ValvoNia.Cad.Graphics;

namespace ElnoRa.Graphics.Options
{
	/// <summary>
	/// Cloned through ICloneable, so Clone returns object and callers cast the result back to this
	/// type.
	/// </summary>
	public class ViewportEyeshotControlOptions : ICloneable
	{
		/// <summary>
		/// The only field Clone treats specially; the setter accepts null, and a null value then
		/// stays null in any copy.
		/// </summary>
		private ModelingOptions modelingOptions;
		private GraphicStyle style;
		private bool enabled;
		private ViewType screenshotView;
		private bool showCoordinateSystemSymbol;
		private bool showOriginSymbol;
		private bool showVertices;
		private bool showGrids;
		private bool showBoundingBox;
		private bool showNormals;
		private bool showLabels;
		private bool showToolbar;
		private bool showViewCube;
		private bool showTransparency;
		private bool showColors;
		private bool showLegends;
		private bool showDebugInfo;
		private ProjectionType projectionType;
		private RenderingMode renderingMode;
		private bool dimensioning;
		private bool analysis;
		/// <summary>
		/// Snap flags come in pairs per snap kind, one to activate the snap and one to show its
		/// points; End, Mid, Center and Perpendicular have both, Free has only the activate flag.
		/// </summary>
		private bool activateSnapPointsEnd;
		private bool showSnapPointsEnd;
		private bool activateSnapPointsMid;
		private bool showSnapPointsMid;
		private bool activateSnapPointsCenter;
		private bool showSnapPointsCenter;
		private bool activateSnapPointsPerpendicular;
		private bool showSnapPointsPerpendicular;
		private bool activateSnapPointsFree;
		private bool activateSelection;
		private bool activateDraft;
		public ModelingOptions ModelingOptions
		{
			get
			{
				return modelingOptions;
			}
			set
			{
				modelingOptions = value;
			}
		}
		public GraphicStyle Style
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
			}
		}
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}
		public ViewType ScreenshotView
		{
			get
			{
				return screenshotView;
			}
			set
			{
				screenshotView = value;
			}
		}
		public bool ShowCoordinateSystemSymbol
		{
			get
			{
				return showCoordinateSystemSymbol;
			}
			set
			{
				showCoordinateSystemSymbol = value;
			}
		}
		public bool ShowOriginSymbol
		{
			get
			{
				return showOriginSymbol;
			}
			set
			{
				showOriginSymbol = value;
			}
		}
		public bool ShowVertices
		{
			get
			{
				return showVertices;
			}
			set
			{
				showVertices = value;
			}
		}
		public bool ShowGrids
		{
			get
			{
				return showGrids;
			}
			set
			{
				showGrids = value;
			}
		}
		public bool ShowBoundingBox
		{
			get
			{
				return showBoundingBox;
			}
			set
			{
				showBoundingBox = value;
			}
		}
		public bool ShowNormals
		{
			get
			{
				return showNormals;
			}
			set
			{
				showNormals = value;
			}
		}
		public bool ShowLabels
		{
			get
			{
				return showLabels;
			}
			set
			{
				showLabels = value;
			}
		}
		public bool ShowToolbar
		{
			get
			{
				return showToolbar;
			}
			set
			{
				showToolbar = value;
			}
		}
		public bool ShowViewCube
		{
			get
			{
				return showViewCube;
			}
			set
			{
				showViewCube = value;
			}
		}
		public bool ShowLegends
		{
			get
			{
				return showLegends;
			}
			set
			{
				showLegends = value;
			}
		}
		public bool ShowTransparency
		{
			get
			{
				return showTransparency;
			}
			set
			{
				showTransparency = value;
			}
		}
		public bool ShowColors
		{
			get
			{
				return showColors;
			}
			set
			{
				showColors = value;
			}
		}
		public bool ShowDebugInfo
		{
			get
			{
				return showDebugInfo;
			}
			set
			{
				showDebugInfo = value;
			}
		}
		public ProjectionType ProjectionType
		{
			get
			{
				return projectionType;
			}
			set
			{
				projectionType = value;
			}
		}
		public RenderingMode RenderingMode
		{
			get
			{
				return renderingMode;
			}
			set
			{
				renderingMode = value;
			}
		}
		public bool Dimensioning
		{
			get
			{
				return dimensioning;
			}
			set
			{
				dimensioning = value;
				// Setting Dimensioning also overwrites Analysis with the same value, while setting
				// Analysis never touches Dimensioning; to get Dimensioning on and Analysis off,
				// set Dimensioning first and Analysis after it, since the reverse order leaves
				// both true.
				analysis = value;
			}
		}
		public bool Analysis
		{
			get
			{
				return analysis;
			}
			set
			{
				analysis = value;
			}
		}
		public bool ActivateSnapPointsEnd
		{
			get
			{
				return activateSnapPointsEnd;
			}
			set
			{
				activateSnapPointsEnd = value;
			}
		}
		public bool ShowSnapPointsEnd
		{
			get
			{
				return showSnapPointsEnd;
			}
			set
			{
				showSnapPointsEnd = value;
			}
		}
		public bool ActivateSnapPointsMid
		{
			get
			{
				return activateSnapPointsMid;
			}
			set
			{
				activateSnapPointsMid = value;
			}
		}
		public bool ShowSnapPointsMid
		{
			get
			{
				return showSnapPointsMid;
			}
			set
			{
				showSnapPointsMid = value;
			}
		}
		public bool ActivateSnapPointsCenter
		{
			get
			{
				return activateSnapPointsCenter;
			}
			set
			{
				activateSnapPointsCenter = value;
			}
		}
		public bool ShowSnapPointsCenter
		{
			get
			{
				return showSnapPointsCenter;
			}
			set
			{
				showSnapPointsCenter = value;
			}
		}
		public bool ShowSnapPointsPerpendicular
		{
			get
			{
				return showSnapPointsPerpendicular;
			}
			set
			{
				showSnapPointsPerpendicular = value;
			}
		}
		public bool ActivateSnapPointsPerpendicular
		{
			get
			{
				return activateSnapPointsPerpendicular;
			}
			set
			{
				activateSnapPointsPerpendicular = value;
			}
		}
		public bool ActivateSnapPointsFree
		{
			get
			{
				return activateSnapPointsFree;
			}
			set
			{
				activateSnapPointsFree = value;
			}
		}
		public bool ActivateSelection
		{
			get
			{
				return activateSelection;
			}
			set
			{
				activateSelection = value;
			}
		}
		public bool ActivateDraft
		{
			get
			{
				return activateDraft;
			}
			set
			{
				activateDraft = value;
			}
		}
		/// <summary>
		/// These defaults apply only to new instances; a copy made by Clone keeps the source's
		/// current values instead.
		/// </summary>
		public ViewportEyeshotControlOptions()
		{
			modelingOptions = new ModelingOptions();
			style = GraphicStyle.Required;
			enabled = true;
			screenshotView = ViewType.Screenshot;
			showCoordinateSystemSymbol = true;
			showOriginSymbol = false;
			showVertices = false;
			showGrids = false;
			showBoundingBox = false;
			showNormals = false;
			showLabels = false;
			showToolbar = true;
			showViewCube = true;
			showTransparency = false;
			showColors = true;
			showDebugInfo = false;
			// A new viewport starts with perspective projection and shaded rendering.
			projectionType = ProjectionType.Perspective;
			renderingMode = RenderingMode.Shaded;
			dimensioning = false;
			analysis = false;
			activateSnapPointsEnd = false;
			showSnapPointsEnd = false;
			activateSnapPointsMid = false;
			showSnapPointsMid = false;
			activateSnapPointsCenter = false;
			showSnapPointsCenter = false;
			activateSnapPointsPerpendicular = false;
			showSnapPointsPerpendicular = false;
			activateSnapPointsFree = false;
			activateSelection = false;
			activateDraft = false;
		}
		public object Clone()
		{
			// MemberwiseClone copies every field as it is, so until the step below the copy and
			// the source share the same modeling options object.
			ViewportEyeshotControlOptions viewportEyeshotControlOptions = (ViewportEyeshotControlOptions)MemberwiseClone();
			// num is 0 when there are modeling options to copy and 1 when the field is null; for
			// example, a source whose ModelingOptions was set to null skips the copy branch and
			// the clone keeps null.
			int num;
			if (modelingOptions != null)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			if (num == 0)
			{
				// Goes through the public setter, which only stores the value, so the copy holds
				// the result of ModelingOptions.Clone instead of the object it shared with the
				// source.
				viewportEyeshotControlOptions.ModelingOptions = (ModelingOptions)modelingOptions.Clone();
			}
			return viewportEyeshotControlOptions;
		}
	}
}
