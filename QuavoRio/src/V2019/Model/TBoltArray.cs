/*
 * Wraps a Tekla Structures BoltArray so callers can use it through the IBoltArray interface. The
 * default constructor creates a new Tekla BoltArray and stores it in the inherited obj field,
 * while the object constructor hands an existing instance to TBoltGroup. Every method casts obj to
 * BoltArray, forwards the call with its arguments unchanged and returns the Tekla result. A null
 * obj therefore throws NullReferenceException, and an obj of another type throws
 * InvalidCastException. GetBoltDistXCount and GetBoltDistYCount give the number of spacing entries
 * that the index-based get, set and remove calls work against.
 */
using System;

namespace QuavoRio.V2019.Model
{
    /// <summary>
    /// 螺栓數組類
    /// </summary>
    [Serializable()]
    public class TBoltArray : TBoltGroup, QuavoRio.Api.Model.IBoltArray
    {
        /// <summary>
        /// Creates the underlying Tekla object here, so a wrapper made this way can have its
        /// properties set before Insert is called.
        /// </summary>
        public TBoltArray()
        {
            this.obj = new global::Tekla.Structures.Model.BoltArray();
        }

        /// <summary>
        /// The object goes to the base constructor; every method below casts obj to BoltArray, so
        /// anything else fails at the first call.
        /// </summary>
        public TBoltArray(object obj) : base(obj)
        {

        }

        public virtual bool AddBoltDistX(double DistX)
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).AddBoltDistX(DistX);
        }

        public virtual bool AddBoltDistY(double DistY)
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).AddBoltDistY(DistY);
        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).Delete();
        }

        public virtual double GetBoltDistX(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).GetBoltDistX(Index);
        }

        public virtual int GetBoltDistXCount()
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).GetBoltDistXCount();
        }

        public virtual double GetBoltDistY(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).GetBoltDistY(Index);
        }

        public virtual int GetBoltDistYCount()
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).GetBoltDistYCount();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).Modify();
        }

        /// <summary>
        /// Index is passed through as given, and the Tekla object decides what an out-of-range
        /// index does.
        /// </summary>
        public virtual bool RemoveBoltDistX(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).RemoveBoltDistX(Index);
        }

        public virtual bool RemoveBoltDistY(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).RemoveBoltDistY(Index);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).Select();
        }

        public virtual bool SetBoltDistX(int Index, double DistX)
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).SetBoltDistX(Index, DistX);
        }

        public virtual bool SetBoltDistY(int Index, double DistY)
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).SetBoltDistY(Index, DistY);
        }
    }
}
