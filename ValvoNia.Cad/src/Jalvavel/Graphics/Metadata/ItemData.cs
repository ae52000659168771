namespace Jalvavel.Graphics.Metadata
{
	using System;
	using System.Diagnostics;
	using ObjectType = Jalvavel.Graphics.ObjectType;
	using EntityType = Jalvavel.Graphics.EntityType;

	/// <summary>
	/// Cloneable description of a scene item.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("ObjectType={this.objectType}, EntityType={this.entityType}, Precision={this.precision}, Id={this.id}")]
	public class ItemData : System.ICloneable
	{
		#region Private variables
		private ObjectType objectType;
		private EntityType entityType;
		private PrecisionType precision;
		private DeformationState deformation;
		private int id;
		#endregion

		#region Public properties
		/// <summary>
		/// Identifier of the item.
		/// </summary>
		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// Type of the object.
		/// </summary>
		public ObjectType ObjectType
		{
			get { return objectType; }
			set { objectType = value; }
		}

		/// <summary>
		/// Type of the entity.
		/// </summary>
		public EntityType EntityType
		{
			get { return entityType; }
			set { entityType = value; }
		}

		/// <summary>
		/// Precision of the item.
		/// </summary>
		public PrecisionType Precision
		{
			get { return precision; }
			set { precision = value; }
		}

		/// <summary>
		/// Deformation state of the item.
		/// </summary>
		public DeformationState Deformation
		{
			get { return deformation; }
			set { deformation = value; }
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ItemData"/> class.
		/// </summary>
		internal ItemData()
		{
			// Default values
			this.objectType = ObjectType.Unknown;
			this.entityType = EntityType.Unknown;
			// -1 marks an item that has not been given an identifier yet; callers can test for it
			// before use.
			this.id = -1;
			this.precision = PrecisionType.None;
			this.deformation = DeformationState.Undeformed;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemData"/> class.
		/// </summary>
		/// <param name="objectType">Type of the object.</param>
		/// <param name="entityType">Type of the entity.</param>
		public ItemData(ObjectType objectType, EntityType entityType)
			: this()
		{
			// The parameterless constructor runs first, so id, precision and deformation keep
			// their defaults here and only the two types are overwritten.
			this.objectType = objectType;
			this.entityType = entityType;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemData"/> class.
		/// </summary>
		/// <param name="clone">The clone.</param>
		public ItemData(ItemData clone)
		{
			// This constructor does not chain to the defaults, so every field must be copied here;
			// a new field left out would stay at its CLR default in copies.
			this.objectType = clone.ObjectType;
			this.entityType = clone.EntityType;
			this.id = clone.Id;
			this.deformation = clone.Deformation;
			this.precision = clone.Precision;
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
			// All fields are value types, so this copy shares no state with the original.
			return new ItemData(this);
		}
		#endregion
	}
}
