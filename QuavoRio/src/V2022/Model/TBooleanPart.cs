using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api;

namespace QuavoRio.V2022.Model
{
    /// <summary>
    /// Adapter over the Tekla BooleanPart; every member casts the wrapped obj to that type, so obj
    /// must hold a BooleanPart or the cast throws.
    /// </summary>
    [Serializable]
    public class TBooleanPart : TBoolean, QuavoRio.Api.Model.IBooleanPart
    {

        public TBooleanPart()
        {
            // The default constructor always creates a fresh Tekla BooleanPart, so obj is never
            // null for instances built this way.
            this.obj = new global::Tekla.Structures.Model.BooleanPart();
        }

        /// <summary>
        /// Wraps an existing Tekla object; the base constructor receives it and each member later
        /// casts it to BooleanPart.
        /// </summary>
        public TBooleanPart(object obj)
            : base(obj)
        {
        }

        #region Overrides

        
        /// <summary>
        /// Deletes the BooleanPart object from the port.
        /// &lt;br /&gt;Used in boolean operations. Boolean part(s) can be added and removed later by using Boolean object.
        /// </summary>
        public override bool Delete()
        {
            // Unlike the properties, these forwarding calls have no null check on obj, so a null
            // obj throws instead of returning false.
            return ((global::Tekla.Structures.Model.BooleanPart)this.obj).Delete();
        }

        /// <summary>
        /// Inserts the BooleanPart object into the port.
        /// &lt;br /&gt;Used in boolean operations. Boolean part(s) can be added and removed later by using Boolean object.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.BooleanPart)this.obj).Insert();
        }

        /// <summary>
        /// Modifies the BooleanPart object in the port.
        /// &lt;br /&gt;Used in boolean operations. Boolean part(s) can be added and removed later by using Boolean object.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.BooleanPart)this.obj).Modify();
        }

        /// <summary>
        /// Selects the modelobject in the active model.
        /// </summary>
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.BooleanPart)this.obj).Select();
        }

        #endregion


        #region IBooleanPart Members

        /// <summary>
        /// Gets or sets an reference of the base input part, "cut part", of the operative boolean. Not valid for the referenced model.
        /// </summary>
        public virtual QuavoRio.Api.Model.IPart OperativePart
        {
            // The getter builds a new TPart wrapper on each read, so two reads never return the
            // same reference.
            get
            {
                if (this.obj == null) return null;
                return new TPart (((global::Tekla.Structures.Model.BooleanPart)this.obj).OperativePart);
            }
            set
            {
                // The setter casts value.Obj to a Tekla Part; a null value throws, and a wrapper
                // around a non-Part throws an invalid cast.
                if (this.obj != null) ((global::Tekla.Structures.Model.BooleanPart)this.obj).OperativePart = (global::Tekla.Structures.Model.Part)value.Obj;
                
            }
        }

        /// <summary>
        /// Returns the type of the boolean part, "cut part" or "fitting part".
        /// </summary>
        public virtual QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum Type
        {
            get
            {
                // With no wrapped object the getter reports BOOLEAN_ADD as its default.
                if (this.obj == null) return QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum.BOOLEAN_ADD;
                // Conversion goes by member name and not by number: the Tekla value's name is
                // parsed into the product enum. A Tekla member with no same-named product member
                // gives a null name, and Enum.Parse throws.
                return (global::QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum)Enum.Parse (typeof(global::QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum),Enum.GetName( typeof(global::QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum), ((global::Tekla.Structures.Model.BooleanPart) this.obj).Type));
            }
            set
            {
                // The setter maps the same way in reverse, by name from the product enum into the
                // Tekla enum.
                if (this.obj != null) ((global::Tekla.Structures.Model.BooleanPart)this.obj).Type = (global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum), value)); ;
            }
        }

        /// <summary>
        /// Sets the operative part. This is the current base input part, "cut part", of the operative boolean.
        /// </summary>
        /// <param name="Part">,IPart</param>

        public virtual bool SetOperativePart(QuavoRio.Api.Model.IPart Part)
        {
            // Has no null guard on obj or on Part, so either being null throws.
            return ((global::Tekla.Structures.Model.BooleanPart)this.obj).SetOperativePart((global::Tekla.Structures.Model.Part)Part.Obj);
        }
        
        #endregion


    }
}
