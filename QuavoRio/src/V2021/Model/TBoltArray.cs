/*
 * Wraps a Tekla bolt array, whose bolt layout is kept as two lists of distances, one for X and one
 * for Y, and forwards list edits and model operations to it. The default constructor creates a
 * fresh BoltArray once the base constructor has run; the other adopts the given object unchecked,
 * so a wrong type only fails at the first cast with InvalidCastException. None of the methods
 * guard against a null obj.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using Tekla.Structures.Geometry3d;

namespace QuavoRio.V2021.Model
{
    [Serializable]
    public class TBoltArray : TBoltGroup, IBoltArray
    {

        #region Constructor
        public TBoltArray()
            : base()
        {
            // Set after base() returns, so it overrides anything the base constructor stored in
            // obj.
            this.obj = new global::Tekla.Structures.Model.BoltArray();
        }
        public TBoltArray(object obj)
            : base(obj) { }
        #endregion
        #region Methode
        /// <summary>
        /// Appends one distance to the X list; GetBoltDistX, SetBoltDistX and RemoveBoltDistX
        /// address the same list by Index, with GetBoltDistXCount giving its length, and the Y
        /// methods mirror this on the second list.
        /// </summary>
        public virtual bool AddBoltDistX(double DistX)
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).AddBoltDistX(DistX);
        }
        public virtual bool AddBoltDistY(double DistY)
        {
            return ((global::Tekla.Structures.Model.BoltArray)this.obj).AddBoltDistY(DistY);
        }
        /// <summary>
        /// These overrides cast to BoltArray, so a wrapper built around any other Tekla object
        /// throws InvalidCastException here rather than returning false.
        /// </summary>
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
        #endregion
    }
}
