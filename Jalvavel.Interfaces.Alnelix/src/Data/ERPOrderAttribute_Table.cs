/*
 * Describes the xplm.ERPOrderAttribute table to the Table base: three value columns, a composite
 * key of work order and attribute code, and the standard columns. Saving is handed to
 * ERPOrderAttribute_Factory.
 */
using System.Data.Common;
using NormeLin;
using Jalvavel.Interfaces.Alnelix.Base;

namespace Jalvavel.Interfaces.Alnelix.Data
{
	public class ERPOrderAttribute_Table : Table<ERPOrderAttribute_Row>
	{
		protected override void SetDescription()
		{
			nomTable = Description.Name;
			CreateColumn(
				Description.Fields.IsNumeric,
				Description.Fields.ValueNumeric,
				Description.Fields.ValueString);
			// Because WorkOrder and Code form the key together, one work order holds at most one
			// row per attribute code.
			CreateKey( Description.Fields.WorkOrder, Description.Fields.Code);
			CreateStandardColumn();
		}
		protected override void GoFactorySave()
		{
			ERPOrderAttribute_Factory.Save( this );
		}

		public static class Description
		{
			public const string Name = "xplm.ERPOrderAttribute";
			public static class Fields
			{ 
				public const string WorkOrder = nameof( WorkOrder );
				public const string Code = nameof( Code );
				public const string IsNumeric = nameof( IsNumeric );
				public const string ValueNumeric = nameof( ValueNumeric );
				public const string ValueString = nameof( ValueString );
				/// <summary>
				/// ChassisNumber, HolePatternNumber and SequenceNumber are names only, because
				/// SetDescription creates no columns for them.
				/// </summary>
				public const string ChassisNumber = nameof( ChassisNumber );
				public const string HolePatternNumber = nameof( HolePatternNumber );
				public const string SequenceNumber = nameof( SequenceNumber );
			}
		}

		public ERPOrderAttribute_Table( SP_DataTable dt ) 
			: base( dt ){}

		public ERPOrderAttribute_Table(){}
	}
}
