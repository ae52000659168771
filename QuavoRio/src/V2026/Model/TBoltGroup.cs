/*
 * Base wrapper for Tekla bolt groups: each property reads or writes the matching member of the
 * Tekla BoltGroup held in obj, converting between QuavoRio API types and Tekla types on the way.
 * Points, offsets, positions, parts and hole attributes are wrapped in new QuavoRio objects on
 * each read and unwrapped through their Obj on each write, while enums pass through member names.
 * While obj is null, every getter returns a fixed default and every setter does nothing; the three
 * other-part methods have no such guard. Subclasses supply the concrete Tekla object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.V2026.Geometry3d;
using Position = Tekla.Structures.Model.Position;
using BoltTypeEnum = QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum;
using BoltHoleTypeEnum = QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum;
using BoltPlainHoleTypeEnum = QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum;
using BoltRotateSlotsEnum = QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum;
using BoltThreadInMaterialEnum = QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum;
using TPoint = QuavoRio.V2026.Geometry3d.TPoint;

namespace QuavoRio.V2026.Model
{
	[Serializable]
	public abstract class TBoltGroup : TModelObject, QuavoRio.Api.Model.IBoltGroup, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla
	{
		/// <summary>
		/// Each read builds a new List of TBoltHoleAttributes wrappers, one per Tekla attribute, so
		/// adding or removing entries in the returned list does not change the group until the list
		/// is assigned back.
		/// </summary>
		public virtual IList<IBoltHoleAttributes> BoltHolesAttributes
		{
			get
			{
				if (obj != null)
				{
					return ((IList<global::Tekla.Structures.Model.BoltHoleAttributes>)((global::Tekla.Structures.Model.BoltGroup)obj).BoltHolesAttributes).Select((global::Tekla.Structures.Model.BoltHoleAttributes attr) => new TBoltHoleAttributes(attr)).Cast<IBoltHoleAttributes>().ToList();
				}
				return null;
			}
			set
			{
				// Assigning null passes null through the ?. operator; otherwise each element's Obj
				// must be a Tekla BoltHoleAttributes or the cast throws.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).BoltHolesAttributes = value?.Select((IBoltHoleAttributes attr) => (global::Tekla.Structures.Model.BoltHoleAttributes)attr.Obj).ToList();
				}
			}
		}

		/// <summary>
		/// Bolt and the other bool flags in this class read false on an empty wrapper.
		/// </summary>
		public virtual bool Bolt
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).Bolt;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Bolt = value;
				}
			}
		}

		/// <summary>
		/// Returned as the Tekla ArrayList itself, without wrapping its elements, and there is no
		/// setter.
		/// </summary>
		public virtual ArrayList BoltPositions
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).BoltPositions;
				}
				return null;
			}
		}

		/// <summary>
		/// BlindHoleDepth and the other double properties below read 0.0 on an empty wrapper, a
		/// value that can't be told apart from a stored zero.
		/// </summary>
		public virtual double BlindHoleDepth
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).BlindHoleDepth;
				}
				return 0.0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).BlindHoleDepth = value;
				}
			}
		}

		public virtual double BoltSize
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).BoltSize;
				}
				return 0.0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).BoltSize = value;
				}
			}
		}

		public virtual string BoltStandard
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).BoltStandard;
				}
				// An empty wrapper reads string.Empty rather than null.
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).BoltStandard = value;
				}
			}
		}

		/// <summary>
		/// The value is passed through Enum.GetName and Enum.Parse rather than cast, so the link
		/// between the two enums goes by member name; Enum.Parse throws ArgumentNullException for a
		/// null name and ArgumentException for a name the target enum lacks.
		/// </summary>
		public virtual BoltTypeEnum BoltType
		{
			get
			{
				if (obj != null)
				{
					return (BoltTypeEnum)Enum.Parse(typeof(BoltTypeEnum), Enum.GetName(typeof(BoltTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).BoltType));
				}
				// BOLT_TYPE_SITE is only a fallback for an empty wrapper, not a value read from
				// the model.
				return BoltTypeEnum.BOLT_TYPE_SITE;
			}
			set
			{
				// The setter maps the other way, into the Tekla BoltGroup.BoltTypeEnum; HoleType,
				// PlainHoleType, RotateSlots and ThreadInMaterial repeat both directions of this
				// pattern.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).BoltType = (global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum), value));
				}
			}
		}

		public virtual double CutLength
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).CutLength;
				}
				return 0.0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).CutLength = value;
				}
			}
		}

		/// <summary>
		/// A new TOffset is made on every read, so two reads give different wrapper instances;
		/// compare their contents, not references.
		/// </summary>
		public virtual IOffset EndPointOffset
		{
			get
			{
				if (obj != null)
				{
					return new TOffset(((global::Tekla.Structures.Model.BoltGroup)obj).EndPointOffset);
				}
				return null;
			}
			set
			{
				// The setter dereferences value without a check, so assigning null throws
				// NullReferenceException once a group is wrapped; the point, position and part
				// setters do the same.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;
				}
			}
		}

		public virtual double ExtraLength
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).ExtraLength;
				}
				return 0.0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).ExtraLength = value;
				}
			}
		}

		/// <summary>
		/// FirstPosition and SecondPosition come back as new TPoint wrappers of the Tekla Point and
		/// are written back by casting value.Obj to Point.
		/// </summary>
		public virtual IPoint FirstPosition
		{
			get
			{
				if (obj != null)
				{
					return new TPoint(((global::Tekla.Structures.Model.BoltGroup)obj).FirstPosition);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).FirstPosition = (Point)value.Obj;
				}
			}
		}

		/// <summary>
		/// Hole1 to Hole5 are independent flags passed straight to and from the Tekla group.
		/// </summary>
		public virtual bool Hole1
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).Hole1;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Hole1 = value;
				}
			}
		}

		public virtual bool Hole2
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).Hole2;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Hole2 = value;
				}
			}
		}

		public virtual bool Hole3
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).Hole3;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Hole3 = value;
				}
			}
		}

		public virtual bool Hole4
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).Hole4;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Hole4 = value;
				}
			}
		}

		public virtual bool Hole5
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).Hole5;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Hole5 = value;
				}
			}
		}

		public virtual BoltHoleTypeEnum HoleType
		{
			get
			{
				if (obj != null)
				{
					return (BoltHoleTypeEnum)Enum.Parse(typeof(BoltHoleTypeEnum), Enum.GetName(typeof(BoltHoleTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).HoleType));
				}
				// HOLE_TYPE_OVERSIZED is only the empty-wrapper fallback.
				return BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).HoleType = (global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), value));
				}
			}
		}

		public virtual double Length
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).Length;
				}
				return 0.0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Length = value;
				}
			}
		}

		/// <summary>
		/// Nut1, Nut2 and Washer1 to Washer3 follow the same pass-through flag pattern as the hole
		/// flags.
		/// </summary>
		public virtual bool Nut1
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).Nut1;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Nut1 = value;
				}
			}
		}

		public virtual bool Nut2
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).Nut2;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Nut2 = value;
				}
			}
		}

		/// <summary>
		/// Read-only and unwrapped like BoltPositions; parts are added and removed through
		/// AddOtherPartToBolt and RemoveOtherPartToBolt below.
		/// </summary>
		public virtual ArrayList OtherPartsToBolt
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).OtherPartsToBolt;
				}
				return null;
			}
		}

		/// <summary>
		/// Every read wraps the Tekla part in a new TPart, so even a bent plate comes back typed as
		/// the base part wrapper and not as TBentPlate.
		/// </summary>
		public virtual IPart PartToBeBolted
		{
			get
			{
				if (obj != null)
				{
					return new TPart(((global::Tekla.Structures.Model.BoltGroup)obj).PartToBeBolted);
				}
				return null;
			}
			set
			{
				// The setter requires value.Obj to be a Tekla Part; a wrapper around any other
				// object throws InvalidCastException.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).PartToBeBolted = (global::Tekla.Structures.Model.Part)value.Obj;
				}
			}
		}

		public virtual IPart PartToBoltTo
		{
			get
			{
				if (obj != null)
				{
					return new TPart(((global::Tekla.Structures.Model.BoltGroup)obj).PartToBoltTo);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).PartToBoltTo = (global::Tekla.Structures.Model.Part)value.Obj;
				}
			}
		}

		public virtual BoltPlainHoleTypeEnum PlainHoleType
		{
			get
			{
				if (obj != null)
				{
					return (BoltPlainHoleTypeEnum)Enum.Parse(typeof(BoltPlainHoleTypeEnum), Enum.GetName(typeof(BoltPlainHoleTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).PlainHoleType));
				}
				// HOLE_TYPE_THROUGH is only the empty-wrapper fallback.
				return BoltPlainHoleTypeEnum.HOLE_TYPE_THROUGH;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).PlainHoleType = (global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum), value));
				}
			}
		}

		/// <summary>
		/// Wrapped in a new TPosition per read; the setter casts value.Obj to the Tekla Position
		/// named by the alias at the top of the file.
		/// </summary>
		public virtual IPosition Position
		{
			get
			{
				if (obj != null)
				{
					return new TPosition(((global::Tekla.Structures.Model.BoltGroup)obj).Position);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Position = (Position)value.Obj;
				}
			}
		}

		public virtual BoltRotateSlotsEnum RotateSlots
		{
			get
			{
				if (obj != null)
				{
					return (BoltRotateSlotsEnum)Enum.Parse(typeof(BoltRotateSlotsEnum), Enum.GetName(typeof(BoltRotateSlotsEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).RotateSlots));
				}
				// ROTATE_SLOTS_EVEN is only the empty-wrapper fallback.
				return BoltRotateSlotsEnum.ROTATE_SLOTS_EVEN;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).RotateSlots = (global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum), value));
				}
			}
		}

		public virtual IPoint SecondPosition
		{
			get
			{
				if (obj != null)
				{
					return new TPoint(((global::Tekla.Structures.Model.BoltGroup)obj).SecondPosition);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).SecondPosition = (Point)value.Obj;
				}
			}
		}

		/// <summary>
		/// SlottedHoleX and SlottedHoleY pass straight through; an empty wrapper reads 0.0 and
		/// ignores writes.
		/// </summary>
		public virtual double SlottedHoleX
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleX;
				}
				return 0.0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleX = value;
				}
			}
		}

		public virtual double SlottedHoleY
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleY;
				}
				return 0.0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleY = value;
				}
			}
		}

		public virtual IOffset StartPointOffset
		{
			get
			{
				if (obj != null)
				{
					return new TOffset(((global::Tekla.Structures.Model.BoltGroup)obj).StartPointOffset);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;
				}
			}
		}

		public virtual BoltThreadInMaterialEnum ThreadInMaterial
		{
			get
			{
				if (obj != null)
				{
					return (BoltThreadInMaterialEnum)Enum.Parse(typeof(BoltThreadInMaterialEnum), Enum.GetName(typeof(BoltThreadInMaterialEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).ThreadInMaterial));
				}
				// THREAD_IN_MATERIAL_NO is only the empty-wrapper fallback.
				return BoltThreadInMaterialEnum.THREAD_IN_MATERIAL_NO;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).ThreadInMaterial = (global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum), value));
				}
			}
		}

		public virtual double Tolerance
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).Tolerance;
				}
				return 0.0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Tolerance = value;
				}
			}
		}

		public virtual bool Washer1
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).Washer1;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Washer1 = value;
				}
			}
		}

		public virtual bool Washer2
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).Washer2;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Washer2 = value;
				}
			}
		}

		public virtual bool Washer3
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.BoltGroup)obj).Washer3;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.BoltGroup)obj).Washer3 = value;
				}
			}
		}

		/// <summary>
		/// Assigns nothing itself; TBoltArray and TBoltCircle create their Tekla object in their
		/// own parameterless constructors.
		/// </summary>
		public TBoltGroup()
		{
		}

		/// <summary>
		/// Passes the given object to the base wrapper; every property here casts it to Tekla
		/// BoltGroup, so it must be one.
		/// </summary>
		public TBoltGroup(object obj)
			: base(obj)
		{
		}

		/// <summary>
		/// Unlike the properties, these three methods check neither obj nor M, so an empty wrapper
		/// or a null part throws NullReferenceException, and M.Obj must be a Tekla Part.
		/// </summary>
		public virtual bool AddOtherPartToBolt(IPart M)
		{
			return ((global::Tekla.Structures.Model.BoltGroup)obj).AddOtherPartToBolt((global::Tekla.Structures.Model.Part)M.Obj);
		}

		/// <summary>
		/// Returns the Tekla ArrayList as is, like OtherPartsToBolt, without wrapping its elements.
		/// </summary>
		public virtual ArrayList GetOtherPartsToBolt()
		{
			return ((global::Tekla.Structures.Model.BoltGroup)obj).GetOtherPartsToBolt();
		}

		public virtual bool RemoveOtherPartToBolt(IPart M)
		{
			// Passes the unwrapped part to the Tekla group; the bool result comes straight from
			// it.
			return ((global::Tekla.Structures.Model.BoltGroup)obj).RemoveOtherPartToBolt((global::Tekla.Structures.Model.Part)M.Obj);
		}
	}
}
