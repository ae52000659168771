/*
 * Exposes a Tekla Structures bent plate through the QuavoRio IBentPlate interface: Thickness is
 * read from the wrapped object held in the inherited obj field, and model operations are forwarded
 * to that object.
 */
using QuavoRio.Api;
using QuavoRio.Api.Model;
using System;
using System.Linq;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TBentPlate
        : TPart, IBentPlate
    {
        /// <summary>
        /// With no wrapped object this reads double.MaxValue, not the 0 that the bolt wrappers
        /// return.
        /// </summary>
        public double Thickness { get { return (this.obj == null ? double.MaxValue : ((global::Tekla.Structures.Model.BentPlate)this.obj).Thickness); } }

        public TBentPlate() { }
        public TBentPlate(object obj)
            :base(obj)
        {

        }

        public override bool Delete(){return ((global::Tekla.Structures.Model.BentPlate)this.obj).Delete();}
        public override bool Insert() { return ((global::Tekla.Structures.Model.BentPlate)this.obj).Insert(); }
        public override bool Modify() { return ((global::Tekla.Structures.Model.BentPlate)this.obj).Modify(); }
        public override bool Select() { return ((global::Tekla.Structures.Model.BentPlate)this.obj).Select(); }
    }
}
