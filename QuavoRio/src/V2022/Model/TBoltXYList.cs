/*
 * Wraps a Tekla Structures BoltXYList, a bolt group placed by lists of X and Y distances; each
 * method casts the inherited obj to BoltXYList and forwards the call. Unlike TBoltArray, it can
 * add and read distances but cannot set or remove them.
 */
using QuavoRio.Api;
using QuavoRio.Api.Model;
using System;
using System.Linq;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TBoltXYList :
    TBoltGroup, IBoltXYList
    {
        /// <summary>
        /// Supplies a new, empty Tekla BoltXYList so the object is usable before any model object
        /// exists.
        /// </summary>
        public TBoltXYList()
        {
            this.obj = new global::Tekla.Structures.Model.BoltXYList();
        }

        public TBoltXYList(object obj) : base(obj) { }

        public virtual bool AddBoltDistX(double DistX) { return ((global::Tekla.Structures.Model.BoltXYList)this.obj).AddBoltDistX(DistX); }
        public virtual bool AddBoltDistY(double DistY) { return ((global::Tekla.Structures.Model.BoltXYList)this.obj).AddBoltDistY(DistY); }
        public override bool Delete() { return ((global::Tekla.Structures.Model.BoltXYList)this.obj).Delete(); }
        /// <summary>
        /// Index is passed to Tekla unchanged; the count methods give the number of stored
        /// distances that bounds it.
        /// </summary>
        public virtual double GetBoltDistX(int Index) { return ((global::Tekla.Structures.Model.BoltXYList)this.obj).GetBoltDistX(Index); }
        public virtual int GetBoltDistXCount() { return ((global::Tekla.Structures.Model.BoltXYList)this.obj).GetBoltDistXCount(); }
        public virtual double GetBoltDistY(int Index) { return ((global::Tekla.Structures.Model.BoltXYList)this.obj).GetBoltDistY(Index); }
        public virtual int GetBoltDistYCount() { return ((global::Tekla.Structures.Model.BoltXYList)this.obj).GetBoltDistYCount(); }
        public override bool Insert() { return ((global::Tekla.Structures.Model.BoltXYList)this.obj).Insert(); }
        public override bool Modify() { return ((global::Tekla.Structures.Model.BoltXYList)this.obj).Modify(); }
        public override bool Select() { return ((global::Tekla.Structures.Model.BoltXYList)this.obj).Select(); }
    }
}
