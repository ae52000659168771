/*
 * Maps supplier data between table rows and logic objects for three row types: suppliers, supplier
 * addresses and supplier-company links. Each table-to-list overload passes its rows through the
 * matching single-row ToPoco. Each ToNewRow creates a row for the given table's GetTable() result
 * before filling it. Supplier and address rows get their ordinary columns from ToRow, which can
 * also refresh an existing row, while the key columns of an address row are set only in ToNewRow.
 */
using System.Collections.Generic;

using ValvoNia.Base.Extensions;
using NormeLin.Base.Supplier;
using NormeLin.Base.Supplier_Address;
using NormeLin.Base.Supplier_Cpy;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using Model = ZalneBex;


namespace NormeLin.Base.Providers.Mappers.Stock
{
	using Address = Jalvavel.Logic.Objects.Base.Address;

	internal static class SupplierMapper
	{
		internal static ISupplier ToPoco(
			this Supplier_Row supplierRow)
		{
			ISupplier supplierPoco = null;

			if (supplierRow != null)
			{
				supplierPoco = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.Supplier>(
					supplierRow);
				supplierPoco.Id = supplierRow.SUP_ID.ToInt32(0);
				supplierPoco.Name = supplierRow.SUP_NAM.ToTrim();
				supplierPoco.Code = supplierRow.SUP_COD.ToTrim();
				supplierPoco.Description = supplierRow.SUP_DES.ToTrim();
				// SUP_CON holds the enum value that ToRow casts to int; Component is the value
				// handed to ToEnumType along with the raw column.
				supplierPoco.SupplierType = supplierRow.SUP_CON.ToEnumType(Model.Enums.Stock.SupplierType.Component);
			}

			return supplierPoco;
		}



		internal static List<ISupplier> ToPoco(
			this Supplier_Table supplierTable)
		{
			// Null for a null or empty table, not an empty list.
			List<ISupplier> supplierPocoList = null;

			if (supplierTable != null)
			{
				if (supplierTable.Count > 0)
				{
					supplierPocoList = new List<ISupplier>();
					foreach (Supplier_Row row in supplierTable)
					{
						supplierPocoList.Add(row.ToPoco());
					}
				}
			}
			return supplierPocoList;
		}



		internal static Supplier_Row ToNewRow(
			this ISupplierSave supplier,
				Supplier_Table supplierTable)
		{
			var supplierRow = new Supplier_Row(supplierTable.GetTable());
			supplier.ToRow(supplierRow);
			return supplierRow;
		}



		internal static void ToRow(
			this ISupplierSave supplier,
				Supplier_Row supplierRow)
		{
			// Writes more than ToPoco reads back: ToPoco never fills in the external id, unit
			// system, subcontractor feedback flags, company id or either comment that are written
			// here.
			supplierRow.LogicObject = supplier;
			supplierRow.SUP_NAM = supplier.Name.ToTrim();
			supplierRow.SUP_DES = supplier.Description.ToTrim();
			// The external id and the code use the nullable trim, while the name, description and
			// comments use ToTrim.
			supplierRow.SUP_ID_EXT = supplier.ExternalId.ToTrimNullable();
			supplierRow.SUP_UNIT = (int)supplier.UnitSystem;
			supplierRow.SUP_CON = (int)supplier.SupplierType;
			supplierRow.SUP_COD = supplier.Code.ToTrimNullable();
			supplierRow.SUP_FBK_AUTO = supplier.SubContractorIsAutoFeedback.ToBoolean(false);
			supplierRow.SUP_CPY_ID = supplier.SubContractorCompanyId.ToInt32Nullable();
			supplierRow.SUP_FBK_DETAIL = supplier.SubContractorIsDetailedFeedback.ToBoolean(false);
			supplierRow.SUP_CMT1 = supplier.Comment1.ToTrim();
			supplierRow.SUP_CMT2 = supplier.Comment2.ToTrim();
		}



		internal static Supplier_Address_Row ToNewRow(
			this ISupplierAddressSave supplierAddress,
				Supplier_Address_Table supplierAddressTable)
		{
			var supplierAddressRow = new Supplier_Address_Row(supplierAddressTable.GetTable());
			supplierAddress.ToRow(supplierAddressRow);
			// The supplier and address keys are set only on new rows, after ToRow, so calling
			// ToRow on an existing row leaves its links unchanged.
			supplierAddressRow.SUP_ID = supplierAddress.SupplierId.ToInt32(0);
			supplierAddressRow.ADR_ID = supplierAddress.AddressId.ToInt32(0);
			return supplierAddressRow;
		}



		internal static void ToRow(
			this ISupplierAddressSave supplierAddress,
				Supplier_Address_Row supplierAddressRow)
		{
			supplierAddressRow.LogicObject = supplierAddress;
			supplierAddressRow.SUAD_NAM = supplierAddress.Name.ToTrim();
			// The description is written with the nullable trim but read back in ToPoco with
			// ToTrim.
			supplierAddressRow.SUAD_DES = supplierAddress.Description.ToTrimNullable();
		}




		internal static ISupplierAddress ToPoco(
			this Supplier_Address_Row supplierAddressRow)
		{
			ISupplierAddress supplierPoco = null;

			if (supplierAddressRow != null)
			{
				supplierPoco = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.SupplierAddress>(
					supplierAddressRow);

				supplierPoco.SupplierId = supplierAddressRow.SUP_ID.ToInt32(0);
				supplierPoco.Name = supplierAddressRow.SUAD_NAM.ToTrim();
				supplierPoco.Description = supplierAddressRow.SUAD_DES.ToTrim();
				supplierPoco.AddressId = supplierAddressRow.ADR_ID.ToInt32(0);
				// The nested Address is filled from the ADR_ and CTY_ID columns carried on the
				// same row, and its Id repeats ADR_ID, the same value as AddressId.
				supplierPoco.Address = new Address
				{
					Id = supplierAddressRow.ADR_ID.ToInt32(0),
					Address1 = supplierAddressRow.ADR_AD1.ToTrim(),
					Address2 = supplierAddressRow.ADR_AD2.ToTrim(),
					City = supplierAddressRow.ADR_CIT.ToTrim(),
					ZipCode = supplierAddressRow.ADR_ZIP.ToTrim(),
					State = supplierAddressRow.ADR_STA.ToTrim(),
					Phone = supplierAddressRow.ADR_TEL.ToTrim(),
					Fax = supplierAddressRow.ADR_FAX.ToTrim(),
					Email = supplierAddressRow.ADR_EML.ToTrim(),
					Contact = supplierAddressRow.ADR_CNT.ToTrim(),
					CountryId = supplierAddressRow.CTY_ID.ToInt32(0)
				};

			}

			return supplierPoco;
		}



		internal static List<ISupplierAddress> ToPoco(
			this Supplier_Address_Table supplierAddressTable)
		{
			// Null for a null or empty table, as with the supplier list.
			List<ISupplierAddress> supplierAddressPocoList = null;

			if (supplierAddressTable != null)
			{
				if (supplierAddressTable.Count > 0)
				{
					supplierAddressPocoList = new List<ISupplierAddress>();
					foreach (Supplier_Address_Row row in supplierAddressTable)
					{
						supplierAddressPocoList.Add(row.ToPoco());
					}
				}
			}

			return supplierAddressPocoList;
		}



		internal static Supplier_Cpy_Row ToNewRow(
			this ISupplierCpySave supplierCpy,
				Supplier_Cpy_Table supplierCpyTable)
		{
			// A link row gets only its two keys; unlike the other ToNewRow methods, this one calls
			// no ToRow and sets no LogicObject.
			var supplierCpyRow = new Supplier_Cpy_Row(supplierCpyTable.GetTable());
			supplierCpyRow.SUP_ID = supplierCpy.SupplierId.ToInt32(0);
			supplierCpyRow.CPY_ID = supplierCpy.CompanyId.ToInt32(0);
			return supplierCpyRow;
		}
	}
}
