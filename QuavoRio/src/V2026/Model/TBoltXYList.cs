/*
 * Wraps a Tekla BoltXYList and forwards every call to it unchanged, adding only the cast from obj.
 * X and Y distances are added and read through separate methods, each with its own count and
 * index.
 */
using QuavoRio.Api.Model;
using System;
using QuavoRio.V2026.Model;

namespace QuavoRio.V2026.Model
{
    [Serializable]
    public class TBoltXYList : TBoltGroup, IBoltXYList
    {
        /// <summary>
        /// Creates a new Tekla BoltXYList, which the Insert, Modify, Select and Delete overrides
        /// act on.
        /// </summary>
        public TBoltXYList()
        {
            obj = new global::Tekla.Structures.Model.BoltXYList();
        }

        public TBoltXYList(Object obj) : base(obj)
        {
        }

        /// <summary>
        /// Unlike the null-checked properties in this folder, none of these methods checks obj: a
        /// null obj gives NullReferenceException, and an object that is not a BoltXYList gives
        /// InvalidCastException.
        /// </summary>
        public virtual bool AddBoltDistX(double DistX)
        {
            return ((global::Tekla.Structures.Model.BoltXYList)obj).AddBoltDistX(DistX);
        }

        public virtual bool AddBoltDistY(double DistY)
        {
            return ((global::Tekla.Structures.Model.BoltXYList)obj).AddBoltDistY(DistY);
        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.BoltXYList)obj).Delete();
        }

        /// <summary>
        /// Index is passed through unchecked, so the result for an out-of-range index comes from
        /// the Tekla call.
        /// </summary>
        public virtual double GetBoltDistX(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltXYList)obj).GetBoltDistX(Index);
        }

        public virtual int GetBoltDistXCount()
        {
            return ((global::Tekla.Structures.Model.BoltXYList)obj).GetBoltDistXCount();
        }

        public virtual double GetBoltDistY(int Index)
        {
            return ((global::Tekla.Structures.Model.BoltXYList)obj).GetBoltDistY(Index);
        }

        public virtual int GetBoltDistYCount()
        {
            return ((global::Tekla.Structures.Model.BoltXYList)obj).GetBoltDistYCount();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.BoltXYList)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.BoltXYList)obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.BoltXYList)obj).Select();
        }
    }
}
