/*
 * Wraps a Tekla Structures BoltArray, a bolt group whose spacing is kept as two lists of X and Y
 * distances. Each method casts the inherited obj to BoltArray and forwards the call, returning the
 * Tekla result unchanged, while the shared properties come from TBoltGroup.
 */
using ValvoNia.Base;
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TBoltArray : TBoltGroup, IBoltArray
    {
        /// <summary>
        /// Creates its own empty Tekla BoltArray so the instance can be configured and inserted
        /// without an existing model object.
        /// </summary>
        public TBoltArray()
        {
            this.obj = new global::Tekla.Structures.Model.BoltArray();
        }

        /// <summary>
        /// obj must be a Tekla BoltArray, since every method here casts to it; another type throws
        /// InvalidCastException on the first call, and null throws NullReferenceException.
        /// </summary>
        public TBoltArray(object obj) : base(obj) { }

        /// <summary>
        /// Unlike the TBoltGroup properties, these methods check nothing for null; the bool is
        /// Tekla's own success flag.
        /// </summary>
        public virtual bool AddBoltDistX(double DistX) { return ((global::Tekla.Structures.Model.BoltArray)this.obj).AddBoltDistX(DistX); }
        public virtual bool AddBoltDistY(double DistY){return ((global::Tekla.Structures.Model.BoltArray)this.obj).AddBoltDistY(DistY);}
        public override bool Delete() { return ((global::Tekla.Structures.Model.BoltArray)this.obj).Delete(); }
        public virtual double GetBoltDistX(int Index) { return ((global::Tekla.Structures.Model.BoltArray)this.obj).GetBoltDistX(Index); }
        public virtual int GetBoltDistXCount() { return ((global::Tekla.Structures.Model.BoltArray)this.obj).GetBoltDistXCount(); }
        public virtual double GetBoltDistY(int Index) { return ((global::Tekla.Structures.Model.BoltArray)this.obj).GetBoltDistY(Index); }
        public virtual int GetBoltDistYCount() { return ((global::Tekla.Structures.Model.BoltArray)this.obj).GetBoltDistYCount(); }
        public override bool Insert() { return ((global::Tekla.Structures.Model.BoltArray)this.obj).Insert(); }
        public override bool Modify() { return ((global::Tekla.Structures.Model.BoltArray)this.obj).Modify(); }
        public virtual bool RemoveBoltDistX(int Index) { return ((global::Tekla.Structures.Model.BoltArray)this.obj).RemoveBoltDistX(Index); }
        public virtual bool RemoveBoltDistY(int Index) { return ((global::Tekla.Structures.Model.BoltArray)this.obj).RemoveBoltDistY(Index); }
        public override bool Select() { return ((global::Tekla.Structures.Model.BoltArray)this.obj).Select(); }
        public virtual bool SetBoltDistX(int Index, double DistX) { return ((global::Tekla.Structures.Model.BoltArray)this.obj).SetBoltDistX(Index, DistX); }
        public virtual bool SetBoltDistY(int Index, double DistY) { return ((global::Tekla.Structures.Model.BoltArray)this.obj).SetBoltDistY(Index, DistY); }
    }
}
