/*
 * Wraps a Tekla BentPlate held in the inherited obj field, forwarding Delete, Insert, Modify and
 * Select to it and exposing its Thickness. Each call casts obj to BentPlate, so obj must hold one.
 */
using QuavoRio.Api.Model;
using System;
using QuavoRio.V2023.Geometry3d;
using System.Linq;

namespace QuavoRio.V2023.Model
{
    [Serializable]
    public class TBentPlate : TPart, IBentPlate
    {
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

        /// <summary>
        /// With no wrapped plate this reports double.MaxValue rather than zero.
        /// </summary>
        public double Thickness => (obj is null ? double.MaxValue : ((global::Tekla.Structures.Model.BentPlate)obj).Thickness);


        public TBentPlate() { }

        public TBentPlate(object obj) : base(obj)
        {
        }
    }
}
