/*
 * Describes the xplm.ERPOrder table to the Table base: nine data columns keyed by ID, plus the
 * standard columns. Saving is routed to ERPOrder_Factory.Save.
 */
using System.Data.Common;
using NormeLin;
using Jalvavel.Interfaces.Alnelix.Base;

namespace Jalvavel.Interfaces.Alnelix.Data
{
	public class ERPOrder_Table : Table<ERPOrder_Row>
	{
		protected override void SetDescription()
		{
			nomTable = Description.Name;
			CreateColumn(Description.Fields.WorkOrder
				, Description.Fields.PartCode
				, Description.Fields.Quantity
				, Description.Fields.UOM
				, Description.Fields.PlannedDateTime
				, Description.Fields.PartRevision
				, Description.Fields.PreferredWorkCenter
				, Description.Fields.IsMirroredPart
				, Description.Fields.PublishedDateTime);
			// ID alone is the key, while the attribute table keys on WorkOrder and Code together.
			CreateKey(Description.Fields.ID);
			CreateStandardColumn();
		}



		public static class Description
		{
			public const string Name = "xplm.ERPOrder";
			public static class Fields
			{
				public const string ID = nameof( ID );
				public const string WorkOrder = nameof( WorkOrder );
				public const string PartCode = nameof( PartCode );
				public const string Quantity = nameof( Quantity );
				public const string UOM = nameof( UOM );
				public const string PlannedDateTime = nameof( PlannedDateTime );
				public const string PartRevision = nameof( PartRevision );
				public const string PreferredWorkCenter = nameof( PreferredWorkCenter );
				public const string IsMirroredPart = nameof( IsMirroredPart );
				public const string PublishedDateTime = nameof( PublishedDateTime );
			}
		}

		/// <summary>
		/// ERPOrder_Factory.Save uses the adapter stored by the last GetNotProcess call, so this
		/// table is saved through whatever adapter the latest load produced.
		/// </summary>
		protected override void GoFactorySave()
		{
			ERPOrder_Factory.Save( this );
		}
		/// <summary>
		/// Wraps a result set such as the one ERPOrder_Factory.GetNotProcess loads.
		/// </summary>
		public ERPOrder_Table( SP_DataTable dt ) 
			: base( dt ){}
		public ERPOrder_Table( ){}
	}
}
