/*
 * Wraps a Tekla BentPlate held in the inherited obj field, reporting its thickness and forwarding
 * Delete, Insert, Modify and Select to it.
 */
using System;
using Tekla.Structures.Model;
using BentPlate = Tekla.Structures.Model.BentPlate;

namespace QuavoRio.V2026.Model
{
	[Serializable]
	public class TBentPlate : TPart, QuavoRio.Api.Model.IBentPlate, QuavoRio.Api.Model.IPart, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla, QuavoRio.Api.Model.IIAssemblable
	{
		public double Thickness
		{
			get
			{
				if (obj != null)
				{
					return ((BentPlate)obj).Thickness;
				}
				// With nothing wrapped, double.MaxValue is returned instead of zero.
				return double.MaxValue;
			}
		}

		public TBentPlate()
		{
		}

		public TBentPlate(object obj)
			: base(obj)
		{
		}

		public override bool Delete()
		{
			// No null guard here: a null obj throws NullReferenceException, and an obj that is not
			// a BentPlate throws InvalidCastException.
			return ((ModelObject)(BentPlate)obj).Delete();
		}

		public override bool Insert()
		{
			return ((ModelObject)(BentPlate)obj).Insert();
		}

		public override bool Modify()
		{
			return ((ModelObject)(BentPlate)obj).Modify();
		}

		public override bool Select()
		{
			return ((ModelObject)(BentPlate)obj).Select();
		}
	}
}
