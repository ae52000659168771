/*
 * Maps each bolt-group setting of a wrapped Tekla BoltGroup, held in the inherited obj field, onto
 * the library's own types. Plain values pass through; points, offsets, positions and parts are
 * wrapped in new library objects on each read and unwrapped through their Obj property on each
 * write; enums are converted between the Tekla and library enum types through Enum.GetName and
 * Enum.Parse. Every property getter returns a fixed default and every setter does nothing while
 * obj is null, but the three methods at the end have no such guard. The class is abstract;
 * concrete subclasses such as the array, circle and list wrappers create the Tekla object.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using System.Collections;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;

namespace QuavoRio.V2021.Model
{
    [Serializable]
    public abstract partial class TBoltGroup : TModelObject, IBoltGroup
    {
        #region Attribue
        /// <summary>
        /// Returns false while nothing is wrapped, the same value as a real group with the flag
        /// cleared, so a false read does not prove a group exists.
        /// </summary>
        public virtual bool Bolt
        {
            get
            {
                if (this.obj == null) return false;
                return ((BoltGroup)this.obj).Bolt;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Bolt = value;
            }
        }
        /// <summary>
        /// Read-only; returns the Tekla list as it is, or null with no group, and no wrapping is
        /// applied to its elements.
        /// </summary>
        public virtual ArrayList BoltPositions
        {
            get
            {
                if (this.obj == null) return null;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltPositions;
            }
        }
        /// <summary>
        /// Numeric settings like this one read as 0 with no wrapped group, which cannot be told
        /// apart from a real zero, and are passed through with no range check or unit conversion.
        /// </summary>
        public virtual double BlindHoleDepth
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).BlindHoleDepth;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).BlindHoleDepth = value;
            }
        }
        public virtual double BoltSize
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltSize;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltSize = value;
            }
        }
        /// <summary>
        /// Returns string.Empty, not null, when nothing is wrapped.
        /// </summary>
        public virtual string BoltStandard
        {
            get
            {
                if (this.obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltStandard;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltStandard = value;
            }
        }
        /// <summary>
        /// The getter reads the Tekla value, asks Enum.GetName for the name of that numeric value
        /// in the library enum, and parses that name back into the library enum, so only the number
        /// matters and source names are never compared. For example, a Tekla value numbered 1
        /// becomes whichever library member is numbered 1. A value with no member of that number in
        /// the target yields a null name, and Enum.Parse then throws.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltTypeEnum BoltType
        {
            get
            {   
                // BOLT_TYPE_SITE is the fallback with no wrapped group, so it cannot be told apart
                // from a real group set to that type.
                if (this.obj == null) return Api.Model.TBoltGroup.BoltTypeEnum.BOLT_TYPE_SITE;
                BoltGroup.BoltTypeEnum BoltTypeEnum = ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltType;
                return (Api.Model.TBoltGroup.BoltTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltTypeEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltTypeEnum), BoltTypeEnum));
            }
            set
            {
                // The setter runs the same lookup the other way, finding the library value's
                // number among the Tekla enum's names.
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltType = (BoltGroup.BoltTypeEnum)Enum.Parse(typeof(BoltGroup.BoltTypeEnum), Enum.GetName(typeof(BoltGroup.BoltTypeEnum), value));
            }
        }
        public virtual double CutLength
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).CutLength;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).CutLength = value;
            }
        }
        /// <summary>
        /// Each read returns a new TOffset around the Tekla offset, so two reads give distinct
        /// wrapper objects; a write takes the Tekla Offset out of value.Obj, so a null value throws
        /// NullReferenceException and an Obj of another type throws InvalidCastException.
        /// </summary>
        public virtual IOffset EndPointOffset
        {
            get
            {
                if (this.obj == null) return null;
                Offset Obj = ((global::Tekla.Structures.Model.BoltGroup)this.obj).EndPointOffset;
                return new TOffset(Obj);
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)(value.Obj);
            }
        }
        public virtual double ExtraLength
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).ExtraLength;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).ExtraLength = value;
            }
        }
        /// <summary>
        /// Same wrap-on-read pattern, using TPoint from the V2021 geometry namespace; a write
        /// assigns the Tekla Point held in value.Obj, with the same null and cast rules as
        /// EndPointOffset.
        /// </summary>
        public virtual IPoint FirstPosition
        {
            get
            {
                if (this.obj == null) return null;
                Point Obj = ((global::Tekla.Structures.Model.BoltGroup)this.obj).FirstPosition;
                return new QuavoRio.V2021.Geometry3d.TPoint(Obj);
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).FirstPosition = (Point)(value.Obj);
            }
        }
        /// <summary>
        /// Hole1 to Hole5 share one pattern: false when nothing is wrapped, plain pass-through
        /// otherwise.
        /// </summary>
        public virtual bool Hole1
        {
            get
            {
                if (this.obj == null) return false;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole1;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole1 = value;
            }
        }
        public virtual bool Hole2
        {
            get
            {
                if (this.obj == null) return false;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole2;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole2 = value;
            }
        }
        public virtual bool Hole3
        {
            get
            {
                if (this.obj == null) return false;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole3;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole3 = value;
            }
        }
        public virtual bool Hole4
        {
            get
            {
                if (this.obj == null) return false;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole4;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole4 = value;
            }
        }
        public virtual bool Hole5
        {
            get
            {
                if (this.obj == null) return false;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole5;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Hole5 = value;
            }
        }
        /// <summary>
        /// Converted by numeric value through the library enum's names, as for BoltType;
        /// HOLE_TYPE_OVERSIZED is the fallback with no wrapped group.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltHoleTypeEnum HoleType
        {
            get
            {
                if (this.obj == null) return Api.Model.TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED;
                BoltGroup.BoltHoleTypeEnum BoltHoleTypeEnum = ((global::Tekla.Structures.Model.BoltGroup)this.obj).HoleType;
                return (Api.Model.TBoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum), BoltHoleTypeEnum));
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).HoleType = (BoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(BoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(BoltGroup.BoltHoleTypeEnum), value));
            }
        }
        public virtual double Length
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).Length;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Length = value;
            }
        }
        /// <summary>
        /// Nut1, Nut2 and the three Washer flags below follow the same false-by-default pattern as
        /// the Hole flags.
        /// </summary>
        public virtual bool Nut1
        {
            get
            {
                if (this.obj == null) return false;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).Nut1;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Nut1 = value;
            }
        }
        public virtual bool Nut2
        {
            get
            {
                if (this.obj == null) return false;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).Nut2;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Nut2 = value;
            }
        }
        /// <summary>
        /// Returns the Tekla list unwrapped, or null with no group; GetOtherPartsToBolt below calls
        /// the Tekla method instead of reading this property.
        /// </summary>
        public virtual ArrayList OtherPartsToBolt
        {
            get
            {
                if (this.obj == null) return null;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).OtherPartsToBolt;
            }
        }
        /// <summary>
        /// Each read wraps the Tekla part in a new plain TPart, whatever its concrete part type; a
        /// write needs value.Obj to be a Tekla Part, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public virtual IPart PartToBeBolted
        {
            get
            {
                if (this.obj == null) return null;
                // The Tekla property is handed to TPart as it stands, even if no part has been
                // assigned to the group.
                return new TPart(((global::Tekla.Structures.Model.BoltGroup)this.obj).PartToBeBolted);
            }
            set 
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).PartToBeBolted = (Part)(value.Obj); 
            }
        }
        /// <summary>
        /// Same wrapping and cast rules as PartToBeBolted, applied to the second part.
        /// </summary>
        public virtual IPart PartToBoltTo
        {
            get
            {
                if (this.obj == null) return null;

                return new TPart(((global::Tekla.Structures.Model.BoltGroup)this.obj).PartToBoltTo);
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).PartToBoltTo = (Part)(value.Obj);  
            }
        }
        /// <summary>
        /// Converted by numeric value as for BoltType, with HOLE_TYPE_THROUGH as the fallback when
        /// nothing is wrapped.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltPlainHoleTypeEnum PlainHoleType
        {
            get
            {
                if (this.obj == null) return Api.Model.TBoltGroup.BoltPlainHoleTypeEnum.HOLE_TYPE_THROUGH;
                BoltGroup.BoltPlainHoleTypeEnum BoltPlainHoleTypeEnum = ((global::Tekla.Structures.Model.BoltGroup)this.obj).PlainHoleType;
                return (Api.Model.TBoltGroup.BoltPlainHoleTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltPlainHoleTypeEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltPlainHoleTypeEnum), BoltPlainHoleTypeEnum));
                
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).PlainHoleType = (BoltGroup.BoltPlainHoleTypeEnum)Enum.Parse(typeof(BoltGroup.BoltPlainHoleTypeEnum), Enum.GetName(typeof(BoltGroup.BoltPlainHoleTypeEnum), value));
            }
        }
        /// <summary>
        /// Wraps the Tekla position in a new TPosition on each read; a write casts value.Obj to the
        /// Tekla Position type.
        /// </summary>
        public virtual IPosition Position
        {
            get
            {
                if (this.obj == null) return null;
                return new TPosition(((global::Tekla.Structures.Model.BoltGroup)this.obj).Position);
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Position = (global::Tekla.Structures.Model.Position)(value.Obj);   
            }
        }
        /// <summary>
        /// ROTATE_SLOTS_EVEN is the fallback with no wrapped group; conversion works as for
        /// BoltType.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltRotateSlotsEnum RotateSlots
        {
            get
            {
                if (this.obj == null) return Api.Model.TBoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_EVEN;
                BoltGroup.BoltRotateSlotsEnum BoltRotateSlotsEnum = ((global::Tekla.Structures.Model.BoltGroup)this.obj).RotateSlots;
                return (Api.Model.TBoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltRotateSlotsEnum), BoltRotateSlotsEnum));
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).RotateSlots = (BoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(BoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(BoltGroup.BoltRotateSlotsEnum), value));
            }
        }
        /// <summary>
        /// Handled exactly like FirstPosition.
        /// </summary>
        public virtual IPoint SecondPosition
        {
            get
            {
                if (this.obj == null) return null;
                Point Obj = ((global::Tekla.Structures.Model.BoltGroup)this.obj).SecondPosition;
                return new QuavoRio.V2021.Geometry3d.TPoint(Obj);
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).SecondPosition = (Point)(value.Obj);   
            }
        }
        /// <summary>
        /// SlottedHoleX and SlottedHoleY pass through unchanged and read 0 with no group.
        /// </summary>
        public virtual double SlottedHoleX
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).SlottedHoleX;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).SlottedHoleX = value;
            }
        }
        public virtual double SlottedHoleY
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).SlottedHoleY;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).SlottedHoleY = value;
            }
        }
        /// <summary>
        /// Handled like EndPointOffset: a new TOffset per read, and value.Obj cast to a Tekla
        /// Offset on write.
        /// </summary>
        public virtual IOffset StartPointOffset
        {
            get
            {
                if (this.obj == null) return null;
                Offset Obj = ((global::Tekla.Structures.Model.BoltGroup)this.obj).StartPointOffset;
                return new TOffset(Obj);
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)(value.Obj);
            }
        }
        /// <summary>
        /// THREAD_IN_MATERIAL_NO is the fallback with no wrapped group; conversion works as for
        /// BoltType.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltThreadInMaterialEnum ThreadInMaterial
        {
            get
            {
                if (this.obj == null) return Api.Model.TBoltGroup.BoltThreadInMaterialEnum.THREAD_IN_MATERIAL_NO;
                BoltGroup.BoltThreadInMaterialEnum BoltThreadInMaterialEnum = ((global::Tekla.Structures.Model.BoltGroup)this.obj).ThreadInMaterial;
                return (Api.Model.TBoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltThreadInMaterialEnum), BoltThreadInMaterialEnum));
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).ThreadInMaterial = (BoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(BoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(BoltGroup.BoltThreadInMaterialEnum), value));
            }
        }
        /// <summary>
        /// Like the other doubles, stored as given; no check happens in this wrapper.
        /// </summary>
        public virtual double Tolerance
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).Tolerance;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Tolerance = value;
            }
        }
        public virtual bool Washer1
        {
            get
            {
                if (this.obj == null) return false;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer1;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer1 = value;
            }
        }
        public virtual bool Washer2
        {
            get
            {
                if (this.obj == null) return false;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer2;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer2 = value;
            }
        }
        public virtual bool Washer3
        {
            get
            {
                if (this.obj == null) return false;
                return ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer3;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.BoltGroup)this.obj).Washer3 = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Both constructors only chain to TModelObject; neither creates a Tekla group, which is
        /// left to subclasses such as TBoltArray and TBoltCircle.
        /// </summary>
        public TBoltGroup()
            : base() { }
        public TBoltGroup(object obj)
            : base(obj) { }
        #endregion
        #region Methode
        /// <summary>
        /// No null guard here: with no wrapped group, or a null M, this throws
        /// NullReferenceException, and M.Obj must hold a Tekla Part or the cast throws
        /// InvalidCastException.
        /// </summary>
        public virtual bool AddOtherPartToBolt(IPart M)
        {
            return ((BoltGroup)this.obj).AddOtherPartToBolt(((Part)(M.Obj)));
        }
        /// <summary>
        /// Calls the Tekla method rather than reading the OtherPartsToBolt property and has no null
        /// guard, so an empty wrapper throws here where the property would return null.
        /// </summary>
        public virtual ArrayList GetOtherPartsToBolt()
        {
            return ((BoltGroup)this.obj).GetOtherPartsToBolt();
        }
        /// <summary>
        /// Mirrors AddOtherPartToBolt, with the same null and cast rules for M.
        /// </summary>
        public virtual bool RemoveOtherPartToBolt(IPart M)
        {
            return ((BoltGroup)this.obj).RemoveOtherPartToBolt(((Part)(M.Obj)));
        }
        #endregion
        
    }
}
