using System;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Model;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.Api.Model.UI;

namespace QuavoRio.V2023.Model.UI
{
	/// <summary>
	/// View wrapper. The coordinate system and identifier reads build new wrappers on every call.
	/// </summary>
	[Serializable]
	public class TView : QuavoRio.Api.Model.UI.TView
	{
		#region Public Properties
		public override ICoordinateSystem DisplayCoordinateSystem
		{
			get
			{
				if(this.obj != null)
					return new TCoordinateSystem(((View)obj).DisplayCoordinateSystem);
				else
					return null;
			}
			set
			{
				if(this.obj != null)
					((View)obj).DisplayCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
				else
					return;
			}
		}
		public override DisplayOrientationType DisplayType
		{
			get
			{
				// Maps by member name, like the weld position; a name missing from
				// DisplayOrientationType makes Enum.Parse throw.
				if(this.obj != null)
					return (DisplayOrientationType)Enum.Parse(typeof(DisplayOrientationType), Enum.GetName(typeof(DisplayOrientationType), ((View)obj).DisplayType));
				else
					return DisplayOrientationType.DISPLAY_3D;
			}
			set
			{
				if(this.obj != null)
					((View)obj).DisplayType = (View.DisplayOrientationType) Enum.Parse(typeof(View.DisplayOrientationType), Enum.GetName(typeof(View.DisplayOrientationType), value));
				else
					return;
			}
		}
		public override IIdentifier Identifier
		{
			get
			{
				if(this.obj != null)
					return new TIdentifier(((View)obj).Identifier);
				else
					return null;
			}
			set{
				// The value is cast without a null check, so setting null throws when a view is
				// attached.
				if(this.obj != null)
					((View)obj).Identifier = (global::Tekla.Structures.Identifier)value.Obj;
				else
					return;
			}
		}
		public override System.String Name
		{
			get
			{
				if(this.obj != null)
					return ((View)obj).Name;
				else
					return string.Empty;
			}
			set
			{
				if(this.obj != null)
					((View)obj).Name = value;
				else
					return;
			}
		}
		public override ICoordinateSystem ViewCoordinateSystem
		{
			get
			{
				if(this.obj != null)
					return new TCoordinateSystem(((View)obj).ViewCoordinateSystem);
				else
					return null;
			}
			set{
				if(this.obj != null)
					((View)obj).ViewCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
				else
					return;
			}
		}
		/// <summary>
		/// Falls back to 0 with no view attached, a value that is indistinguishable from a real
		/// zero depth.
		/// </summary>
		public override double ViewDepthDown
		{
			get
			{
				if(this.obj != null)
					return ((View)obj).ViewDepthDown;
				else
					return 0;
			}
			set{
				if(this.obj != null)
					((View)obj).ViewDepthDown = value;
				else
					return;
			}
		}
		public override double ViewDepthUp
		{
			get
			{
				if(this.obj != null)
					return ((View)obj).ViewDepthUp;
				else
					return 0;
			}
			set
			{
				if(this.obj != null)
					((View)obj).ViewDepthUp = value;
				else
					return;
			}
		}
		public override System.String ViewFilter
		{
			get
			{
				if(this.obj != null)
					return ((View)obj).ViewFilter;
				else
					return string.Empty;
			}
			set{
				if(this.obj != null)
					((View)obj).ViewFilter = value;
				else
					return;
			}
		}
		/// <summary>
		/// Read-only here. The fallback is orthogonal even though the real projection may be
		/// perspective.
		/// </summary>
		public override ViewProjectionType ViewProjection
		{
			get
			{
				if(this.obj != null)
					return (ViewProjectionType)Enum.Parse(typeof(ViewProjectionType), Enum.GetName(typeof(ViewProjectionType), ((View)obj).ViewProjection));
				else
					return ViewProjectionType.ORTHOGONAL_PROJECTION;
			}
		}
		/// <summary>
		/// Read-only, mapped by member name; the fallback is RENDERED_VIEW.
		/// </summary>
		public override ViewRenderingType ViewRendering
		{
			get{
				if(this.obj != null)
					return (ViewRenderingType)Enum.Parse(typeof(ViewRenderingType), Enum.GetName(typeof(ViewRenderingType), ((View)obj).ViewRendering));
				else
					return ViewRenderingType.RENDERED_VIEW;
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor of View to initialize a new instance of the View class
		/// for a new instance of the class
		/// </summary>
		public TView () : base()
		{
			// A new view is not displayed until Insert has run and Select is called afterwards.
			obj = new View();
		}

		/// <summary>
		/// Initializes a new instance that wraps an existing view object.
		/// </summary>
		/// <param name="obj"> The wrapped view object</param>
		public TView(object obj) : base(obj)
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// The Delete method deletes the view from the model database.
		/// </summary>
		/// <returns></returns>
		public override bool Delete()
		{
			return ((View)obj).Delete();
		}

		/// <summary>
		/// The GetClipPlanes method retrieves the clipping planes of the view.
		/// </summary>
		public override IClipPlaneCollection GetClipPlanes()
		{
			return new TClipPlaneCollection(((View)obj).GetClipPlanes());
		}

		/// <summary>
		/// The insert method populates the database with the instance object. While doing so the object “create” flag
		/// is set to True. Call the Select method afterwards to actually display the new view in the Model Window.
		/// </summary>
		/// <returns></returns>
		public override bool Insert()
		{
			return ((View)obj).Insert();
		}

		/// <summary>
		/// This method determines, whether the view projection type is perspective type or not.
		/// </summary>
		/// <returns></returns>
		public override bool IsPerspectiveViewProjection()
		{
			return ((View)obj).IsPerspectiveViewProjection();
		}

		/// <summary>
		/// The IsVisible method determines, whether the view is visible currently in the 3D model window.
		/// </summary>
		/// <returns></returns>
		public override bool IsVisible()
		{
			return ((View)obj).IsVisible();
		}

		/// <summary>
		/// The Modify method updates the object based on its current properties. Depending on the current definition, it
		/// will overwrite the object members with the member values or issue a warning message, if the object is 'out of
		/// date'. While doing so the objects “modified” flag is set to zero. Similar to the 'Apply' button in each object
		/// property dialog.
		/// </summary>
		/// <returns></returns>
		public override bool Modify()
		{
			return ((View)obj).Modify();
		}

		/// <summary>
		/// The Select method updates the object and tells the graphics viewer to highlight the object. Used in
		/// conjunction with the Get Object method to select objects on screen.
		/// </summary>
		/// <returns></returns>
		public override bool Select()
		{
			return ((View)obj).Select();
		}
		#endregion
	}
}
