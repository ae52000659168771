/*
 * Wraps a BoltArray, which keeps two indexed lists of distances, X and Y, and adds operations on
 * those lists to the properties inherited from TBoltGroup. The lists are edited through the Add,
 * Set and Remove methods and read through the Get and Count methods. Every method casts obj to
 * BoltArray and returns the wrapped call's result unchanged, with no null check, so a wrapper
 * without an object throws NullReferenceException.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2023.Model
{
    [Serializable]
    public class TBoltArray : TBoltGroup, IBoltArray
    {

        /// <summary>
        /// Returns the wrapped call's bool as is; the distance is not validated here.
        /// </summary>
        public virtual bool AddBoltDistX(double DistX)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).AddBoltDistX(DistX);
        }

        public virtual bool AddBoltDistY(double DistY)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).AddBoltDistY(DistY);
        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).Delete();
        }

        /// <summary>
        /// Index is not range-checked here; the wrapped call decides what an out-of-range index
        /// does.
        /// </summary>
        public virtual double GetBoltDistX(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).GetBoltDistX(Index);
        }

        public virtual int GetBoltDistXCount()
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).GetBoltDistXCount();
        }

        public virtual double GetBoltDistY(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).GetBoltDistY(Index);
        }

        public virtual int GetBoltDistYCount()
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).GetBoltDistYCount();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).Modify();
        }

        /// <summary>
        /// Index goes through unchecked, as in the Get and Set methods.
        /// </summary>
        public virtual bool RemoveBoltDistX(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).RemoveBoltDistX(Index);
        }

        public virtual bool RemoveBoltDistY(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).RemoveBoltDistY(Index);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).Select();
        }

        public virtual bool SetBoltDistX(int Index, double DistX)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).SetBoltDistX(Index, DistX);
        }

        public virtual bool SetBoltDistY(int Index, double DistY)
        {
            return ((global::Tekla.Structures.Model.BoltArray)obj).SetBoltDistY(Index, DistY);
        }

        /// <summary>
        /// base() runs first, then a new BoltArray replaces whatever obj held, so a wrapper made
        /// this way always has an object to forward to.
        /// </summary>
        public TBoltArray() : base()
        {
            obj = new global::Tekla.Structures.Model.BoltArray();
        }

        /// <summary>
        /// Nothing here checks the object's type; a wrong type fails at the cast in whichever
        /// method is called first.
        /// </summary>
        public TBoltArray(object obj) : base(obj)
        {
        }
    }
}
