using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model.UI
{
	/// <summary>
	/// Defines a base class for 2D or 3D views.
	/// One view of the model.
	/// pakkaa Tekla.Structures.Model.UI.View
	/// </summary>
	[Serializable]
	public partial class TView : IView
	{
		/// <summary>
		/// Declared values are 0 and 1, so a new TView has DISPLAY_VIEW_PLANE as its default
		/// DisplayType.
		/// </summary>
		public enum DisplayOrientationType
		{
			/// <summary>
			/// View plane is perpendicular to view coordinate system z-axis
			/// </summary>
			DISPLAY_VIEW_PLANE = 0,
			/// <summary>
			/// 3D display where all three directions of view coordinate system can be seen.
			/// </summary>
			DISPLAY_3D = 1
		}

		/// <summary>
		/// Projection if view is a 3D display
		/// </summary>
		public enum ViewProjectionType
		{
			/// <summary>
			/// Orthogonal projection
			/// </summary>
			ORTHOGONAL_PROJECTION = 0,

			/// <summary>
			/// Perspective projection
			/// </summary>
			PERSPECTIVE_PROJECTION = 1
		}

		/// <summary>
		/// Rendering method if view is a 3D display
		/// </summary>
		public enum ViewRenderingType
		{
			/// <summary>
			/// Metallized wireframe rendering without any faces visualized.
			/// </summary>
			WIREFRAME_VIEW = 0,

			/// <summary>
			/// Not all 3D views can be visualized with VBO.
			/// </summary>
			RENDERED_VIEW = 1
		}

		/// <summary>
		/// Obj and the property fields are separate. Setting a property never writes through to the
		/// wrapped view.
		/// </summary>
		protected object obj;
		private ICoordinateSystem m_DisplayCoordinateSystem;
		private DisplayOrientationType m_DisplayType;
		private IIdentifier m_Identifier;
		private string m_Name;
		private ICoordinateSystem m_ViewCoordinateSystem;
		/// <summary>
		/// Depths are stored unsigned as given. The visible band runs from -ViewDepthUp to
		/// ViewDepthDown, so for example Up 500 and Down 200 gives -500 to 200 along view Z.
		/// </summary>
		private double m_ViewDepthDown;
		private double m_ViewDepthUp;
		private string m_ViewFilter;

		public TView()
		{
			this.obj = null;
		}

		/// <summary>
		/// Only Obj is set. Name, Identifier, the coordinate systems, the depths and ViewFilter are
		/// not read from the wrapped view and keep their defaults: null or 0.
		/// </summary>
		public TView(object obj)
		{
			this.obj = obj;
		}

		/// <summary>
		/// Gets the wrapped object
		/// </summary>
		public object Obj
		{
			get { return this.obj; }
		}

		/// <summary>
		/// Gets and sets the display coordinate system of view in Global coordinates.
		///
		/// This is meaningful only when DisplayType is DISPLAY_VIEW_PLANE. In this case the Z axis gives the viewing directioninto the screen.
		/// </summary>
		public virtual ICoordinateSystem DisplayCoordinateSystem
		{
			get { return this.m_DisplayCoordinateSystem; }
			// The reference is kept, not copied, so changing the system afterwards changes what
			// this view reports.
			set { this.m_DisplayCoordinateSystem = value; }
		}

		/// <summary>
		/// Gets and sets the display type of view. Defines if view is a plane view or 3D view.
		///
		/// </summary>
		public virtual DisplayOrientationType DisplayType
		{
			get { return this.m_DisplayType; }
			set { this.m_DisplayType = value; }
		}

		/// <summary>
		/// Gets and sets the identifier of view.
		/// </summary>
		public virtual IIdentifier Identifier
		{
			get { return this.m_Identifier; }
			set { this.m_Identifier = value; }
		}

		/// <summary>
		/// Gets and sets the the name of view.
		/// </summary>
		public virtual string Name
		{
			get { return this.m_Name; }
			set { this.m_Name = value; }
		}

		/// <summary>
		/// Gets and sets the view coordinate system in Global coordinates.
		///
		/// This contains the parameters used for viewing, e.g. zoom, rotation and translation.
		/// </summary>
		public virtual ICoordinateSystem ViewCoordinateSystem
		{
			get { return this.m_ViewCoordinateSystem; }
			set { this.m_ViewCoordinateSystem = value; }
		}

		/// <summary>
		/// Gets and sets the depth in view coordinate Z direction in which elements are   visible. All elements from -ViewDepthUp to ViewDepthDown in the Z direction are visible.
		///
		/// This is meaningful only when DisplayType is DISPLAY_VIEW_PLANE.
		/// </summary>
		public virtual double ViewDepthDown
		{
			get { return this.m_ViewDepthDown; }
			set { this.m_ViewDepthDown = value; }
		}

		/// <summary>
		/// Gets and sets the depth in view coordinate Z direction in which elements are   visible. All elements from -ViewDepthUp to ViewDepthDown in the Z direction are visible.
		///
		/// This is meaningful only when DisplayType is DISPLAY_VIEW_PLANE.
		/// </summary>
		public virtual double ViewDepthUp
		{
			get { return this.m_ViewDepthUp; }
			set { this.m_ViewDepthUp = value; }
		}

		/// <summary>
		/// Gets and sets the filter for objects visisbility in this view.
		///
		/// Filter can be the name of a representation filter or an inline filter expression containing ApplyTo attributes.
		/// </summary>
		public virtual string ViewFilter
		{
			get { return this.m_ViewFilter; }
			// The text is not parsed or checked here. A representation filter name and an inline
			// expression are stored the same way.
			set { this.m_ViewFilter = value; }
		}
	}
}
