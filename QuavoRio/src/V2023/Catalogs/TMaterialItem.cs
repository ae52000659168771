/*
 * Wraps the library MaterialItem held in obj behind the Api material item. When obj is null,
 * MaterialName and Type read an empty string and MATERIAL_UNKNOWN and ignore writes, while Select
 * casts obj directly. Type converts by numeric value in both directions: the name of the target
 * enum member with that number is parsed back into the target enum.
 */
using System;
using Api=QuavoRio.Api;
namespace QuavoRio.V2023.Catalogs
{
	/// <summary>
	/// Summary description for TMaterialItem.
	/// </summary>
	[Serializable]
	public class TMaterialItem
		: QuavoRio.Api.Catalogs.TMaterialItem
	{
		public override string MaterialName
		{
			get 
			{
				return (null!=this.obj)
							?((global::Tekla.Structures.Catalogs.MaterialItem)this.obj).MaterialName
							:string.Empty;
			}
			set
			{
				if(null!=this.obj)
					((global::Tekla.Structures.Catalogs.MaterialItem)this.obj).MaterialName = value;
			}
		}
		public override Api.Catalogs.TMaterialItem.MaterialItemTypeEnum Type
		{
			get
			{
				return (null!=this.obj)
							?(Api.Catalogs.TMaterialItem.MaterialItemTypeEnum)System.Enum.Parse(typeof(Api.Catalogs.TMaterialItem.MaterialItemTypeEnum),
							(System.Enum.GetName(typeof(Api.Catalogs.TMaterialItem.MaterialItemTypeEnum),
								((global::Tekla.Structures.Catalogs.MaterialItem)this.obj).Type)))
							:Api.Catalogs.TMaterialItem.MaterialItemTypeEnum.MATERIAL_UNKNOWN;
			}
			set
			{
				// An Api value with no library member of the same number gives a null name, and
				// Parse then throws.
				if(null!=this.obj)
					((global::Tekla.Structures.Catalogs.MaterialItem)this.obj).Type=(global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum),
							(System.Enum.GetName(typeof(global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum),value)));
			}
		}
		public TMaterialItem()
		{
			// Starts with a new library item, so the properties and Select have an object to act
			// on.
			this.obj = new global::Tekla.Structures.Catalogs.MaterialItem();
		}
		public TMaterialItem(object obj)
			:base(obj)
		{
		}
		public override bool Select(string materialName)
		{
			return ((global::Tekla.Structures.Catalogs.MaterialItem)this.obj).Select(materialName);
		}
	}
}
