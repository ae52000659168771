/*
 * Wraps a Tekla Structures BoltArray so it can be used through IBoltArray, reusing the shared
 * bolt-group properties from TBoltGroup. Each method casts the held obj to BoltArray, forwards the
 * call unchanged and returns the platform's result. The default constructor supplies a fresh
 * BoltArray, while the other constructor adopts an existing object through the base class.
 */
using System;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;
namespace QuavoRio.V2019i.Model
{
	[Serializable()]
    public class TBoltArray : TBoltGroup, IBoltArray
	{
		#region Constructors/Destructor
		public TBoltArray()
		{
			// Stores the new platform object in the inherited obj field that every member below
			// casts.
			obj = new global::Tekla.Structures.Model.BoltArray();
		}
		public TBoltArray(object obj) : base(obj)
		{
		}
		#endregion
		#region Methods
        /// <summary>
        /// Unlike the properties in TBoltGroup, these methods do not test obj for null. A null obj
        /// makes the call throw NullReferenceException, and an obj of another type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public virtual bool AddBoltDistX(double DistX) { return  ((global::Tekla.Structures.Model.BoltArray)obj).AddBoltDistX(DistX); }
        public virtual bool AddBoltDistY(double DistY) { return  ((global::Tekla.Structures.Model.BoltArray)obj).AddBoltDistY(DistY); }
        /// <summary>
        /// Delete, Insert, Modify and Select override the TModelObject members so that the model
        /// operations go to the BoltArray cast of obj.
        /// </summary>
        public override bool Delete() { return  ((global::Tekla.Structures.Model.BoltArray)obj).Delete(); }
        public virtual double GetBoltDistX(int Index) { return  ((global::Tekla.Structures.Model.BoltArray)obj).GetBoltDistX(Index); }
        public virtual int GetBoltDistXCount() { return  ((global::Tekla.Structures.Model.BoltArray)obj).GetBoltDistXCount(); }
        public virtual double GetBoltDistY(int Index) { return  ((global::Tekla.Structures.Model.BoltArray)obj).GetBoltDistY(Index); }
        public virtual int GetBoltDistYCount() { return  ((global::Tekla.Structures.Model.BoltArray)obj).GetBoltDistYCount(); }
        public override bool Insert() { return  ((global::Tekla.Structures.Model.BoltArray)obj).Insert(); }
        public override bool Modify() { return  ((global::Tekla.Structures.Model.BoltArray)obj).Modify(); }
        public virtual bool RemoveBoltDistX(int Index) { return  ((global::Tekla.Structures.Model.BoltArray)obj).RemoveBoltDistX(Index); }
        public virtual bool RemoveBoltDistY(int Index) { return  ((global::Tekla.Structures.Model.BoltArray)obj).RemoveBoltDistY(Index); }
        public override bool Select() { return  ((global::Tekla.Structures.Model.BoltArray)obj).Select(); }
        public virtual bool SetBoltDistX(int Index, double DistX) { return  ((global::Tekla.Structures.Model.BoltArray)obj).SetBoltDistX(Index, DistX); }
        public virtual bool SetBoltDistY(int Index, double DistY) { return  ((global::Tekla.Structures.Model.BoltArray)obj).SetBoltDistY(Index, DistY); }
		#endregion
	}
}
