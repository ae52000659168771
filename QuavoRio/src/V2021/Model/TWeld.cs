/*
 * Wraps a Tekla Weld and adds the weld position and the logical weld lookup to what TBaseWeld
 * provides. Position converts between the Tekla enum and the Api enum by member name in both
 * directions. Insert, Select, Modify and Delete pass through a ModelObject reference to the
 * wrapped Weld.
 */
using System;

namespace QuavoRio.V2021.Model
{
    /// <summary>
    /// Modelobject of type Weld
    /// </summary>
    [Serializable]
    public class TWeld : TBaseWeld, Api.Model.IWeld
    {
        public virtual Api.Model.TWeld.WeldPositionEnum Position
        {
            get
            {
                // Enum.GetName looks up the Tekla value's underlying number among the Api enum's
                // members, and Enum.Parse turns the name it finds back into the Api value. If the
                // Api enum has no member with that number, GetName returns null and Parse throws
                // ArgumentNullException. An empty wrapper reads as WELD_POSITION_PLUS_X.
                return obj is null ? Api.Model.TWeld.WeldPositionEnum.WELD_POSITION_PLUS_X : 
                    (Api.Model.TWeld.WeldPositionEnum)Enum.Parse(typeof(Api.Model.TWeld.WeldPositionEnum), Enum.GetName(typeof(Api.Model.TWeld.WeldPositionEnum), ((global::Tekla.Structures.Model.Weld)obj).Position));
            }
            set
            {
                // Does the same conversion the other way, into the Tekla enum. The value is
                // dropped when obj is null.
                if (!(obj is null)) ((global::Tekla.Structures.Model.Weld)obj).Position = (global::Tekla.Structures.Model.Weld.WeldPositionEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Weld.WeldPositionEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Weld.WeldPositionEnum), value));
            }
        }

        public TWeld()
        {
            obj = new global::Tekla.Structures.Model.Weld();
        }
        public TWeld(object obj) : base(obj)
        {
        }
        
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.ModelObject)((global::Tekla.Structures.Model.Weld)obj)).Delete();
        }

        /// <summary>
        /// Only the local copy is passed by ref, and the LogicalWeld that Tekla leaves there is
        /// wrapped back into the caller's LogicalWeld.
        /// </summary>
        public virtual bool GetLogicalWeld(ref Api.Model.ILogicalWeld LogicalWeld)
        {
            // Reads LogicalWeld.Obj, so the argument itself must not be null.
            global::Tekla.Structures.Model.LogicalWeld LocalLogicalWeld = (global::Tekla.Structures.Model.LogicalWeld)LogicalWeld.Obj;
            bool result = ((global::Tekla.Structures.Model.Weld)obj).GetLogicalWeld(ref LocalLogicalWeld);
            // If Tekla leaves null, the caller's reference becomes null. Otherwise it is replaced
            // by a new TLogicalWeld, not the wrapper the caller passed in.
            LogicalWeld = LocalLogicalWeld == null ? null : new TLogicalWeld((object)LocalLogicalWeld);
            // The result is returned as Tekla gives it, whether or not a logical weld came back.
            return result;
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ModelObject)((global::Tekla.Structures.Model.Weld)obj)).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ModelObject)((global::Tekla.Structures.Model.Weld)obj)).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ModelObject)((global::Tekla.Structures.Model.Weld)obj)).Select();
        }
    }
}
