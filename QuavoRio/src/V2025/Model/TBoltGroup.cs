/*
 * Wraps a Tekla Structures bolt group, held in the inherited obj field, behind the IBoltGroup
 * interface for the bolt array and bolt circle wrappers to build on. Each property casts obj to
 * TS.Model.BoltGroup and passes the read or write through; when obj is null, getters return a
 * fixed default and setters do nothing. Wrapper values such as points, offsets, positions and
 * parts are unwrapped through their Obj property on write and wrapped anew on every read. Enums
 * are translated between the API and Tekla enum types. The three methods at the end need obj set
 * before they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;

using TS = Tekla.Structures;

namespace QuavoRio.V2025.Model
{
	/// <summary>
	/// The parameterless constructor leaves obj as the base class sets it, so subclasses such as
	/// TBoltArray and TBoltCircle assign their own Tekla object.
	/// </summary>
	[Serializable]
	public abstract class TBoltGroup : TModelObject, IBoltGroup
	{

		public TBoltGroup()
		{}
		public TBoltGroup(object obj)
		:base(obj)
		{}

		/// <summary>
		/// Items are TBoltHoleAttributes wrappers around the Tekla hole attributes.
		/// </summary>
		public virtual IList<IBoltHoleAttributes> BoltHolesAttributes
		{
			get
			{
				if (obj != null)
				{
					// ToList builds a new list on every read, so adding or removing items in the
					// returned list does not change the group; assign the property to change it.
					return ((TS.Model.BoltGroup)this.obj).BoltHolesAttributes.Select<TS.Model.BoltHoleAttributes, TBoltHoleAttributes>((TS.Model.BoltHoleAttributes attr) => new TBoltHoleAttributes(attr)).Cast<IBoltHoleAttributes>().ToList<IBoltHoleAttributes>();
				}
				return null;
			}
			// A null value is passed on as null; otherwise each item's Obj is cast, so every item
			// must wrap a TS.Model.BoltHoleAttributes.
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).BoltHolesAttributes = value == null ? null : value.Select((IBoltHoleAttributes attr) => (TS.Model.BoltHoleAttributes)attr.Obj).ToList();
				}
			}
		}

		public virtual bool Bolt
		{
			get
			{
				if (obj == null)
				{
					return false;
				}
				return ((TS.Model.BoltGroup)this.obj).Bolt;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Bolt = value;
				}
			}
		}

		/// <summary>
		/// Read-only; the Tekla ArrayList is returned as is, without wrapping its items.
		/// </summary>
		public virtual ArrayList BoltPositions
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				return ((TS.Model.BoltGroup)this.obj).BoltPositions;
			}
		}

		public virtual double BlindHoleDepth
		{
			get
			{
				if (obj == null)
				{
					return 0;
				}
				return ((TS.Model.BoltGroup)this.obj).BlindHoleDepth;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).BlindHoleDepth = value;
				}
			}
		}

		public virtual double BoltSize
		{
			get
			{
				if (obj == null)
				{
					return 0;
				}
				return ((TS.Model.BoltGroup)this.obj).BoltSize;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).BoltSize = value;
				}
			}
		}

		/// <summary>
		/// A null obj reads as an empty string rather than null.
		/// </summary>
		public virtual string BoltStandard
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				return ((TS.Model.BoltGroup)this.obj).BoltStandard;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).BoltStandard = value;
				}
			}
		}

		/// <summary>
		/// With a null obj the getter falls back to BOLT_TYPE_SITE.
		/// </summary>
		public virtual QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum BoltType
		{
			get
			{
				if (obj == null)
				{
					return QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum.BOLT_TYPE_SITE;
				}
				// Enum.GetName looks up the API enum member whose numeric value equals the Tekla
				// value, and Enum.Parse turns that name back into the API enum, so the two enums
				// are matched by number; for example, a Tekla value of 1 maps to whichever API
				// member is 1. A number with no API member gives a null name, which Enum.Parse
				// rejects with an exception.
				return (QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum), ((TS.Model.BoltGroup)this.obj).BoltType));
			}
			// The same conversion runs in reverse: the API value's number picks the Tekla member
			// by name.
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).BoltType = (TS.Model.BoltGroup.BoltTypeEnum)Enum.Parse(typeof(TS.Model.BoltGroup.BoltTypeEnum), Enum.GetName(typeof(TS.Model.BoltGroup.BoltTypeEnum), value));
				}
			}
		}

		public virtual double CutLength
		{
			get
			{
				if (obj == null)
				{
					return 0;
				}
				return ((TS.Model.BoltGroup)this.obj).CutLength;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).CutLength = value;
				}
			}
		}

		/// <summary>
		/// Each read builds a new TOffset around the Tekla offset, so two reads do not return the
		/// same wrapper object.
		/// </summary>
		public virtual IOffset EndPointOffset
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				return new TOffset(((TS.Model.BoltGroup)this.obj).EndPointOffset);
			}
			set
			{
				// The value is dereferenced without a check, so it must be non-null and its Obj
				// must be a TS.Model.Offset.
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).EndPointOffset = (TS.Model.Offset)value.Obj;
				}
			}
		}

		public virtual double ExtraLength
		{
			get
			{
				if (obj == null)
				{
					return 0;
				}
				return ((TS.Model.BoltGroup)this.obj).ExtraLength;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).ExtraLength = value;
				}
			}
		}

		/// <summary>
		/// Read as a new V2025 TPoint around the Tekla point.
		/// </summary>
		public virtual IPoint FirstPosition
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				return new V2025.Geometry3d.TPoint(((TS.Model.BoltGroup)this.obj).FirstPosition);
			}
			set
			{
				// The value must be non-null and wrap a TS.Geometry3d.Point.
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).FirstPosition = (TS.Geometry3d.Point)value.Obj;
				}
			}
		}

		public virtual bool Hole1
		{
			get
			{
				if (obj == null)
				{
					return false;
				}
				return ((TS.Model.BoltGroup)this.obj).Hole1;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Hole1 = value;
				}
			}
		}

		public virtual bool Hole2
		{
			get
			{
				if (obj == null)
				{
					return false;
				}
				return ((TS.Model.BoltGroup)this.obj).Hole2;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Hole2 = value;
				}
			}
		}

		public virtual bool Hole3
		{
			get
			{
				if (obj == null)
				{
					return false;
				}
				return ((TS.Model.BoltGroup)this.obj).Hole3;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Hole3 = value;
				}
			}
		}

		public virtual bool Hole4
		{
			get
			{
				if (obj == null)
				{
					return false;
				}
				return ((TS.Model.BoltGroup)this.obj).Hole4;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Hole4 = value;
				}
			}
		}

		public virtual bool Hole5
		{
			get
			{
				if (obj == null)
				{
					return false;
				}
				return ((TS.Model.BoltGroup)this.obj).Hole5;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Hole5 = value;
				}
			}
		}

		/// <summary>
		/// With a null obj the getter falls back to HOLE_TYPE_OVERSIZED.
		/// </summary>
		public virtual QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum HoleType
		{
			get
			{
				if (obj == null)
				{
					return QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED;
				}
				// Converted by numeric value through Enum.GetName and Enum.Parse, as in BoltType.
				return (QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum), ((TS.Model.BoltGroup)this.obj).HoleType));
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).HoleType = (TS.Model.BoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(TS.Model.BoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(TS.Model.BoltGroup.BoltHoleTypeEnum), value));
				}
			}
		}

		public virtual double Length
		{
			get
			{
				if (obj == null)
				{
					return 0;
				}
				return ((TS.Model.BoltGroup)this.obj).Length;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Length = value;
				}
			}
		}

		public virtual bool Nut1
		{
			get
			{
				if (obj == null)
				{
					return false;
				}
				return ((TS.Model.BoltGroup)this.obj).Nut1;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Nut1 = value;
				}
			}
		}

		public virtual bool Nut2
		{
			get
			{
				if (obj == null)
				{
					return false;
				}
				return ((TS.Model.BoltGroup)this.obj).Nut2;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Nut2 = value;
				}
			}
		}

		/// <summary>
		/// Read-only and returned as the Tekla ArrayList, so its items are Tekla parts, not TPart
		/// wrappers.
		/// </summary>
		public virtual ArrayList OtherPartsToBolt
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				return ((TS.Model.BoltGroup)this.obj).OtherPartsToBolt;
			}
		}
		
		/// <summary>
		/// The part is always wrapped as a plain TPart, whatever its Tekla subtype, and a new
		/// wrapper is made on every read.
		/// </summary>
		public virtual IPart PartToBeBolted
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				return new TPart(((TS.Model.BoltGroup)this.obj).PartToBeBolted);
			}
			set
			{
				// The value must be non-null and its Obj must be a TS.Model.Part.
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).PartToBeBolted = (TS.Model.Part)value.Obj;
				}
			}
		}

		/// <summary>
		/// Follows the same rules as PartToBeBolted: a new plain TPart per read, and a non-null
		/// value wrapping a TS.Model.Part on write.
		/// </summary>
		public virtual IPart PartToBoltTo
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				return new TPart(((TS.Model.BoltGroup)this.obj).PartToBoltTo);
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).PartToBoltTo = (TS.Model.Part)value.Obj;
				}
			}
		}

		/// <summary>
		/// With a null obj the getter falls back to HOLE_TYPE_THROUGH.
		/// </summary>
		public virtual QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum PlainHoleType
		{
			get
			{
				if (obj == null)
				{
					return QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum.HOLE_TYPE_THROUGH;
				}
				return (QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum), ((TS.Model.BoltGroup)this.obj).PlainHoleType));
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).PlainHoleType = (TS.Model.BoltGroup.BoltPlainHoleTypeEnum)Enum.Parse(typeof(TS.Model.BoltGroup.BoltPlainHoleTypeEnum), Enum.GetName(typeof(TS.Model.BoltGroup.BoltPlainHoleTypeEnum), value));
				}
			}
		}

		/// <summary>
		/// Each read wraps the Tekla position in a new TPosition; a write needs a non-null value
		/// whose Obj is a TS.Model.Position.
		/// </summary>
		public virtual IPosition Position
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				return new TPosition(((TS.Model.BoltGroup)this.obj).Position);
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Position = (TS.Model.Position)value.Obj;
				}
			}
		}

		/// <summary>
		/// With a null obj the getter falls back to ROTATE_SLOTS_EVEN.
		/// </summary>
		public virtual QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum RotateSlots
		{
			get
			{
				if (obj == null)
				{
					return QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_EVEN;
				}
				return (QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum), ((TS.Model.BoltGroup)this.obj).RotateSlots));
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).RotateSlots = (TS.Model.BoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(TS.Model.BoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(TS.Model.BoltGroup.BoltRotateSlotsEnum), value));
				}
			}
		}

		/// <summary>
		/// Read and written the same way as FirstPosition.
		/// </summary>
		public virtual IPoint SecondPosition
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				return new V2025.Geometry3d.TPoint(((TS.Model.BoltGroup)this.obj).SecondPosition);
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).SecondPosition = (TS.Geometry3d.Point)value.Obj;
				}
			}
		}

		public virtual double SlottedHoleX
		{
			get
			{
				if (obj == null)
				{
					return 0;
				}
				return ((TS.Model.BoltGroup)this.obj).SlottedHoleX;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).SlottedHoleX = value;
				}
			}
		}

		public virtual double SlottedHoleY
		{
			get
			{
				if (obj == null)
				{
					return 0;
				}
				return ((TS.Model.BoltGroup)this.obj).SlottedHoleY;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).SlottedHoleY = value;
				}
			}
		}

		/// <summary>
		/// Read and written the same way as EndPointOffset.
		/// </summary>
		public virtual IOffset StartPointOffset
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				return new TOffset(((TS.Model.BoltGroup)this.obj).StartPointOffset);
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).StartPointOffset = (TS.Model.Offset)value.Obj;
				}
			}
		}

		/// <summary>
		/// With a null obj the getter falls back to THREAD_IN_MATERIAL_NO.
		/// </summary>
		public virtual QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum ThreadInMaterial
		{
			get
			{
				if (obj == null)
				{
					return QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum.THREAD_IN_MATERIAL_NO;
				}
				return (QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum), ((TS.Model.BoltGroup)this.obj).ThreadInMaterial));
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).ThreadInMaterial = (TS.Model.BoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(TS.Model.BoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(TS.Model.BoltGroup.BoltThreadInMaterialEnum), value));
				}
			}
		}

		public virtual double Tolerance
		{
			get
			{
				if (obj == null)
				{
					return 0;
				}
				return ((TS.Model.BoltGroup)this.obj).Tolerance;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Tolerance = value;
				}
			}
		}

		public virtual bool Washer1
		{
			get
			{
				if (obj == null)
				{
					return false;
				}
				return ((TS.Model.BoltGroup)this.obj).Washer1;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Washer1 = value;
				}
			}
		}

		public virtual bool Washer2
		{
			get
			{
				if (obj == null)
				{
					return false;
				}
				return ((TS.Model.BoltGroup)this.obj).Washer2;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Washer2 = value;
				}
			}
		}

		public virtual bool Washer3
		{
			get
			{
				if (obj == null)
				{
					return false;
				}
				return ((TS.Model.BoltGroup)this.obj).Washer3;
			}
			set
			{
				if (obj != null)
				{
					((TS.Model.BoltGroup)this.obj).Washer3 = value;
				}
			}
		}


		/// <summary>
		/// There is no null guard on obj or M, so both must be set, and M.Obj must be a
		/// TS.Model.Part.
		/// </summary>
		public virtual bool AddOtherPartToBolt(IPart M)
		{
			return ((TS.Model.BoltGroup)this.obj).AddOtherPartToBolt((TS.Model.Part)M.Obj);
		}

		/// <summary>
		/// Gives the same Tekla ArrayList type as the OtherPartsToBolt property but, unlike it,
		/// does not return null for a null obj.
		/// </summary>
		public virtual ArrayList GetOtherPartsToBolt()
		{
			return ((TS.Model.BoltGroup)this.obj).GetOtherPartsToBolt();
		}

		/// <summary>
		/// Follows the same preconditions as AddOtherPartToBolt.
		/// </summary>
		public virtual bool RemoveOtherPartToBolt(IPart M)
		{
			return ((TS.Model.BoltGroup)this.obj).RemoveOtherPartToBolt((TS.Model.Part)M.Obj);
		}
	}
}
