namespace Jalvavel.Graphics.Metadata
{
	using System.Diagnostics;
	using ValvoNia.Cad.Cam3D;

	/// <summary>
	/// PartPreviewEntityData defines entities created on the fly.
	/// </summary>
	[DebuggerDisplay("Tooling={this.tooling}, Plane={this.partPlane}, Id={this.id}")]
	public class PartPreviewEntityData
	{
		#region Private variables
		private int id;
		private ToolingType tooling;
		private PartPlane partPlane;
		private string layerName;
		#endregion

		#region Public properties
		/// <summary>
		/// Idetifies the selected object within the scene.
		/// </summary>
		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// Defines the tooling type of the entity.
		/// </summary>
		public ToolingType Tooling
		{
			get { return tooling; }
			set { tooling = value; }
		}

		/// <summary>
		/// Defines the part plane of the entity.
		/// </summary>
		public PartPlane PartPlane
		{
			get { return partPlane; }
			set { partPlane = value; }
		}

		/// <summary>
		/// Defines the layer name of the entity.
		/// </summary>
		public string LayerName
		{
			get { return layerName; }
			set { layerName = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="PartPreviewEntityData"/> class.
		/// </summary>
		internal PartPreviewEntityData()
		{
			// -1 and the Unknown values mark an entity that has not been set up yet.
			this.id = -1;
			this.tooling = ToolingType.Unknown;
			this.partPlane = PartPlane.Unknown;
			// The layer name starts as an empty string rather than null, but the public
			// constructor and setter can still store null.
			this.layerName = string.Empty;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PartPreviewEntityData"/> class.
		/// </summary>
		/// <param name="id">The entity id.</param>
		/// <param name="type">The tooling type.</param>
		/// <param name="plane">The part plane.</param>
		/// <param name="layer">The layer name.</param>
		public PartPreviewEntityData(int id, ToolingType type, PartPlane plane, string layer)
			: this()
		{
			// Goes through the Id property, while the other fields are set directly; both routes
			// store the same value.
			this.Id = id;
			this.tooling = type;
			this.partPlane = plane;
			this.layerName = layer;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PartPreviewEntityData"/> class.
		/// </summary>
		/// <param name="clone">The object to be cloned.</param>
		public PartPreviewEntityData(PartPreviewEntityData clone)
		{
			// Does not chain to the defaults, so every field must be copied here. Strings are
			// immutable, so sharing the layer name reference is harmless.
			this.id = clone.Id;
			this.tooling = clone.Tooling;
			this.partPlane = clone.PartPlane;
			this.layerName = clone.LayerName;
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public object Clone()
		{
			// This class does not implement ICloneable, so Clone is only reachable through the
			// class type itself.
			return new PartPreviewEntityData(this);
		}
		#endregion
	}
}
