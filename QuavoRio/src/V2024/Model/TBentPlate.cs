/*
 * Wraps a library bent plate behind IBentPlate, adding a read-only Thickness and routing the model
 * operations to the library BentPlate type.
 */
using QuavoRio.Api.Model;
using QuavoRio.V2024.Geometry3d;
using System;
using System.Linq;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TBentPlate : TPart, IBentPlate
    {
        public TBentPlate() : base()
        {

        }

        public TBentPlate(object obj) : base(obj)
        {
        }

        #region TBentPlate member

        /// <summary>
        /// Returns double.MaxValue rather than 0 when obj is null, so check for that before using
        /// the result in arithmetic.
        /// </summary>
        public double Thickness => obj != null ? ((global::Tekla.Structures.Model.BentPlate)obj).Thickness : double.MaxValue;

        #endregion

        #region ModelObject member

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.BentPlate)obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.BentPlate)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.BentPlate)obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.BentPlate)obj).Select();
        }
        #endregion
    }
}
