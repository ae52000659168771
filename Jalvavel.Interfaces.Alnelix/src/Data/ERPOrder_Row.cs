/*
 * Typed row over one work order record from the stored procedure. The first ten properties use the
 * constants of ERPOrder_Table. The last five use literal column names that the table description
 * does not create. Each property gets or sets one column through the base Row indexer as an
 * untyped object. ToString builds a short label from the id, work order, part and chassis/hole
 * pattern values.
 */
using System.Data;
using NormeLin;

namespace Jalvavel.Interfaces.Alnelix.Data
{
	public class ERPOrder_Row : Row
	{
		/// <summary>
		/// ID is the single key column created by ERPOrder_Table.
		/// </summary>
		public object ID
		{
			get
			{
				return this[ ERPOrder_Table.Description.Fields.ID ];
			}
			set
			{
				this[ ERPOrder_Table.Description.Fields.ID ] = value;
			}
		}
		public object WorkOrder
		{
			get
			{
				return this[ ERPOrder_Table.Description.Fields.WorkOrder ];
			}
			set
			{
				this[ ERPOrder_Table.Description.Fields.WorkOrder ] = value;
			}
		}
		public object PartCode
		{
			get
			{
				return this[ ERPOrder_Table.Description.Fields.PartCode ];
			}
			set
			{
				this[ ERPOrder_Table.Description.Fields.PartCode ] = value;
			}
		}
		public object Quantity
		{
			get
			{
				return this[ ERPOrder_Table.Description.Fields.Quantity ];
			}
			set
			{
				this[ ERPOrder_Table.Description.Fields.Quantity ] = value;
			}
		}
		public object UOM
		{
			get
			{
				return this[ ERPOrder_Table.Description.Fields.UOM ];
			}
			set
			{
				this[ ERPOrder_Table.Description.Fields.UOM ] = value;
			}
		}
		public object PlannedDateTime
		{
			get
			{
				return this[ ERPOrder_Table.Description.Fields.PlannedDateTime ];
			}
			set
			{
				this[ ERPOrder_Table.Description.Fields.PlannedDateTime ] = value;
			}
		}
		public object PartRevision
		{
			get
			{
				return this[ ERPOrder_Table.Description.Fields.PartRevision ];
			}
			set
			{
				this[ ERPOrder_Table.Description.Fields.PartRevision ] = value;
			}
		}
		public object PreferredWorkCenter
		{
			get
			{
				return this[ ERPOrder_Table.Description.Fields.PreferredWorkCenter ];
			}
			set
			{
				this[ ERPOrder_Table.Description.Fields.PreferredWorkCenter ] = value;
			}
		}
		public object IsMirroredPart
		{
			get
			{
				return this[ ERPOrder_Table.Description.Fields.IsMirroredPart ];
			}
			set
			{
				this[ ERPOrder_Table.Description.Fields.IsMirroredPart ] = value;
			}
		}
		public object PublishedDateTime
		{
			get
			{
				return this[ ERPOrder_Table.Description.Fields.PublishedDateTime ];
			}
			set
			{
				this[ ERPOrder_Table.Description.Fields.PublishedDateTime ] = value;
			}
		}
		/// <summary>
		/// Code, ValueString, ChassisNumber, HolePatternNumber and SequenceNumber are not among
		/// ERPOrder_Table's fields, so reading them depends on the loaded data carrying columns
		/// with these exact names.
		/// </summary>
		public object Code
		{
			get
			{
				return this[ "Code" ];
			}
			set
			{
				this[ "Code" ] = value;
			}
		}
		public object ValueString
		{
			get
			{
				return this[ "ValueString" ];
			}
			set
			{
				this[ "ValueString" ] = value;
			}
		}
		public object ChassisNumber
		{
			get
			{
				return this[ "ChassisNumber" ];
			}
			set
			{
				this[ "ChassisNumber" ] = value;
			}
		}
		public object HolePatternNumber
		{
			get
			{
				return this[ "HolePatternNumber" ];
			}
			set
			{
				this[ "HolePatternNumber" ] = value;
			}
		}
		public object SequenceNumber
		{
			get
			{
				return this[ "SequenceNumber" ];
			}
			set
			{
				this[ "SequenceNumber" ] = value;
			}
		}

		/// <summary>
		/// Unlike ERPOrderAttribute_Row, this row sets no column defaults.
		/// </summary>
		public override void SetDefaultValue()
		{
		}

		/// <summary>
		/// Example: ID 12, WorkOrder "WO7", PartCode "P1", ChassisNumber "C3" and HolePatternNumber
		/// "H2" give "12.WO7:P1&lt;-&gt;C3eH2". SequenceNumber is not part of the label, and null
		/// or DBNull values format as empty text.
		/// </summary>
		public override string ToString()
		{
			return string.Format( "{0}.{1}:{2}<->{3}e{4}"
				, ID, WorkOrder, PartCode, ChassisNumber, HolePatternNumber );
		}

		public ERPOrder_Row( DataRow dtRow ) 
			: base( dtRow ){}
		public ERPOrder_Row( DataTable dt ) 
			: base( dt ){}
	}
}
