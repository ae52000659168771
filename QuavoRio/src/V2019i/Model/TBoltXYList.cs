/*
 * Wraps a Tekla Structures BoltXYList behind IBoltXYList, on top of the shared TBoltGroup members.
 * Its methods cast obj to BoltXYList and forward each call. The distance lists can be added to,
 * read and counted, but unlike TBoltArray this wrapper has no set or remove for them.
 */
using System;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;
namespace QuavoRio.V2019i.Model
{
    [Serializable()]
    public class TBoltXYList : TBoltGroup, IBoltXYList
	{
		#region Constructors/Destructor
		public TBoltXYList()
		{
			// Fills the inherited obj with a new platform BoltXYList; the other constructor adopts
			// an existing one through the base class instead.
			this.obj = new global::Tekla.Structures.Model.BoltXYList();
		}
		public TBoltXYList(object obj):base(obj)
		{
		}
		#endregion
		#region Methods
		#region Methods
        /// <summary>
        /// There is no null test on obj here: a null obj throws NullReferenceException, and an obj
        /// that is not a BoltXYList throws InvalidCastException.
        /// </summary>
        public virtual bool AddBoltDistX(double DistX) { return  ((global::Tekla.Structures.Model.BoltXYList)obj).AddBoltDistX(DistX); }
        public virtual bool AddBoltDistY(double DistY) { return  ((global::Tekla.Structures.Model.BoltXYList)obj).AddBoltDistY(DistY); }
        public override bool Delete() { return  ((global::Tekla.Structures.Model.BoltXYList)obj).Delete(); }
        public virtual double GetBoltDistX(int Index) { return  ((global::Tekla.Structures.Model.BoltXYList)obj).GetBoltDistX(Index); }
        public virtual int GetBoltDistXCount() { return  ((global::Tekla.Structures.Model.BoltXYList)obj).GetBoltDistXCount(); }
        public virtual double GetBoltDistY(int Index) { return  ((global::Tekla.Structures.Model.BoltXYList)obj).GetBoltDistY(Index); }
        public virtual int GetBoltDistYCount() { return  ((global::Tekla.Structures.Model.BoltXYList)obj).GetBoltDistYCount(); }
        public override bool Insert() { return  ((global::Tekla.Structures.Model.BoltXYList)obj).Insert(); }
        public override bool Modify() { return  ((global::Tekla.Structures.Model.BoltXYList)obj).Modify(); }
        public override bool Select() { return  ((global::Tekla.Structures.Model.BoltXYList)obj).Select(); }
		#endregion
		#endregion
    }
}
