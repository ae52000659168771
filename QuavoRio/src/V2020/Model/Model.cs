/*
 * Wraps Tekla Structures bolt groups and boolean parts behind the project's own API interfaces, so
 * callers use IBoltGroup, IBooleanPart and related types instead of the Tekla classes. Each
 * wrapper keeps the Tekla object in the inherited obj field, and every member casts that field to
 * the needed Tekla type on each access. Property getters return a fixed default while obj is null
 * and setters then do nothing, but the methods forward without that check. Enum values are
 * converted between the two APIs, and wrapped arguments are unwrapped through their Obj property
 * before they reach Tekla.
 */
using ValvoNia.Base;
using QuavoRio.Api.Model;
using QuavoRio.V2020.Geometry3d;
using System;
using System.Collections;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using TSM = Tekla.Structures.Model;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public abstract partial class TBoltGroup : TModelObject, IBoltGroup
    {

        #region 构造方法

        /// <summary>
        /// Leaves obj unset, so every getter returns its default until something assigns obj; the
        /// concrete subclasses below create their own Tekla object in their parameterless
        /// constructors instead.
        /// </summary>
        public TBoltGroup() { }
        /// <summary>
        /// The wrapped object must be a TSM.BoltGroup or a subclass of it, otherwise the casts in
        /// the members throw InvalidCastException on first use rather than here.
        /// </summary>
        public TBoltGroup(object obj) : base(obj) { }

        #endregion

        #region 属性

        public virtual bool Bolt
        {
            // While obj is null this reads as false and the setter drops the value without
            // throwing; the other bool, double and string properties follow the same rule with
            // their own defaults.
            get { return obj == null ? false : ((TSM.BoltGroup)obj).Bolt; }
            set { if (obj != null) ((TSM.BoltGroup)obj).Bolt = value; }
        }

        /// <summary>
        /// Hands back Tekla's own ArrayList without wrapping its items, so its elements are Tekla
        /// objects rather than API wrappers; null when obj is null, and there is no setter.
        /// </summary>
        public virtual ArrayList BoltPositions => obj == null ? null : ((TSM.BoltGroup)obj).BoltPositions;

        public virtual double BoltSize
        {
            get { return obj == null ? 0 : ((TSM.BoltGroup)obj).BoltSize; }
            set { if (obj != null) ((TSM.BoltGroup)obj).BoltSize = value; }
        }

        public virtual string BoltStandard
        {
            // Gives an empty string rather than null when obj is unset, so callers can compare or
            // concatenate without a null check.
            get { return obj == null ? string.Empty : ((TSM.BoltGroup)obj).BoltStandard; }
            set { if (obj != null) ((TSM.BoltGroup)obj).BoltStandard = value; }
        }

        /// <summary>
        /// The API enum is written as Api.Model.TBoltGroup.BoltTypeEnum because inside this
        /// namespace the bare name TBoltGroup means this class.
        /// </summary>
        public virtual Api.Model.TBoltGroup.BoltTypeEnum BoltType
        {
            get
            {
                // Enum.GetName gets the API enum type with the Tekla value, so it finds the API
                // member with the same underlying number, and Enum.Parse turns that name back into
                // the API enum; a number with no API member gives a null name and Parse throws.
                // When obj is unset the result is BOLT_TYPE_SITE, the same as a real site bolt.
                return obj == null ? Api.Model.TBoltGroup.BoltTypeEnum.BOLT_TYPE_SITE : (Api.Model.TBoltGroup.BoltTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltTypeEnum),
                    Enum.GetName(typeof(Api.Model.TBoltGroup.BoltTypeEnum), ((TSM.BoltGroup)obj).BoltType));
            }
            set
            {
                // Mirrors the getter in the other direction: the API value is looked up by number
                // among the Tekla members, so every API value needs a Tekla member with the same
                // number.
                if (obj != null)
                {
                    ((TSM.BoltGroup)obj).BoltType = (TSM.BoltGroup.BoltTypeEnum)Enum.Parse(typeof(TSM.BoltGroup.BoltTypeEnum),
                        Enum.GetName(typeof(TSM.BoltGroup.BoltTypeEnum), value));
                }
            }
        }

        public virtual double CutLength
        {
            get { return obj == null ? 0 : ((TSM.BoltGroup)obj).CutLength; }
            set { if (obj != null) ((TSM.BoltGroup)obj).CutLength = value; }
        }

        public virtual IOffset EndPointOffset
        {
            // Each read builds a new TOffset, so two reads return different wrapper instances and
            // reference comparison between them fails.
            get { return obj == null ? null : new TOffset(((TSM.BoltGroup)obj).EndPointOffset); }
            // Once obj is set, value must be non-null and wrap a TSM.Offset, or this line throws
            // NullReferenceException or InvalidCastException; with obj null, value is never
            // touched.
            set { if (obj != null) ((TSM.BoltGroup)obj).EndPointOffset = (TSM.Offset)value.Obj; }
        }

        public virtual double ExtraLength
        {
            get { return obj == null ? 0 : ((TSM.BoltGroup)obj).ExtraLength; }
            set { if (obj != null) ((TSM.BoltGroup)obj).ExtraLength = value; }
        }

        public virtual Api.Geometry3d.IPoint FirstPosition
        {
            get { return obj == null ? null : new TPoint(((TSM.BoltGroup)obj).FirstPosition); }
            // Point here is Tekla.Structures.Geometry3d.Point, so the IPoint must wrap that type
            // for the cast to succeed.
            set { if (obj != null) ((TSM.BoltGroup)obj).FirstPosition = (Point)value.Obj; }
        }

        public virtual bool Hole1
        {
            get { return obj == null ? false : ((TSM.BoltGroup)obj).Hole1; }
            set { if (obj != null) ((TSM.BoltGroup)obj).Hole1 = value; }
        }

        public virtual bool Hole2
        {
            get { return obj == null ? false : ((TSM.BoltGroup)obj).Hole2; }
            set { if (obj != null) ((TSM.BoltGroup)obj).Hole2 = value; }
        }

        public virtual bool Hole3
        {
            get { return obj == null ? false : ((TSM.BoltGroup)obj).Hole3; }
            set { if (obj != null) ((TSM.BoltGroup)obj).Hole3 = value; }
        }

        public virtual bool Hole4
        {
            get { return obj == null ? false : ((TSM.BoltGroup)obj).Hole4; }
            set { if (obj != null) ((TSM.BoltGroup)obj).Hole4 = value; }
        }

        public virtual bool Hole5
        {
            get { return obj == null ? false : ((TSM.BoltGroup)obj).Hole5; }
            set { if (obj != null) ((TSM.BoltGroup)obj).Hole5 = value; }
        }

        public virtual Api.Model.TBoltGroup.BoltHoleTypeEnum HoleType
        {
            get
            {
                // An unbound wrapper reports HOLE_TYPE_OVERSIZED, which cannot be told apart from
                // a real oversized hole by this value alone.
                return obj == null ? Api.Model.TBoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED : (Api.Model.TBoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum),
                    Enum.GetName(typeof(Api.Model.TBoltGroup.BoltHoleTypeEnum), ((TSM.BoltGroup)obj).HoleType));
            }
            set
            {
                if (obj != null)
                {
                    ((TSM.BoltGroup)obj).HoleType = (TSM.BoltGroup.BoltHoleTypeEnum)Enum.Parse(typeof(TSM.BoltGroup.BoltHoleTypeEnum),
                        Enum.GetName(typeof(TSM.BoltGroup.BoltHoleTypeEnum), value));
                }
            }
        }

        public virtual double Length
        {
            get { return obj == null ? 0 : ((TSM.BoltGroup)obj).Length; }
            set { if (obj != null) ((TSM.BoltGroup)obj).Length = value; }
        }

        public virtual bool Nut1
        {
            get { return obj == null ? false : ((TSM.BoltGroup)obj).Nut1; }
            set { if (obj != null) ((TSM.BoltGroup)obj).Nut1 = value; }
        }

        public virtual bool Nut2
        {
            get { return obj == null ? false : ((TSM.BoltGroup)obj).Nut2; }
            set { if (obj != null) ((TSM.BoltGroup)obj).Nut2 = value; }
        }

        /// <summary>
        /// Like BoltPositions, this is Tekla's raw list; the methods at the end of the class add or
        /// remove entries through Tekla instead.
        /// </summary>
        public virtual ArrayList OtherPartsToBolt => obj == null ? null : ((TSM.BoltGroup)obj).OtherPartsToBolt;

        public virtual IPart PartToBeBolted
        {
            // Wraps the Tekla part in a new TPart on each read; the setter needs a non-null IPart
            // that wraps a TSM.Part.
            get { return obj == null ? null : new TPart(((TSM.BoltGroup)obj).PartToBeBolted); }
            set { if (obj != null) ((TSM.BoltGroup)obj).PartToBeBolted = (TSM.Part)value.Obj; }
        }

        public virtual IPart PartToBoltTo
        {
            get { return obj == null ? null : new TPart(((TSM.BoltGroup)obj).PartToBoltTo); }
            set { if (obj != null) ((TSM.BoltGroup)obj).PartToBoltTo = (TSM.Part)value.Obj; }
        }

        public virtual IPosition Position
        {
            get { return obj == null ? null : new TPosition(((TSM.BoltGroup)obj).Position); }
            set { if (obj != null) ((TSM.BoltGroup)obj).Position = (TSM.Position)value.Obj; }
        }

        public virtual Api.Model.TBoltGroup.BoltRotateSlotsEnum RotateSlots
        {
            get
            {
                // Same number-based enum conversion as BoltType, with ROTATE_SLOTS_EVEN as the
                // unbound default.
                return obj == null ? Api.Model.TBoltGroup.BoltRotateSlotsEnum.ROTATE_SLOTS_EVEN : (Api.Model.TBoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltRotateSlotsEnum),
                    Enum.GetName(typeof(Api.Model.TBoltGroup.BoltRotateSlotsEnum), ((TSM.BoltGroup)obj).RotateSlots));
            }
            set
            {
                if (obj != null)
                {
                    ((TSM.BoltGroup)obj).RotateSlots = (TSM.BoltGroup.BoltRotateSlotsEnum)Enum.Parse(typeof(TSM.BoltGroup.BoltRotateSlotsEnum),
                        Enum.GetName(typeof(TSM.BoltGroup.BoltRotateSlotsEnum), value));
                }
            }
        }

        public virtual Api.Geometry3d.IPoint SecondPosition
        {
            get { return obj == null ? null : new TPoint(((TSM.BoltGroup)obj).SecondPosition); }
            set { if (obj != null) ((TSM.BoltGroup)obj).SecondPosition = (Point)value.Obj; }
        }

        public virtual double SlottedHoleX
        {
            get { return obj == null ? 0 : ((TSM.BoltGroup)obj).SlottedHoleX; }
            set { if (obj != null) ((TSM.BoltGroup)obj).SlottedHoleX = value; }
        }

        public virtual double SlottedHoleY
        {
            get { return obj == null ? 0 : ((TSM.BoltGroup)obj).SlottedHoleY; }
            set { if (obj != null) ((TSM.BoltGroup)obj).SlottedHoleY = value; }
        }

        public virtual IOffset StartPointOffset
        {
            get { return obj == null ? null : new TOffset(((TSM.BoltGroup)obj).StartPointOffset); }
            set { if (obj != null) ((TSM.BoltGroup)obj).StartPointOffset = (TSM.Offset)value.Obj; }
        }

        public virtual Api.Model.TBoltGroup.BoltThreadInMaterialEnum ThreadInMaterial
        {
            get
            {
                // Unbound default is THREAD_IN_MATERIAL_NO; the conversion works like BoltType's
                // in both directions.
                return obj == null ? Api.Model.TBoltGroup.BoltThreadInMaterialEnum.THREAD_IN_MATERIAL_NO : (Api.Model.TBoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(Api.Model.TBoltGroup.BoltThreadInMaterialEnum),
                    Enum.GetName(typeof(Api.Model.TBoltGroup.BoltThreadInMaterialEnum), ((TSM.BoltGroup)obj).ThreadInMaterial));
            }
            set
            {
                if (obj != null)
                {
                    ((TSM.BoltGroup)obj).ThreadInMaterial = (TSM.BoltGroup.BoltThreadInMaterialEnum)Enum.Parse(typeof(TSM.BoltGroup.BoltThreadInMaterialEnum),
                        Enum.GetName(typeof(TSM.BoltGroup.BoltThreadInMaterialEnum), value));
                }
            }
        }

        public virtual double Tolerance
        {
            get { return obj == null ? 0 : ((TSM.BoltGroup)obj).Tolerance; }
            set { if (obj != null) ((TSM.BoltGroup)obj).Tolerance = value; }
        }

        public virtual bool Washer1
        {
            get { return obj == null ? false : ((TSM.BoltGroup)obj).Washer1; }
            set { if (obj != null) ((TSM.BoltGroup)obj).Washer1 = value; }
        }

        public virtual bool Washer2
        {
            get { return obj == null ? false : ((TSM.BoltGroup)obj).Washer2; }
            set { if (obj != null) ((TSM.BoltGroup)obj).Washer2 = value; }
        }

        public virtual bool Washer3
        {
            get { return obj == null ? false : ((TSM.BoltGroup)obj).Washer3; }
            set { if (obj != null) ((TSM.BoltGroup)obj).Washer3 = value; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Unlike the properties, these methods do not check obj, so an unbound wrapper throws
        /// NullReferenceException; M must also be non-null and wrap a TSM.Part.
        /// </summary>
        public virtual bool AddOtherPartToBolt(IPart M) => ((TSM.BoltGroup)obj).AddOtherPartToBolt((TSM.Part)M.Obj);

        public virtual ArrayList GetOtherPartsToBolt() => ((TSM.BoltGroup)obj).GetOtherPartsToBolt();

        public virtual bool RemoveOtherPartToBolt(IPart M) => ((TSM.BoltGroup)obj).RemoveOtherPartToBolt((TSM.Part)M.Obj);

        #endregion
    }



    /// <summary>
    /// Adds nothing beyond passing obj to the API base class of the same name.
    /// </summary>
    [Serializable]
    public class TBoltHoleAttributes : Api.Model.TBoltHoleAttributes
    {
        public TBoltHoleAttributes(object obj) : base(obj) { }
    }

    public class TBoltCircle : TBoltGroup, IBoltCircle
    {
        #region 构造函数

        /// <summary>
        /// Creates a new in-memory BoltCircle, which becomes part of the model only after Insert.
        /// </summary>
        public TBoltCircle() { obj = new BoltCircle(); }
        public TBoltCircle(object obj) : base(obj) { }

        #endregion

        #region 属性

        public virtual double Diameter
        {
            // Casts to BoltCircle, not BoltGroup, so a TBoltCircle built around any other bolt
            // group type throws InvalidCastException here.
            get { return obj == null ? 0 : ((BoltCircle)obj).Diameter; }
            set { if (obj != null) ((BoltCircle)obj).Diameter = value; }
        }

        #endregion
    }

    [Serializable]
    public class TBoltArray : TBoltGroup, IBoltArray
    {
        #region 构造函数

        /// <summary>
        /// Starts from a new Tekla BoltArray, so the X and Y distance lists are empty until filled.
        /// </summary>
        public TBoltArray() { obj = new BoltArray(); }
        public TBoltArray(object obj) : base(obj) { }

        #endregion

        #region 方法

        /// <summary>
        /// The distance methods forward straight to the Tekla lists; Index values are passed
        /// through unchecked, so out-of-range handling is left to Tekla.
        /// </summary>
        public virtual bool AddBoltDistX(double DistX) => ((BoltArray)obj).AddBoltDistX(DistX);

        public virtual bool AddBoltDistY(double DistY) => ((BoltArray)obj).AddBoltDistY(DistY);

        /// <summary>
        /// These overrides call the Tekla object directly. Insert adds it to the open model, Modify
        /// and Delete act on an object already there, and Select reloads its values from the model.
        /// </summary>
        public override bool Delete() => ((BoltArray)obj).Delete();

        public virtual double GetBoltDistX(int Index) => ((BoltArray)obj).GetBoltDistX(Index);

        public virtual int GetBoltDistXCount() => ((BoltArray)obj).GetBoltDistXCount();

        public virtual double GetBoltDistY(int Index) => ((BoltArray)obj).GetBoltDistY(Index);

        public virtual int GetBoltDistYCount() => ((BoltArray)obj).GetBoltDistYCount();

        public override bool Insert() => ((BoltArray)obj).Insert();

        public override bool Modify() => ((BoltArray)obj).Modify();

        public virtual bool RemoveBoltDistX(int Index) => ((BoltArray)obj).RemoveBoltDistX(Index);

        public virtual bool RemoveBoltDistY(int Index) => ((BoltArray)obj).RemoveBoltDistY(Index);

        public override bool Select() => ((BoltArray)obj).Select();

        public virtual bool SetBoltDistX(int Index, double DistX) => ((BoltArray)obj).SetBoltDistX(Index, DistX);

        public virtual bool SetBoltDistY(int Index, double DistY) => ((BoltArray)obj).SetBoltDistY(Index, DistY);

        #endregion
    }

    [Serializable]
    public class TBoltXYList : TBoltGroup, IBoltXYList
    {
        #region 构造方法

        /// <summary>
        /// Starts from a new Tekla BoltXYList whose coordinate lists are empty.
        /// </summary>
        public TBoltXYList() { obj = new BoltXYList(); }
        public TBoltXYList(object obj) : base(obj) { }

        #endregion

        #region 方法

        /// <summary>
        /// Only add and read are offered here; unlike TBoltArray there are no methods to set or
        /// remove single entries by index.
        /// </summary>
        public virtual bool AddBoltDistX(double DistX) => ((BoltXYList)obj).AddBoltDistX(DistX);

        public virtual bool AddBoltDistY(double DistY) => ((BoltXYList)obj).AddBoltDistY(DistY);

        public override bool Delete() => ((BoltXYList)obj).Delete();

        public virtual double GetBoltDistX(int Index) => ((BoltXYList)obj).GetBoltDistX(Index);

        public virtual int GetBoltDistXCount() => ((BoltXYList)obj).GetBoltDistXCount();

        public virtual double GetBoltDistY(int Index) => ((BoltXYList)obj).GetBoltDistY(Index);

        public virtual int GetBoltDistYCount() => ((BoltXYList)obj).GetBoltDistYCount();

        /// <summary>
        /// Insert, Modify, Delete and Select go to the BoltXYList itself, with the same model order
        /// as in TBoltArray.
        /// </summary>
        public override bool Insert() => ((BoltXYList)obj).Insert();

        public override bool Modify() => ((BoltXYList)obj).Modify();

        public override bool Select() => ((BoltXYList)obj).Select();

        #endregion
    }


    [Serializable]
    public class TBoolean : TModelObject, IBoolean
    {

        #region 构造函数

        /// <summary>
        /// Leaves obj unset, so Father reads null until obj is assigned or a subclass creates its
        /// object.
        /// </summary>
        public TBoolean() { }
        public TBoolean(object obj) : base(obj) { }

        #endregion

        #region 属性

        public virtual IModelObject Father
        {
            // The Tekla Boolean class is named through TSM because the System import also brings
            // in System.Boolean. The father is wrapped as a plain TModelObject, not a part
            // wrapper, so part-specific members are not reachable through it.
            get { return obj == null ? null : new TModelObject(((TSM.Boolean)obj).Father); }
            // Needs a non-null value whose Obj is a TSM.ModelObject once obj is set.
            set { if (obj != null) ((TSM.Boolean)obj).Father = (TSM.ModelObject)value.Obj; }
        }

        #endregion
    }

    [Serializable]
    public class TBooleanPart : TBoolean, IBooleanPart
    {
        #region 构造方法

        /// <summary>
        /// Creates a new in-memory Tekla BooleanPart that must still get an operative part and a
        /// father before it is inserted.
        /// </summary>
        public TBooleanPart() { obj = new TSM.BooleanPart(); }
        public TBooleanPart(object obj) : base(obj) { }

        #endregion

        #region 属性

        public virtual IPart OperativePart
        {
            // Reads wrap the Tekla part in a new TPart each time; writes unwrap value.Obj as a
            // TSM.Part.
            get { return obj == null ? null : new TPart(((TSM.BooleanPart)obj).OperativePart); }
            set { if (obj != null) ((TSM.BooleanPart)obj).OperativePart = (TSM.Part)value.Obj; }
        }

        public virtual Api.Model.TBooleanPart.BooleanTypeEnum Type
        {
            // Converts by the same number-based lookup as the bolt enums and returns BOOLEAN_ADD
            // when obj is unset.
            get { return obj == null ? Api.Model.TBooleanPart.BooleanTypeEnum.BOOLEAN_ADD : (Api.Model.TBooleanPart.BooleanTypeEnum)Enum.Parse(typeof(Api.Model.TBooleanPart.BooleanTypeEnum), Enum.GetName(typeof(Api.Model.TBooleanPart.BooleanTypeEnum), ((TSM.BooleanPart)obj).Type)); }
            set { if (obj != null) ((TSM.BooleanPart)obj).Type = (TSM.BooleanPart.BooleanTypeEnum)Enum.Parse(typeof(TSM.BooleanPart.BooleanTypeEnum), Enum.GetName(typeof(TSM.BooleanPart.BooleanTypeEnum), value)); }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Forwarded straight to the Tekla BooleanPart, which must already be in the model for
        /// Delete, Modify and Select to apply.
        /// </summary>
        public override bool Delete() => ((TSM.BooleanPart)obj).Delete();

        public override bool Insert() => ((TSM.BooleanPart)obj).Insert();

        public override bool Modify() => ((TSM.BooleanPart)obj).Modify();

        public override bool Select() => ((TSM.BooleanPart)obj).Select();

        /// <summary>
        /// Goes through Tekla's SetOperativePart method instead of the property setter; Part must
        /// be non-null and obj must be bound, since no null check is made.
        /// </summary>
        public virtual bool SetOperativePart(IPart Part) => ((TSM.BooleanPart)obj).SetOperativePart((TSM.Part)Part.Obj);

        #endregion
    }
}
