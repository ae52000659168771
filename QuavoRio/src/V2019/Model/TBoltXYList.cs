/*
 * Wraps a Tekla BoltXYList behind IBoltXYList, following the same pattern as TBoltArray. The
 * default constructor creates the Tekla object, and the other passes an existing one to
 * TBoltGroup. Each method casts obj to BoltXYList and returns the Tekla result, so a null obj
 * makes every method throw NullReferenceException. Spacing values can be added, read by index and
 * counted through this wrapper.
 */
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TBoltXYList : TBoltGroup, QuavoRio.Api.Model.IBoltXYList
    {
        public TBoltXYList()
        {
            this.obj = new global::Tekla.Structures.Model.BoltXYList();
        }

        public TBoltXYList(object obj) : base(obj)
        {

        }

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

        /// <summary>
        /// Index goes to Tekla unchanged; GetBoltDistXCount gives how many X entries exist.
        /// </summary>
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
    }
}
