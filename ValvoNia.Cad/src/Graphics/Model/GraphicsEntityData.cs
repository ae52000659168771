/*
 * Holds six enum values that classify a graphics entity, exposed as plain get/set properties.
 * Equality compares all six values through the == operator, which Equals(GraphicsEntityData) and
 * Equals(object) both delegate to. Clone builds an independent copy through the copy constructor.
 */
using System;

namespace ValvoNia.Cad.Graphics.Model
{
	[System.Diagnostics.DebuggerDisplay("Type={this.Type}, ObjectType={this.ObjectType}, Modelling={this.Modelling}, Level={this.Level}, Deformation={this.Deformation}, DisplayType={this.DisplayType}")]
	public class GraphicsEntityData : ICloneable, IEquatable<GraphicsEntityData>
	{
		public EntityType Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		public ObjectType ObjectType
		{
			get
			{
				return this.objectType;
			}
			set
			{
				this.objectType = value;
			}
		}

		public ModellingType Modelling
		{
			get
			{
				return this.modelling;
			}
			set
			{
				this.modelling = value;
			}
		}

		public RepresentationLevel Level
		{
			get
			{
				return this.level;
			}
			set
			{
				this.level = value;
			}
		}

		public DeformationState Deformation
		{
			get
			{
				return this.deformation;
			}
			set
			{
				this.deformation = value;
			}
		}

		public EntityDisplayType DisplayType
		{
			get
			{
				return this.displayType;
			}
			set
			{
				this.displayType = value;
			}
		}

		public GraphicsEntityData()
		{
			this.type = EntityType.Unknown;
			this.objectType = ValvoNia.Cad.Graphics.ObjectType.Unknown;
			this.modelling = ModellingType.Unknown;
			this.level = RepresentationLevel.Unknown;
			this.deformation = DeformationState.Unknown;
			this.displayType = EntityDisplayType.Default;
		}

		/// <summary>
		/// Calls this() first, then overwrites every field. A call that omits deformation gets
		/// Undeformed here, whereas new GraphicsEntityData() with no arguments binds to the
		/// parameterless constructor and gets Unknown.
		/// </summary>
		public GraphicsEntityData(EntityType type = EntityType.Unknown, ObjectType objectType = ValvoNia.Cad.Graphics.ObjectType.Unknown, ModellingType modelling = ModellingType.Unknown, RepresentationLevel level = RepresentationLevel.Unknown, DeformationState deformation = DeformationState.Undeformed, EntityDisplayType displayType = EntityDisplayType.Default) : this()
		{
			this.type = type;
			this.objectType = objectType;
			this.modelling = modelling;
			this.level = level;
			this.deformation = deformation;
			this.displayType = displayType;
		}

		/// <summary>
		/// Does not chain to this(), so a null argument leaves every field at its enum's zero value
		/// rather than the Unknown or Default values set by the parameterless constructor.
		/// </summary>
		public GraphicsEntityData(GraphicsEntityData data)
		{
			if (data != null)
			{
				this.type = data.Type;
				this.objectType = data.ObjectType;
				this.modelling = data.Modelling;
				this.level = data.Level;
				this.deformation = data.Deformation;
				this.displayType = data.DisplayType;
			}
		}

		public bool Equals(GraphicsEntityData other)
		{
			// A null other goes through the null checks in == and returns false.
			return this == other;
		}

		public override bool Equals(object other)
		{
			return other is GraphicsEntityData && this == (GraphicsEntityData)other;
		}

		public override int GetHashCode()
		{
			// A constant hash stays consistent with Equals even after the setters change fields on
			// an instance already placed in a hash collection.
			return 0;
		}

		public static bool operator ==(GraphicsEntityData left, GraphicsEntityData right)
		{
			// The casts to object force reference comparison, so these null checks do not call
			// this operator again and recurse.
			if ((object)left == null && (object)right == null)
			{
				return true;
			}
			if ((object)left == null)
			{
				return false;
			}
			if ((object)right == null)
			{
				return false;
			}
			// All six fields must match, so two instances differing only in DisplayType are
			// unequal.
			return left.Type == right.Type
				&& left.ObjectType == right.ObjectType
				&& left.Modelling == right.Modelling
				&& left.Deformation == right.Deformation
				&& left.Level == right.Level
				&& left.DisplayType == right.DisplayType;
		}

		public static bool operator !=(GraphicsEntityData left, GraphicsEntityData right)
		{
			return !(left == right);
		}

		public object Clone()
		{
			// Every field is an enum value, so the copy shares no state with this instance.
			return new GraphicsEntityData(this);
		}

		private EntityType type;

		private ObjectType objectType;

		private ModellingType modelling;

		private RepresentationLevel level;

		private DeformationState deformation;

		private EntityDisplayType displayType;
	}
}
