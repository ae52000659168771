/*
 * Provides the bolt properties and part links shared by the bolt pattern wrappers, forwarding
 * members to a Tekla Structures BoltGroup held in the inherited obj field. The class is abstract
 * and its default constructor sets no object, so a subclass must assign obj before members are
 * used. Most properties test obj for null first, returning a fixed default and dropping writes
 * when it is missing; the three part-link methods have no such test. Enum properties convert
 * between API and platform enums on each read and write, and object-valued properties wrap or
 * unwrap through each wrapper's Obj.
 */
using System;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;
using System.Collections.Generic;
namespace QuavoRio.V2019i.Model
{
	[Serializable()]
    public abstract class TBoltGroup : TModelObject, IBoltGroup
	{
		#region Constructors/Destructor
		/// <summary>
		/// Leaves obj unset; TBoltArray, TBoltCircle and TBoltXYList each create their own platform
		/// object in their default constructors.
		/// </summary>
		public TBoltGroup()
		{
		}
		/// <summary>
		/// Adopts an existing platform object through TModelObject; it must be a BoltGroup or a
		/// subtype for the casts below to succeed.
		/// </summary>
		public TBoltGroup(object obj) : base(obj)
		{
		}
		#endregion
		#region Methods
	    
			#region IBoltGroup Members

			public virtual System.Collections.Generic.IList<IBoltHoleAttributes> BoltHolesAttributes
			{
				get
				{
					throw new NotImplementedException();
				}
				set
				{
					throw new NotImplementedException();
				}
			}

			#endregion
		/// <summary>
		/// M.Obj is cast to a platform Part, so M must wrap a Part; a null M throws
		/// NullReferenceException before the platform is reached, as does a null obj.
		/// </summary>
		public virtual bool AddOtherPartToBolt(IPart M) { return  ((global::Tekla.Structures.Model.BoltGroup)obj).AddOtherPartToBolt((global::Tekla.Structures.Model.Part)(M.Obj)); }
        /// <summary>
        /// The platform's ArrayList is returned as it is, with no element wrapped, so the items
        /// come back in the platform's own types.
        /// </summary>
        public virtual System.Collections.ArrayList GetOtherPartsToBolt() { return  ((global::Tekla.Structures.Model.BoltGroup)obj).GetOtherPartsToBolt(); }
        /// <summary>
        /// Takes the same kind of argument as AddOtherPartToBolt and follows the same cast and null
        /// rules.
        /// </summary>
        public virtual bool RemoveOtherPartToBolt(IPart M) { return  ((global::Tekla.Structures.Model.BoltGroup)obj).RemoveOtherPartToBolt((global::Tekla.Structures.Model.Part)(M.Obj)); }
		#endregion
		#region Properties
		/// <summary>
		/// While obj is null, reads give false and writes are discarded without error, so a value
		/// set before obj exists is lost.
		/// </summary>
		public virtual bool Bolt	{ get
			{	
				if (this.obj != null)
					return  ((global::Tekla.Structures.Model.BoltGroup)obj).Bolt;
				return false;
			}
			set
			{	
				if (this.obj != null)
                    ((global::Tekla.Structures.Model.BoltGroup)obj).Bolt = value;
				
			}
		}
        /// <summary>
        /// Get-only; gives null rather than an empty list when obj is null, so callers must check
        /// before iterating.
        /// </summary>
        public virtual System.Collections.ArrayList BoltPositions	{ get
			{	
				if (this.obj != null)
					return  ((global::Tekla.Structures.Model.BoltGroup)obj).BoltPositions;
				return null;
			}
		}

			#region IBoltGroup Members

			public virtual double BlindHoleDepth
			{
				get
				{
					throw new NotImplementedException();
				}
				set
				{
					throw new NotImplementedException();
				}
			}

			#endregion
		/// <summary>
		/// The size passes through with no conversion or range check.
		/// </summary>
		public virtual double BoltSize	{ get
			{	
				if (this.obj != null)
					return  ((global::Tekla.Structures.Model.BoltGroup)obj).BoltSize;
				return 0.0;
			}
			set
			{	
				if (this.obj != null)
                    ((global::Tekla.Structures.Model.BoltGroup)obj).BoltSize = value;
				
			}
		}
		/// <summary>
		/// Returns string.Empty rather than null while obj is null.
		/// </summary>
		public virtual string BoltStandard	{ get
			{	
				if (this.obj != null)
					return  ((global::Tekla.Structures.Model.BoltGroup)obj).BoltStandard;
				return string.Empty;
			}
			set
			{	
				if (this.obj != null)
                    ((global::Tekla.Structures.Model.BoltGroup)obj).BoltStandard = value;
				
			}
		}
		/// <summary>
		/// Converts by number: Enum.GetName looks up the platform value's underlying number among
		/// the API enum's members, and Enum.Parse turns that name back into an API value. For
		/// example, a platform value numbered 1 becomes the API member numbered 1, whatever its
		/// name. If no API member has that number, GetName returns null and Parse throws
		/// ArgumentNullException. BOLT_TYPE_SITE is returned when obj is null.
		/// </summary>
		public virtual QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum BoltType	{ get
			{	
				if (this.obj != null)
					return  (QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).BoltType));
				return QuavoRio.Api.Model.TBoltGroup.BoltTypeEnum.BOLT_TYPE_SITE;
			}
			set
			{	
				// The same number-based mapping in reverse, from the API value to the platform
				// enum.
				if (this.obj != null)
                    ((global::Tekla.Structures.Model.BoltGroup)obj).BoltType = (global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum), value));
				
			}
		}

			#region IBoltGroup Members

			/// <summary>
			/// CutLength, ExtraLength, Length and Tolerance follow one pattern: a plain double
			/// forwarded both ways, 0.0 while obj is null, and no check on the value written.
			/// </summary>
			public virtual double CutLength
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).CutLength;
					return 0.0;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).CutLength = value;

				}
			}

			#endregion
		/// <summary>
		/// Each read builds a new TOffset around the platform offset, so two reads give distinct
		/// wrappers, and while obj is set the result is never null.
		/// </summary>
		public virtual IOffset EndPointOffset	{ get
			{	
				if (this.obj != null)
					return new TOffset (((global::Tekla.Structures.Model.BoltGroup)obj).EndPointOffset);
				return null;
			}
			// Once obj is set, a null value throws NullReferenceException, and a wrapper whose Obj
			// is not a platform Offset throws InvalidCastException.
			set
			{	
				if (this.obj != null)
					((global::Tekla.Structures.Model.BoltGroup)obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;
				
			}
		}

			#region IBoltGroup Members

			public virtual double ExtraLength
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).ExtraLength;
					return 0.0;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).ExtraLength = value;

				}
			}

			/// <summary>
			/// FirstPosition and SecondPosition wrap the platform point in a new Geometry3d.TPoint
			/// on each read and cast value.Obj to a platform Point on write, with the same null and
			/// cast rules as the offsets.
			/// </summary>
			public virtual IPoint FirstPosition
			{
				get
				{
					if (this.obj != null)
						return new Geometry3d.TPoint(((global::Tekla.Structures.Model.BoltGroup)obj).FirstPosition);
					return null;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).FirstPosition = (global::Tekla.Structures.Geometry3d.Point)value.Obj;

				}
			}

			/// <summary>
			/// Hole1 through Hole5 each forward one boolean to the matching platform flag and read
			/// false while obj is null.
			/// </summary>
			public virtual bool Hole1
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).Hole1;
					return false;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).Hole1 = value;

				}
			}

			public virtual bool Hole2
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).Hole2;
					return false;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).Hole2 = value;

				}
			}

			public virtual bool Hole3
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).Hole3;
					return false;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).Hole3 = value;

				}
			}

			public virtual bool Hole4
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).Hole4;
					return false;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).Hole4 = value;

				}
			}

			public virtual bool Hole5
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).Hole5;
					return false;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).Hole5 = value;

				}
			}

		#endregion
		/// <summary>
		/// Uses the same number-based enum mapping as BoltType in both directions; the fallback
		/// while obj is null is HOLE_TYPE_OVERSIZED.
		/// </summary>
		public virtual QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum HoleType	{ get
			{	
				if (this.obj != null)
					return  (QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).HoleType));
				return QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED;
			}
			set
			{	
				if (this.obj != null)
                    ((global::Tekla.Structures.Model.BoltGroup)obj).HoleType = (global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), value));
				
			}
		}

			#region IBoltGroup Members

			public virtual double Length
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).Length;
					return 0.0;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).Length = value;

				}
			}

			/// <summary>
			/// Nut1 and Nut2 each forward one boolean and read false while obj is null.
			/// </summary>
			public virtual bool Nut1
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).Nut1;
					return false;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).Nut1 = value;

				}
			}

			public virtual bool Nut2
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).Nut2;
					return false;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).Nut2 = value;

				}
			}

			/// <summary>
			/// Reads the platform's OtherPartsToBolt property, whereas GetOtherPartsToBolt above
			/// calls the platform method; unlike that method, this gives null instead of throwing
			/// when obj is null.
			/// </summary>
			public virtual System.Collections.ArrayList OtherPartsToBolt	{ get
				{	
					if (this.obj != null)
						return  ((global::Tekla.Structures.Model.BoltGroup)obj).OtherPartsToBolt;
					return null;
				}
			}
			/// <summary>
			/// Wraps the result in a plain TPart, even when the platform part is a subtype, and
			/// wraps whatever the platform returns, so with obj set the result is a non-null
			/// wrapper.
			/// </summary>
			public virtual IPart PartToBeBolted	{ get
				{	
					if (this.obj != null)
						return new TPart ( ((global::Tekla.Structures.Model.BoltGroup)obj).PartToBeBolted);
					return null;
				}
				set
				{	
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).PartToBeBolted = (global::Tekla.Structures.Model.Part)value.Obj;
					
				}
			}
			/// <summary>
			/// Wraps and unwraps in the same way as PartToBeBolted; the setter needs a wrapper
			/// whose Obj is a platform Part.
			/// </summary>
			public virtual IPart PartToBoltTo	{ get
				{	
					if (this.obj != null)
						return new TPart ( ((global::Tekla.Structures.Model.BoltGroup)obj).PartToBoltTo);
					return null;
				}
				set
				{	
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).PartToBoltTo = (global::Tekla.Structures.Model.Part)value.Obj;
					
				}
			}

			#endregion

			#region IBoltGroup Members

			public virtual QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum PlainHoleType
			{
				get
				{
					throw new NotImplementedException("The method or operation is not implemented.");
				}
				set
				{
					throw new NotImplementedException("The method or operation is not implemented.");
				}
			}

			#endregion
		/// <summary>
		/// Builds a new TPosition on each read; a write casts value.Obj to a platform Position, so
		/// a null value throws once obj is set.
		/// </summary>
		public virtual IPosition Position	{ get
			{	
				if (this.obj != null)
					return new TPosition ( ((global::Tekla.Structures.Model.BoltGroup)obj).Position);
				return null;
			}
			set
			{	
				if (this.obj != null)
					((global::Tekla.Structures.Model.BoltGroup)obj).Position = (global::Tekla.Structures.Model.Position)value.Obj;
				
			}
		}
		/// <summary>
		/// Uses the number-based enum mapping described at BoltType; ROTATE_SLOTS_EVEN is the
		/// fallback while obj is null.
		/// </summary>
		public virtual QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum RotateSlots	{ get
			{	
				if (this.obj != null)
					return  (QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).RotateSlots));
				return QuavoRio.Api.Model.TBoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_EVEN;
			}
			set
			{	
				if (this.obj != null)
                    ((global::Tekla.Structures.Model.BoltGroup)obj).RotateSlots = (global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum), value));
				
			}
		}

			#region IBoltGroup Members

			public virtual IPoint SecondPosition
			{
				get
				{
					if (this.obj != null)
						return new Geometry3d.TPoint(((global::Tekla.Structures.Model.BoltGroup)obj).SecondPosition);
					return null;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).SecondPosition = (global::Tekla.Structures.Geometry3d.Point)value.Obj;

				}
			}

			/// <summary>
			/// SlottedHoleX and SlottedHoleY forward their doubles unchanged and read 0.0 while obj
			/// is null.
			/// </summary>
			public virtual double SlottedHoleX
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleX;
					return 0.0;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleX = value;

				}
			}

			public virtual double SlottedHoleY
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleY;
					return 0.0;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleY = value;

				}
			}

			/// <summary>
			/// Mirrors EndPointOffset: a new TOffset on each read, and a cast of value.Obj to a
			/// platform Offset on write.
			/// </summary>
			public virtual IOffset StartPointOffset
			{
				get
				{
					if (this.obj != null)
						return new TOffset(((global::Tekla.Structures.Model.BoltGroup)obj).StartPointOffset);
					return null;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;

				}
			}

		#endregion
		/// <summary>
		/// Uses the number-based enum mapping and falls back to THREAD_IN_MATERIAL_NO while obj is
		/// null; a platform number with no API member makes the read throw.
		/// </summary>
		public virtual QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum ThreadInMaterial	{ get
			{	
				if (this.obj != null)
					return  (QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).ThreadInMaterial));
				return QuavoRio.Api.Model.TBoltGroup.BoltThreadInMaterialEnum.THREAD_IN_MATERIAL_NO;
			}
			set
			{	
				if (this.obj != null)
                    ((global::Tekla.Structures.Model.BoltGroup)obj).ThreadInMaterial = (global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum), value));
				
			}
		}

			#region IBoltGroup Members

			public virtual double Tolerance
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).Tolerance;
					return 0.0;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).Tolerance = value;

				}
			}

			/// <summary>
			/// Washer1 through Washer3 each forward one boolean; a write while obj is null is
			/// dropped.
			/// </summary>
			public virtual bool Washer1
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).Washer1;
					return false;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).Washer1 = value;

				}
			}

			public virtual bool Washer2
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).Washer2;
					return false;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).Washer2 = value;

				}
			}

			public virtual bool Washer3
			{
				get
				{
					if (this.obj != null)
						return ((global::Tekla.Structures.Model.BoltGroup)obj).Washer3;
					return false;
				}
				set
				{
					if (this.obj != null)
						((global::Tekla.Structures.Model.BoltGroup)obj).Washer3 = value;

				}
			}

	#endregion
	#endregion
	}
}
