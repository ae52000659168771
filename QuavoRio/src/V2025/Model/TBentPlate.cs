/*
 * Wraps a Tekla Structures bent plate as an IBentPlate, passing the thickness read and the Delete,
 * Insert, Modify and Select calls straight to the TS.Model.BentPlate held in obj and returning
 * their results.
 */
using System;
using System.Linq;

using QuavoRio.Api.Geometry3d;

using QuavoRio.Api.Model;

using TS = Tekla.Structures;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TBentPlate : TPart, IBentPlate
	{

		/// <summary>
		/// Unlike the bolt array and bolt circle wrappers, this constructor creates no Tekla object
		/// of its own.
		/// </summary>
		public TBentPlate()
		{}
		public TBentPlate(object obj)
		:base(obj)
		{}

		public double Thickness
		{
			get
			{
				if (obj == null)
				{
					// A null obj reads as double.MaxValue here, not 0 as in the bolt wrappers.
					return double.MaxValue;
				}
				return ((TS.Model.BentPlate)this.obj).Thickness;
			}
		}


		public override bool Delete()
		{
			// This cast has no null guard, so obj must hold a TS.Model.BentPlate.
			return ((TS.Model.BentPlate)this.obj).Delete();
		}

		public override bool Insert()
		{
			return ((TS.Model.BentPlate)this.obj).Insert();
		}

		public override bool Modify()
		{
			return ((TS.Model.BentPlate)this.obj).Modify();
		}

		public override bool Select()
		{
			return ((TS.Model.BentPlate)this.obj).Select();
		}
	}
}
