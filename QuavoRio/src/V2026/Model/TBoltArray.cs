/*
 * Wraps a Tekla BoltArray, a bolt group that keeps two index-addressed lists of distances, one
 * along X and one along Y, and forwards edits of those lists and the model operations to the
 * wrapped object.
 */
using System;
using Tekla.Structures.Model;
using BoltArray = Tekla.Structures.Model.BoltArray;

namespace QuavoRio.V2026.Model
{
	[Serializable]
	public class TBoltArray : TBoltGroup, QuavoRio.Api.Model.IBoltArray, QuavoRio.Api.Model.IBoltGroup, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla
	{
		public TBoltArray()
		{
			// A new BoltArray is created here, so distances can be added and set before Insert
			// writes the group to the model.
			obj = new BoltArray();
		}

		public TBoltArray(object obj)
			: base(obj)
		{
		}

		/// <summary>
		/// Appends a distance to the X list; GetBoltDistX, SetBoltDistX and RemoveBoltDistX then
		/// address entries by index below GetBoltDistXCount(), and the Y methods mirror this.
		/// </summary>
		public virtual bool AddBoltDistX(double DistX)
		{
			return ((BoltArray)obj).AddBoltDistX(DistX);
		}

		public virtual bool AddBoltDistY(double DistY)
		{
			return ((BoltArray)obj).AddBoltDistY(DistY);
		}

		public override bool Delete()
		{
			// Delete, Insert, Modify and Select cast obj to BoltArray first, so they throw for a
			// null or differently typed obj.
			return ((ModelObject)(BoltArray)obj).Delete();
		}

		public virtual double GetBoltDistX(int Index)
		{
			return ((BoltArray)obj).GetBoltDistX(Index);
		}

		public virtual int GetBoltDistXCount()
		{
			return ((BoltArray)obj).GetBoltDistXCount();
		}

		public virtual double GetBoltDistY(int Index)
		{
			return ((BoltArray)obj).GetBoltDistY(Index);
		}

		public virtual int GetBoltDistYCount()
		{
			return ((BoltArray)obj).GetBoltDistYCount();
		}

		public override bool Insert()
		{
			return ((ModelObject)(BoltArray)obj).Insert();
		}

		public override bool Modify()
		{
			return ((ModelObject)(BoltArray)obj).Modify();
		}

		public virtual bool RemoveBoltDistX(int Index)
		{
			return ((BoltArray)obj).RemoveBoltDistX(Index);
		}

		public virtual bool RemoveBoltDistY(int Index)
		{
			return ((BoltArray)obj).RemoveBoltDistY(Index);
		}

		public override bool Select()
		{
			return ((ModelObject)(BoltArray)obj).Select();
		}

		public virtual bool SetBoltDistX(int Index, double DistX)
		{
			return ((BoltArray)obj).SetBoltDistX(Index, DistX);
		}

		public virtual bool SetBoltDistY(int Index, double DistY)
		{
			return ((BoltArray)obj).SetBoltDistY(Index, DistY);
		}
	}
}
