/*
 * Wraps a Tekla BoltXYList behind IBoltXYList, keeping it in the inherited obj field and
 * forwarding every call to it by casting obj back to BoltXYList. The X and Y distance lists are
 * filled with the Add methods and read back by index, with the Count methods giving the valid
 * index range for each list.
 */
using System;
using QuavoRio.Api.Model;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;

namespace QuavoRio.V2024.Model
{
	[Serializable]
	public class TBoltXYList : TBoltGroup, IBoltXYList
	{

		public TBoltXYList()
		{
			// The parameterless form starts from a new, empty Tekla object, while the object form
			// wraps an existing one, so each cast below needs obj to hold a BoltXYList.
			obj = new BoltXYList();
		}

		public TBoltXYList(object obj) : base(obj)
		{

		}


		#region Implements IBoltXYList

		public virtual bool AddBoltDistX(double DistX)
		{
			return ((BoltXYList)obj).AddBoltDistX(DistX);
		}

		public virtual bool AddBoltDistY(double DistY)
		{
			return ((BoltXYList)obj).AddBoltDistY(DistY);
		}

		public override bool Delete()
		{
			return ((BoltXYList)obj).Delete();
		}

		public virtual double GetBoltDistX(int Index)
		{
			return ((BoltXYList)obj).GetBoltDistX(Index);
		}

		public virtual int GetBoltDistXCount()
		{
			return ((BoltXYList)obj).GetBoltDistXCount();
		}

		public virtual double GetBoltDistY(int Index)
		{
			return ((BoltXYList)obj).GetBoltDistY(Index);
		}

		public virtual int GetBoltDistYCount()
		{
			return ((BoltXYList)obj).GetBoltDistYCount();
		}

		public override bool Insert()
		{
			return ((BoltXYList)obj).Insert();
		}

		public override bool Modify()
		{
			return ((BoltXYList)obj).Modify();
		}

		public override bool Select()
		{
			return ((BoltXYList)obj).Select();
		}
		#endregion
	}
}
