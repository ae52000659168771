/*
 * Wraps a Tekla bolt XY list, whose layout is held as two lists of distances, one for X and one
 * for Y, and forwards list edits and model operations to it. Unlike the bolt array wrapper it
 * offers add, read and count, but no set or remove. The default constructor creates a fresh
 * BoltXYList once base() has run; the other adopts any object, which must be a BoltXYList by the
 * first call or the cast throws InvalidCastException. No method checks obj for null.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using Tekla.Structures.Geometry3d;

namespace QuavoRio.V2021.Model
{
    [Serializable]
    public class TBoltXYList : TBoltGroup, IBoltXYList
    {

        #region Constructor
        public TBoltXYList()
            : base()
        {
            this.obj = new global::Tekla.Structures.Model.BoltXYList();
        }
        public TBoltXYList(object obj)
            : base(obj) { }
        #endregion
        #region Methode
        /// <summary>
        /// Appends one X entry; read entries back by Index with GetBoltDistX and count them with
        /// GetBoltDistXCount, and the Y methods work the same way on the second list.
        /// </summary>
        public virtual bool AddBoltDistX(double DistX)
        {
            return ((global::Tekla.Structures.Model.BoltXYList)this.obj).AddBoltDistX(DistX);
        }
        public virtual bool AddBoltDistY(double DistY)
        {
            return ((global::Tekla.Structures.Model.BoltXYList)this.obj).AddBoltDistY(DistY);
        }
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.BoltXYList)this.obj).Delete();
        }
        public virtual double GetBoltDistX(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltXYList)this.obj).GetBoltDistX(Index);
        }
        public virtual int GetBoltDistXCount()
        {
            return ((global::Tekla.Structures.Model.BoltXYList)this.obj).GetBoltDistXCount();
        }
        public virtual double GetBoltDistY(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltXYList)this.obj).GetBoltDistY(Index);
        }
        public virtual int GetBoltDistYCount()
        {
            return ((global::Tekla.Structures.Model.BoltXYList)this.obj).GetBoltDistYCount();
        }
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.BoltXYList)this.obj).Insert();
        }
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.BoltXYList)this.obj).Modify();
        }
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.BoltXYList)this.obj).Select();
        }
        #endregion
    }
}
