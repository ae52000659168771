/*
 * Wraps a Tekla BoltXYList and forwards each call to it after casting the inherited obj field. The
 * distance methods add to and read two separate indexed lists, one of X and one of Y distances.
 * None of these methods checks obj for null, so calling them on a wrapper that holds null throws a
 * NullReferenceException.
 */
using global::QuavoRio.Api.Model;
using global::Tekla.Structures.Model;
using global::Tekla.Structures.Model.UI;
using System;

#pragma warning disable CA1711
namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TBoltXYList : TBoltGroup, IBoltXYList
	{
		/// <summary>
		/// The default constructor creates a new Tekla BoltXYList. The other adopts an existing
		/// object, which must be a BoltXYList for the casts below to succeed.
		/// </summary>
		public TBoltXYList() { obj = new global::Tekla.Structures.Model.BoltXYList(); }
		public TBoltXYList(object obj) : base(obj) { }
		public virtual bool AddBoltDistX(double DistX) =>
			((global::Tekla.Structures.Model.BoltXYList)obj).AddBoltDistX(DistX);
		public virtual bool AddBoltDistY(double DistY) =>
			((global::Tekla.Structures.Model.BoltXYList)obj).AddBoltDistY(DistY);
		public override bool Delete() =>
			((ModelObject)(global::Tekla.Structures.Model.BoltXYList)obj).Delete();
		public virtual double GetBoltDistX(int Index) =>
			((global::Tekla.Structures.Model.BoltXYList)obj).GetBoltDistX(Index);
		public virtual int GetBoltDistXCount() =>
			((global::Tekla.Structures.Model.BoltXYList)obj).GetBoltDistXCount();
		public virtual double GetBoltDistY(int Index) =>
			((global::Tekla.Structures.Model.BoltXYList)obj).GetBoltDistY(Index);
		public virtual int GetBoltDistYCount() =>
			((global::Tekla.Structures.Model.BoltXYList)obj).GetBoltDistYCount();
		public override bool Insert() =>
			((ModelObject)(global::Tekla.Structures.Model.BoltXYList)obj).Insert();
		public override bool Modify() =>
			((ModelObject)(global::Tekla.Structures.Model.BoltXYList)obj).Modify();
		public override bool Select() =>
			((ModelObject)(global::Tekla.Structures.Model.BoltXYList)obj).Select();
	}
}
