/*
 * Wraps a Tekla Structures BoltXYList behind the IBoltXYList interface: every method casts the
 * held obj to Model.BoltXYList, forwards the call and returns the Tekla result unchanged. The
 * parameterless constructor creates a new Tekla object, while the object constructor hands an
 * existing one to the base class. Bolt distances are appended one at a time and read back by
 * index, with the count methods giving the valid index range.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	using Geometry3d = global::Tekla.Structures.Geometry3d;
	using Model = global::Tekla.Structures.Model;
	using Catalogs = global::Tekla.Structures.Catalogs;

	[Serializable]
	public class TBoltXYList : TBoltGroup,IBoltXYList {
		
		/// <summary>
		/// A fresh, empty Model.BoltXYList is created here, so distances can be added before Insert
		/// is called.
		/// </summary>
		public TBoltXYList (){
            this.obj = new Model.BoltXYList();
		}

		public TBoltXYList(object obj) : base(obj){
		}
		
		public virtual bool AddBoltDistX(double DistX){
            return ((Model.BoltXYList)this.obj).AddBoltDistX(DistX);
		}
		public virtual bool AddBoltDistY(double DistY){
            return ((Model.BoltXYList)this.obj).AddBoltDistY(DistY);
		}
		public override bool Delete(){
            return ((Model.BoltXYList)this.obj).Delete();
		}
		/// <summary>
		/// No range check is done here, so Index must be checked against GetBoltDistXCount() by the
		/// caller.
		/// </summary>
		public virtual double GetBoltDistX(int Index){
            return ((Model.BoltXYList)this.obj).GetBoltDistX(Index);
		}
		public virtual int GetBoltDistXCount(){
            return ((Model.BoltXYList)this.obj).GetBoltDistXCount();
		}
		public virtual double GetBoltDistY(int Index){
            return ((Model.BoltXYList)this.obj).GetBoltDistY(Index);
		}
		public virtual int GetBoltDistYCount(){
            return ((Model.BoltXYList)this.obj).GetBoltDistYCount();
		}
		public override bool Insert(){
            return ((Model.BoltXYList)this.obj).Insert();
		}
		public override bool Modify(){
            return ((Model.BoltXYList)this.obj).Modify();
		}
		public override bool Select(){
            return ((Model.BoltXYList)this.obj).Select();
		}
		
	}
}
