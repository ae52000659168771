/*
 * Wraps the library BoltItem held in obj behind the Api bolt item. When obj is null, the getters
 * return an empty list, 0, an empty string or BOLT_UNKNOWN, and the setters do nothing;
 * ExportBoltStandard casts obj with no such check. Type converts in both directions by numeric
 * value, by way of the target enum's member name.
 */
using System;
using System.Collections.Generic;

namespace QuavoRio.V2023.Catalogs
{
	/// <summary>
	/// Summary description for TBoltItem.
	/// </summary>
	public class TBoltItem
		: QuavoRio.Api.Catalogs.TBoltItem
	{
		public override List<double> Lengths
		{
			get 
			{
				// With no item, each read builds a new empty list.
				return (null!=this.obj)	
							?((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Lengths
							:new List<double>();
			}
		}
		public override double Size
		{
			get
			{
				return (null!=this.obj)	
							?((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Size
							:0;
			}
			set
			{
				if(null!=this.obj)
							((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Size=value;
			}
		}
		public override string Standard
		{
			get
			{
				return (null!=this.obj)	
							?((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Standard
							:string.Empty;
			}
			set
			{
				if(null!=this.obj)
					((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Standard=value;
			}
		}
		public override  Api.Catalogs.TBoltItem.BoltItemTypeEnum Type
		{
			get
			{
				return (null!=this.obj)	
							?(Api.Catalogs.TBoltItem.BoltItemTypeEnum)System.Enum.Parse(typeof(Api.Catalogs.TBoltItem.BoltItemTypeEnum),
								System.Enum.GetName(typeof(Api.Catalogs.TBoltItem.BoltItemTypeEnum),
								((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Type))
							:Api.Catalogs.TBoltItem.BoltItemTypeEnum.BOLT_UNKNOWN;
			}
			set
			{
				// Example: an Api value whose number is 2 becomes the library member whose number
				// is 2; if no library member has that number, GetName gives null and Parse throws.
				if(null!=this.obj)
					((global::Tekla.Structures.Catalogs.BoltItem)this.obj).Type=(global::Tekla.Structures.Catalogs.BoltItem.BoltItemTypeEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Catalogs.BoltItem.BoltItemTypeEnum),
						System.Enum.GetName(typeof(global::Tekla.Structures.Catalogs.BoltItem.BoltItemTypeEnum),value));
			}
		}
		public TBoltItem()
		{
			// Starts with a new library bolt item, so the setters have an object to write to.
			this.obj = new global::Tekla.Structures.Catalogs.BoltItem();
		}
		public TBoltItem(object obj)
			:base(obj)
		{
		}
		public override bool ExportBoltStandard(ref string filename)
		{
			
			return ((global::Tekla.Structures.Catalogs.BoltItem)this.obj).ExportBoltStandard(ref filename);
		}
	}
}
