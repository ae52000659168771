/*
 * Wraps a Tekla Structures bolt array, which keeps two indexed lists of distances, one for X and
 * one for Y, that can be added to, read, counted, changed and removed from. The parameterless
 * constructor creates a new TS.Model.BoltArray, so a default instance can be filled in and then
 * inserted. Each method casts obj to TS.Model.BoltArray and returns the Tekla result unchanged, on
 * top of the bolt group properties inherited from TBoltGroup.
 */
using System;
using System.Linq;

using QuavoRio.Api.Model;

using TS = Tekla.Structures;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TBoltArray : TBoltGroup, IBoltArray
	{

		public TBoltArray()
		{
			obj = new TS.Model.BoltArray();
		}
		/// <summary>
		/// The wrapped object must be a TS.Model.BoltArray, or every cast in this class fails.
		/// </summary>
		public TBoltArray(object obj)
		:base(obj)
		{}

		/// <summary>
		/// None of these methods checks obj for null, unlike the inherited properties, so obj must
		/// be set before they are called.
		/// </summary>
		public virtual bool AddBoltDistX(double DistX)
		{
			return ((TS.Model.BoltArray)this.obj).AddBoltDistX(DistX);
		}

		public virtual bool AddBoltDistY(double DistY)
		{
			return ((TS.Model.BoltArray)this.obj).AddBoltDistY(DistY);
		}

		public override bool Delete()
		{
			return ((TS.Model.BoltArray)this.obj).Delete();
		}

		public virtual double GetBoltDistX(int Index)
		{
			return ((TS.Model.BoltArray)this.obj).GetBoltDistX(Index);
		}

		/// <summary>
		/// The count bounds the Index values that can be passed to GetBoltDistX, SetBoltDistX and
		/// RemoveBoltDistX.
		/// </summary>
		public virtual int GetBoltDistXCount()
		{
			return ((TS.Model.BoltArray)this.obj).GetBoltDistXCount();
		}

		public virtual double GetBoltDistY(int Index)
		{
			return ((TS.Model.BoltArray)this.obj).GetBoltDistY(Index);
		}

		public virtual int GetBoltDistYCount()
		{
			return ((TS.Model.BoltArray)this.obj).GetBoltDistYCount();
		}

		public override bool Insert()
		{
			return ((TS.Model.BoltArray)this.obj).Insert();
		}

		public override bool Modify()
		{
			return ((TS.Model.BoltArray)this.obj).Modify();
		}

		public virtual bool RemoveBoltDistX(int Index)
		{
			return ((TS.Model.BoltArray)this.obj).RemoveBoltDistX(Index);
		}

		public virtual bool RemoveBoltDistY(int Index)
		{
			return ((TS.Model.BoltArray)this.obj).RemoveBoltDistY(Index);
		}

		public override bool Select()
		{
			return ((TS.Model.BoltArray)this.obj).Select();
		}

		public virtual bool SetBoltDistX(int Index, double DistX)
		{
			return ((TS.Model.BoltArray)this.obj).SetBoltDistX(Index, DistX);
		}

		public virtual bool SetBoltDistY(int Index, double DistY)
		{
			return ((TS.Model.BoltArray)this.obj).SetBoltDistY(Index, DistY);
		}
	}
}
