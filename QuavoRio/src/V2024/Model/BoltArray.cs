/*
 * Wraps the Tekla Structures bolt model objects behind the QuavoRio Api interfaces: rectangular
 * bolt arrays, bolt circles, the settings they share as bolt groups, and per-hole attributes. Each
 * wrapper keeps the library object in the inherited obj field. The parameterless constructors of
 * the concrete classes create a fresh library object, while the object constructors adopt one that
 * already exists. Property reads and writes pass through to obj, translating enums between the Api
 * and library enum types. Points, offsets, positions, parts and hole attributes are wrapped in new
 * T-objects on read and unwrapped through their Obj on write. The distance methods, the other-part
 * methods and the model operations call the library directly and expect obj to be set.
 */
using QuavoRio.V2024.Geometry3d;
using QuavoRio.Api.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace QuavoRio.V2024.Model
{
    /// <summary>
    /// Bolt group laid out by two index-based lists of distances, one along X and one along Y,
    /// which are held by the library BoltArray in obj.
    /// </summary>
    [Serializable]
    public class TBoltArray : TBoltGroup, IBoltArray
    {
        /// <summary>
        /// Creates an empty library BoltArray so the wrapper can be filled in and inserted; every
        /// member of this class casts obj to that type, so it must hold one.
        /// </summary>
        public TBoltArray() : base()
        {
            obj = new global::Tekla.Structures.Model.BoltArray();
        }

        /// <summary>
        /// Adopts an existing library object; it has to be a BoltArray for any member below to
        /// work.
        /// </summary>
        public TBoltArray(object obj) : base(obj)
        {
        }

        #region BoltArray member

        /// <summary>
        /// Appends a distance and returns the library's success flag. Unlike the TBoltGroup
        /// properties, these methods have no null guard: a null obj throws NullReferenceException,
        /// and an obj of another type throws InvalidCastException.
        /// </summary>
        public virtual bool AddBoltDistX(double DistX)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).AddBoltDistX(DistX);
        }

        public virtual bool AddBoltDistY(double DistY)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).AddBoltDistY(DistY);
        }

        /// <summary>
        /// Index is passed on without a range check, so loop against GetBoltDistXCount() rather
        /// than a fixed count.
        /// </summary>
        public virtual double GetBoltDistX(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).GetBoltDistX(Index);
        }

        public virtual int GetBoltDistXCount()
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).GetBoltDistXCount();
        }

        /// <summary>
        /// Mirrors GetBoltDistX for the Y list; the two lists are indexed and counted
        /// independently.
        /// </summary>
        public virtual double GetBoltDistY(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).GetBoltDistY(Index);
        }

        public virtual int GetBoltDistYCount()
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).GetBoltDistYCount();
        }

        /// <summary>
        /// The result comes from the library; when removing several entries in a loop, re-read the
        /// count instead of caching it beforehand.
        /// </summary>
        public virtual bool RemoveBoltDistX(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).RemoveBoltDistX(Index);
        }

        public virtual bool RemoveBoltDistY(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).RemoveBoltDistY(Index);
        }

        /// <summary>
        /// Replaces the entry at Index rather than inserting one, so the count stays as it was.
        /// </summary>
        public virtual bool SetBoltDistX(int Index, double DistX)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).SetBoltDistX(Index, DistX);
        }

        public virtual bool SetBoltDistY(int Index, double DistY)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).SetBoltDistY(Index, DistY);
        }

        #endregion

        #region ModelObject member

        /// <summary>
        /// The model operations are overridden so that each call reaches the library BoltArray
        /// type; each one returns the library's boolean result unchanged.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).Delete();
        }

        /// <summary>
        /// The distances and group settings written through this wrapper are carried by obj, so set
        /// them before calling this.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).Select();
        }
        #endregion
    }

    /// <summary>
    /// Bolt group laid out on a circle. It adds only Diameter and overrides none of Insert, Modify,
    /// Delete or Select, so calls to those use the inherited versions.
    /// </summary>
    public class TBoltCircle : TBoltGroup, IBoltCircle
    {
        /// <summary>
        /// Creates a fresh library BoltCircle; Diameter and every TBoltGroup property cast obj, so
        /// it must hold one.
        /// </summary>
        public TBoltCircle() : base()
        {
            obj = new global::Tekla.Structures.Model.BoltCircle();
        }

        public TBoltCircle(object obj) : base(obj)
        {
        }

        #region TBoltCircle member

        /// <summary>
        /// Reads 0 and silently ignores writes while obj is null; otherwise obj must be a
        /// BoltCircle or the cast throws InvalidCastException.
        /// </summary>
        public virtual double Diameter
        {
            get => obj != null ? ((global::Tekla.Structures.Model.BoltCircle)obj).Diameter : 0;
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BoltCircle)obj).Diameter = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Abstract base that holds every property shared by arrays and circles, each cast to the
    /// library BoltGroup. While obj is null, getters return a default (0, false, an empty string,
    /// null or a fixed enum member) and setters do nothing. A read on an unbound wrapper therefore
    /// cannot tell a default from a stored value.
    /// </summary>
    [Serializable]
    public abstract class TBoltGroup : TModelObject, IBoltGroup
    {
        /// <summary>
        /// The getter returns a new list, so adding or removing entries on it leaves the model
        /// object unchanged; to change holes, assign a whole list back. The setter unwraps each
        /// wrapper's Obj.
        /// </summary>
        public virtual IList<IBoltHoleAttributes> BoltHolesAttributes { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).BoltHolesAttributes.Select(attr => new TBoltHoleAttributes(attr)).Cast<IBoltHoleAttributes>().ToList() : null; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).BoltHolesAttributes = value == null ? null : value.Select(attr => (global::Tekla.Structures.Model.BoltHoleAttributes)attr.Obj).ToList(); } }
        public virtual bool Bolt { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).Bolt : false; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Bolt = value; } }
        /// <summary>
        /// Returned as the library gives it, with its entries left unwrapped rather than turned
        /// into T-types; this is null when obj is null.
        /// </summary>
        public virtual ArrayList BoltPositions => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).BoltPositions : null;

        public virtual double BlindHoleDepth { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).BlindHoleDepth : 0; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).BlindHoleDepth = value; } }

        public virtual double BoltSize { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).BoltSize : 0; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).BoltSize = value; } }

        /// <summary>
        /// Falls back to string.Empty rather than null, so callers can test with
        /// string.IsNullOrEmpty.
        /// </summary>
        public virtual string BoltStandard { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).BoltStandard : string.Empty; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).BoltStandard = value; } }

        public virtual Api.Model.TBoltGroup.BoltTypeEnum BoltType
        {
            // The enum is converted by number, not by name. Enum.GetName looks up the Api member
            // that has the same numeric value as the library value, and Enum.Parse turns that name
            // back into the Api member. For example, a library value numbered 2 becomes whichever
            // Api member is numbered 2. BOLT_TYPE_SITE is returned when obj is null.
            get => obj != null ? (Api.Model.TBoltGroup.BoltTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltTypeEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).BoltType)) : Api.Model.TBoltGroup.BoltTypeEnum.BOLT_TYPE_SITE;
            set
            {
                // The same numeric match runs in reverse. If no library member has the Api value's
                // number, GetName returns null and Enum.Parse throws ArgumentNullException.
                if (obj != null)
                    ((global::Tekla.Structures.Model.BoltGroup)obj).BoltType = (global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltTypeEnum), value));
            }
        }

        public virtual double CutLength { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).CutLength : 0; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).CutLength = value; } }

        /// <summary>
        /// Each read builds a new TOffset around the library offset. The setter reads value.Obj, so
        /// assigning null throws NullReferenceException while obj is set.
        /// </summary>
        public virtual IOffset EndPointOffset { get => obj != null ? new TOffset(((global::Tekla.Structures.Model.BoltGroup)obj).EndPointOffset) : null; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; } }

        public virtual double ExtraLength { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).ExtraLength : 0; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).ExtraLength = value; } }

        /// <summary>
        /// Each read returns a new TPoint wrapper. The setter needs a value whose Obj is a library
        /// Point, or the cast fails.
        /// </summary>
        public virtual Api.Geometry3d.IPoint FirstPosition { get => obj != null ? new TPoint(((global::Tekla.Structures.Model.BoltGroup)obj).FirstPosition) : null; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).FirstPosition = (global::Tekla.Structures.Geometry3d.Point)value.Obj; } }

        public virtual bool Hole1 { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).Hole1 : false; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Hole1 = value; } }

        public virtual bool Hole2 { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).Hole2 : false; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Hole2 = value; } }

        public virtual bool Hole3 { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).Hole3 : false; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Hole3 = value; } }

        public virtual bool Hole4 { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).Hole4 : false; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Hole4 = value; } }

        public virtual bool Hole5 { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).Hole5 : false; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Hole5 = value; } }

        public virtual Api.Model.TBoltGroup.BoltHoleTypeEnum HoleType 
        {
            // Converted by number as in BoltType; HOLE_TYPE_OVERSIZED is returned when obj is
            // null.
            get => obj != null ? (Api.Model.TBoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).HoleType)) : Api.Model.TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED; 
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BoltGroup)obj).HoleType = (global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), value));
            }
        }

        public virtual double Length { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).Length : 0; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Length = value; } }

        public virtual bool Nut1 { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).Nut1 : false; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Nut1 = value; } }

        public virtual bool Nut2 { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).Nut2 : false; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Nut2 = value; } }

        /// <summary>
        /// Same pass-through as BoltPositions; GetOtherPartsToBolt below reads the same library
        /// object but without the null guard.
        /// </summary>
        public virtual ArrayList OtherPartsToBolt => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).OtherPartsToBolt : null;

        /// <summary>
        /// While obj is set, the getter always returns a TPart, even if the library reports no
        /// part. Test the wrapper's Obj for null, not the wrapper itself.
        /// </summary>
        public virtual IPart PartToBeBolted { get => obj != null ? new TPart(((global::Tekla.Structures.Model.BoltGroup)obj).PartToBeBolted) : null; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).PartToBeBolted = (global::Tekla.Structures.Model.Part)value.Obj; } }

        public virtual IPart PartToBoltTo { get => obj != null ? new TPart(((global::Tekla.Structures.Model.BoltGroup)obj).PartToBoltTo) : null; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).PartToBoltTo = (global::Tekla.Structures.Model.Part)value.Obj; } }

        public virtual Api.Model.TBoltGroup.BoltPlainHoleTypeEnum PlainHoleType
        {
            // Converted by number as in BoltType; HOLE_TYPE_THROUGH is returned when obj is null.
            get => obj != null ? (Api.Model.TBoltGroup.BoltPlainHoleTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltPlainHoleTypeEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltPlainHoleTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).PlainHoleType)) : Api.Model.TBoltGroup.BoltPlainHoleTypeEnum.HOLE_TYPE_THROUGH;
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BoltGroup)obj).PlainHoleType = (global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum), value));
            }
        }

        /// <summary>
        /// The setter casts value.Obj to a library Position, so a null value throws while obj is
        /// set.
        /// </summary>
        public virtual IPosition Position { get => obj != null ? new TPosition(((global::Tekla.Structures.Model.BoltGroup)obj).Position) : null; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Position = (global::Tekla.Structures.Model.Position)value.Obj; } }

        public virtual Api.Model.TBoltGroup.BoltRotateSlotsEnum RotateSlots
        {
            // Converted by number as in BoltType; ROTATE_SLOTS_EVEN is returned when obj is null.
            get => obj != null ? (Api.Model.TBoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltRotateSlotsEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).RotateSlots)) : Api.Model.TBoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_EVEN;
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BoltGroup)obj).RotateSlots = (global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltRotateSlotsEnum), value));
            }
        }

        public virtual Api.Geometry3d.IPoint SecondPosition { get => obj != null ? new TPoint(((global::Tekla.Structures.Model.BoltGroup)obj).SecondPosition) : null; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).SecondPosition = (global::Tekla.Structures.Geometry3d.Point)value.Obj; } }

        public virtual double SlottedHoleX { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleX : 0; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleX = value; } }

        public virtual double SlottedHoleY { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleY : 0; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).SlottedHoleY = value; } }

        public virtual IOffset StartPointOffset { get => obj != null ? new TOffset(((global::Tekla.Structures.Model.BoltGroup)obj).StartPointOffset) : null; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; } }
        
        public virtual Api.Model.TBoltGroup.BoltThreadInMaterialEnum ThreadInMaterial
        {
            // Converted by number as in BoltType; THREAD_IN_MATERIAL_NO is returned when obj is
            // null.
            get => obj != null ? (Api.Model.TBoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltThreadInMaterialEnum), ((global::Tekla.Structures.Model.BoltGroup)obj).ThreadInMaterial)) : Api.Model.TBoltGroup.BoltThreadInMaterialEnum.THREAD_IN_MATERIAL_NO;
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BoltGroup)obj).ThreadInMaterial = (global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltThreadInMaterialEnum), value));
            }
        }

        public virtual double Tolerance { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).Tolerance : 0; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Tolerance = value; } }

        public virtual bool Washer1 { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).Washer1 : false; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Washer1 = value; } }

        public virtual bool Washer2 { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).Washer2 : false; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Washer2 = value; } }

        public virtual bool Washer3 { get => obj != null ? ((global::Tekla.Structures.Model.BoltGroup)obj).Washer3 : false; set { if (obj != null) ((global::Tekla.Structures.Model.BoltGroup)obj).Washer3 = value; } }

        #region TBoltGroup member

        /// <summary>
        /// Leaves obj as the base constructor sets it; TBoltArray and TBoltCircle assign their own
        /// library object in their constructor bodies.
        /// </summary>
        public TBoltGroup() : base()
        {

        }

        public TBoltGroup(object obj):base(obj)
        {
        }

        /// <summary>
        /// M must be non-null and wrap a library Part. Its Obj is cast and handed to the library,
        /// and the library's boolean result is returned.
        /// </summary>
        public virtual bool AddOtherPartToBolt(IPart M)
        {
            return ((global::Tekla.Structures.Model.BoltGroup)obj).AddOtherPartToBolt((global::Tekla.Structures.Model.Part)M.Obj);
        }

        /// <summary>
        /// Unlike the OtherPartsToBolt property, this method has no null guard and throws
        /// NullReferenceException when obj is null.
        /// </summary>
        public virtual ArrayList GetOtherPartsToBolt()
        {
            return ((global::Tekla.Structures.Model.BoltGroup)obj).GetOtherPartsToBolt();
        }

        /// <summary>
        /// Matches on the library Part unwrapped from M, so M must wrap the same library part that
        /// was added.
        /// </summary>
        public virtual bool RemoveOtherPartToBolt(IPart M)
        {
            return ((global::Tekla.Structures.Model.BoltGroup)obj).RemoveOtherPartToBolt((global::Tekla.Structures.Model.Part)M.Obj);
        }

        #endregion
    }

    /// <summary>
    /// Per-hole settings that appear in TBoltGroup.BoltHolesAttributes. Each member overrides the
    /// Api base with a pass-through to a library BoltHoleAttributes held in obj.
    /// </summary>
    [Serializable]
    public class TBoltHoleAttributes : Api.Model.TBoltHoleAttributes
    {

        public override Api.Model.TBoltGroup.BoltHoleTypeEnum HoleType
        {
            // Converted by number as in TBoltGroup.HoleType. On write, the library property takes
            // BoltGroup's hole-type enum, so that is the type parsed into.
            get => obj != null ? (Api.Model.TBoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum), ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).HoleType)) : Api.Model.TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED;
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).HoleType = (global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltHoleTypeEnum), value));
            }
        }

        /// <summary>
        /// Reads 0 and ignores writes while obj is null, the same pattern used by LongHoleY and
        /// both slot offsets.
        /// </summary>
        public override double LongHoleX { get => obj != null ? ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleX : 0; set { if (obj != null) ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleX = value; } }

        public override double LongHoleY { get => obj != null ? ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleY : 0; set { if (obj != null) ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).LongHoleY = value; } }

        public override double SlotOffsetX { get => obj != null ? ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetX : 0; set { if (obj != null) ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetX = value; } }

        public override double SlotOffsetY { get => obj != null ? ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetY : 0; set { if (obj != null) ((global::Tekla.Structures.Model.BoltHoleAttributes)obj).SlotOffsetY = value; } }

        /// <summary>
        /// Creates a fresh library object, so a new hole entry can be built and then added to a
        /// list assigned to BoltHolesAttributes.
        /// </summary>
        public TBoltHoleAttributes() : base()
        {
            obj = new global::Tekla.Structures.Model.BoltHoleAttributes();
        }

        /// <summary>
        /// Used by the BoltHolesAttributes getter to wrap each library entry.
        /// </summary>
        public TBoltHoleAttributes(object obj) : base(obj)
        {

        }
    }
}
