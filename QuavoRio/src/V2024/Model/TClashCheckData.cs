/*
 * Presents a Tekla ClashCheckData as read-only API properties: the clash type, the overlap and the
 * two clashing objects. Each getter checks obj first and returns CLASH_TYPE_INVALID, 0 or null
 * when nothing is wrapped.
 */
using System;
using QuavoRio.V2024.Model;

namespace QuavoRio.V2024.Model
{
	public class TClashCheckData : QuavoRio.Api.Model.TClashCheckData {

		public override ClashTypeEnum Type
		{
			get
			{
				if(obj==null)
					return ClashTypeEnum.CLASH_TYPE_INVALID;

				// The Tekla type's underlying number is looked up as an API member name and
				// parsed, so an unmatched number throws.
				return (ClashTypeEnum)Enum.Parse(typeof(ClashTypeEnum), Enum.GetName(typeof(ClashTypeEnum), ((global::Tekla.Structures.Model.ClashCheckData)obj).Type));
			}
		}
		
		public override double Overlap
		{
			get
			{
				if(obj==null)
					return 0;

				return ((global::Tekla.Structures.Model.ClashCheckData)obj).Overlap;
			}
		}

		public override Api.Model.IModelObject Object1
		{
			get
			{
				// A new generic TModelObject is built on each read, so repeated reads give
				// different wrapper instances.
				if(obj==null) 
					return null;
				else
					return new TModelObject(((global::Tekla.Structures.Model.ClashCheckData)obj).Object1);
			}
		}

		public override Api.Model.IModelObject Object2
		{
			get
			{
				if(obj==null) 
					return null;
				else
					return new TModelObject(((global::Tekla.Structures.Model.ClashCheckData)obj).Object2);
			}
		}

		/// <summary>
		/// Passes null to the base and leaves obj null, so nothing is wrapped;
		/// the getters above then return their fallback values.
		/// </summary>
		public TClashCheckData() : base((object)null)
		{
		}

		public TClashCheckData(object obj) : base(obj) { } 
	}
}
