/*
 * Extension methods turn product data rows into IProduct objects, singly or per table, with the
 * table method calling the row method for each row. Text columns are trimmed and numeric ones
 * converted, and the unit category and management mode are turned into enum values.
 */
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Product;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.ProjectManager;
using Logic = Jalvavel.Logic;

namespace NormeLin.Base.Providers.Mappers.Base
{
	internal static class ProductMapper
	{
		//Product_Table (DataSet from Data Source)
		internal static IProduct ToPoco(this Product_Row productRow)
		{
			IProduct product = null;

			if (productRow != null)
			{
				product = MapperHelper.GetLogicObjectReference<Logic.Objects.Base.Product>(productRow);
				product.Id = productRow.PRD_ID.ToInt32(0);
				product.Code = productRow.PRD_CODE.ToTrim();
				product.Name = productRow.PRD_NAME.ToTrim();
				product.UnitId = productRow.UNI_ID.ToInt32(0);
				product.FunctionalFamilyId = productRow.FFAM_ID.ToInt32(0);
				
				product.TreatmentId = productRow.TRT_ID.ToInt32(0);
				product.TreatmentName = productRow.TRT_NOM.ToTrimNullable();
				product.Status = productRow.PRD_STATUS.ToInt32(0);
				product.Specification1 = productRow.PRD_SPEC1.ToTrimNullable();
				product.Specification2 = productRow.PRD_SPEC2.ToTrimNullable();
				product.Specification3 = productRow.PRD_SPEC3.ToTrimNullable();
				product.Specification4 = productRow.PRD_SPEC4.ToTrimNullable();
				product.Specification5 = productRow.PRD_SPEC5.ToTrimNullable();
				product.UnitaryWeight = productRow.PRD_UNI_WEIGHT.ToDouble(0.0);
				product.Norm = productRow.PRD_NRM.ToStringValue();
				product.Class = productRow.PRD_CLA.ToStringValue();
				product.SurchargePercentage = productRow.PRD_MAJO.ToDoubleNullable();
				// The as cast gives null for any value that is not a string, so such values and
				// blank strings both take the fallback branch.
				var unitCatString = productRow.UNI_CAT as string;
				if (unitCatString is null || string.IsNullOrWhiteSpace(unitCatString))
				{
					// Casting a char to an enum uses its character code, so this fallback matches
					// what a value starting with K gives below.
					product.UnitCategory = (UnitCat)'K';
				}
				else
				{
					// Only non-blank strings reach here, so index 0 exists; a value of KG gives
					// the code of K.
					product.UnitCategory = ((int)productRow.UNI_CAT.ToString()[0]).ToEnumType<UnitCat>();
				}
				product.ManagementMode = productRow.FAM_DIM_COUNT.ToEnumType<ProductManagementMode>();
			}
			return product;
		}

		internal static List<IProduct> ToPocoList(this Product_Table productTable)
		{
			var products = new List<IProduct>();
			if (productTable != null && productTable.Count > 0)
			{
				products = new List<IProduct>();
				foreach (var productRow in productTable)
				{
					products.Add(productRow.ToPoco());
				}
			}
			return products;
		}
	}
}
