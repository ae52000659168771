/*
 * Wraps a native Tekla BentPlate behind the QuavoRio part interfaces. Thickness reads through to
 * the wrapped object, and Insert, Modify, Select and Delete each cast base.obj to BentPlate and
 * return the native call's result.
 */
namespace QuavoRio.V2019.Model
{
    using QuavoRio.Api;
    using QuavoRio.Api.Model;
    using System;

    [Serializable]
    public class TBentPlate : TPart, IBentPlate, IPart, IModelObject, IObject, ITekla, IIAssemblable
    {
        public double Thickness
        {
            get
            {
                // With no wrapped object the getter returns double.MaxValue, not zero.
                if (base.obj == null)
                {
                    return double.MaxValue;
                }
                return ((global::Tekla.Structures.Model.BentPlate)base.obj).Thickness;
            }
        }

        /// <summary>
        /// Creates no native BentPlate of its own.
        /// </summary>
        public TBentPlate()
        {
        }

        public TBentPlate(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Delete, Insert, Modify and Select have no null guard: a null base.obj throws
        /// NullReferenceException, and an object of another type throws InvalidCastException.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.BentPlate)base.obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.BentPlate)base.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.BentPlate)base.obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.BentPlate)base.obj).Select();
        }
    }
}
