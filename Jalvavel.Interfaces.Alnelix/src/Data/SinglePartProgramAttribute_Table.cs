/*
 * Describes the xplm.SinglePartProgramAttribute table: the same three value columns as the ERP
 * order attribute table, plus standard columns. The key is part code, work order and attribute
 * code together. Saving is routed to SinglePartProgramAttribute_Factory.
 */
using System.Data.Common;
using NormeLin;
using Jalvavel.Interfaces.Alnelix.Base;

namespace Jalvavel.Interfaces.Alnelix.Data
{
	public class SinglePartProgramAttribute_Table : Table<SinglePartProgramAttribute_Row>
	{ 
		protected override void SetDescription()
		{
			nomTable = Description.Name;
			CreateColumn(
				Description.Fields.IsNumeric,
				Description.Fields.ValueNumeric,
				Description.Fields.ValueString
				);
			// With PartCode in the key, one work order can hold the same attribute code once for
			// each part.
			CreateKey(Description.Fields.PartCode, Description.Fields.WorkOrder, Description.Fields.Code);
			CreateStandardColumn();
		}

		public static class Description
		{
			public const string Name = "xplm.SinglePartProgramAttribute";
			public static class Fields
			{ 
				public const string PartCode = nameof( PartCode );
				public const string WorkOrder = nameof( WorkOrder );
				public const string Code = nameof( Code );
				public const string IsNumeric = nameof( IsNumeric );
				public const string ValueNumeric = nameof( ValueNumeric );
				public const string ValueString = nameof( ValueString );
			}
		}
		
		protected override void GoFactorySave()
		{
			SinglePartProgramAttribute_Factory.Save( this );
		}

		public SinglePartProgramAttribute_Table( SP_DataTable dt ) 
			: base( dt ){}
		public SinglePartProgramAttribute_Table(){}
	}
}
