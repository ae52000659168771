/*
 * Order_Row maps each order column to an object property that reads and writes through the indexer
 * of the base Row class, keyed by the name constants in Order_Table.Description.Fields. The plain
 * properties hold columns that the order table itself stores. The extended properties are
 * read-only and cover names that a query may join in, such as company, supplier and contact names,
 * delivery numbers, progress figures and totals. Each extended getter checks ContainProperty
 * before it reads, so one row type serves both bare and joined result sets. The three constructors
 * pass their argument straight to Row, and SetDefaultValue seeds three property columns for a new
 * order.
 */
using System;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base;
using ZalneBex.Enums;

namespace NormeLin.Base.Order
{
	/// <summary>
	/// Typed row for orders. Plain fields come from Order_Table.Description.Fields, and the
	/// ORD_PROP_ properties come from Description.Fields.
	/// </summary>
	[DebuggerDisplay("ORD_ID={this.ORD_ID}, " +
					"CPY_ID={this.CPY_ID}, SUP_ID={this.SUP_ID}, SUP_NAM={this.SUP_NAM}, " +
					"ORD_NUMBER={this.ORD_NUMBER}")]
	public class Order_Row : Row
    {
		/// <summary>
		/// ORD_ID has a getter only, so the id is never set through this type.
		/// </summary>
		public object ORD_ID
		{
			get
			{
				// The getter hands back the raw indexer value as object, with no conversion, so
				// callers cast or test it themselves.
				return this[Order_Table.Description.Fields.ORD_ID];
			}
		}
		/// <summary>
		/// Setters here store any object exactly as given. This class does no type check, range
		/// check or null check before the indexer write.
		/// </summary>
		public object CPY_ID
		{
			get
			{
				return this[Order_Table.Description.Fields.CPY_ID];
			}
			set
			{
				this[Order_Table.Description.Fields.CPY_ID] = value;
			}
		}
		public object SUP_ID
		{
			get
			{
				return this[Order_Table.Description.Fields.SUP_ID];
			}
			set
			{
				this[Order_Table.Description.Fields.SUP_ID] = value;
			}
		}

        /// <summary>
        /// COM_ID, CNT_ID and CON_ID each have a read-only name counterpart among the extended
        /// properties further down. For CON_ID that counterpart is CON_NAME, not a name ending in
        /// NAM.
        /// </summary>
        public object COM_ID
		{
			get
			{
				return this[Order_Table.Description.Fields.COM_ID];
			}
			set
			{
				this[Order_Table.Description.Fields.COM_ID] = value;
			}
		}
        public object CNT_ID
        {
			get
			{
				return this[Order_Table.Description.Fields.CNT_ID];
			}
			set
			{
				this[Order_Table.Description.Fields.CNT_ID] = value;
			}
        }
        public object CON_ID
        {
            get
            {
                return this[Order_Table.Description.Fields.CON_ID];
            }
            set
            {
                this[Order_Table.Description.Fields.CON_ID] = value;
            }
        }

        /// <summary>
        /// The delivery and billing addresses are two separate columns and are not linked to each
        /// other in this class.
        /// </summary>
        public object ORD_ADR_LIVRAISON
        {
			get
			{
				return this[Order_Table.Description.Fields.ORD_ADR_LIVRAISON];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_ADR_LIVRAISON] = value;
			}
		}

		public object ORD_ADR_FACTURATION
        {
			get
			{
				return this[Order_Table.Description.Fields.ORD_ADR_FACTURATION];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_ADR_FACTURATION] = value;
			}
		}

		/// <summary>
		/// Dates are read and written as object, so this class neither parses nor formats any date
		/// value.
		/// </summary>
		public object ORD_DATE_CREATION
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_DATE_CREATION];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_DATE_CREATION] = value;
			}
		}

		public object ORD_DATE_DLV
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_DATE_DLV];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_DATE_DLV] = value;
			}
		}

		/// <summary>
		/// The status is kept as a raw column value; this class maps it to no enum or other value.
		/// </summary>
		public object ORD_STATUS
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_STATUS];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_STATUS] = value;
			}
		}
        /// <summary>
        /// ORD_TOTAL_WEIGHT is a stored column and has a setter. The read-only WEIGHT property
        /// below comes only from a query column with that exact name.
        /// </summary>
        public object ORD_TOTAL_WEIGHT
        {
            get
            {
                return this[Order_Table.Description.Fields.ORD_TOTAL_WEIGHT];
            }
            set
            {
                this[Order_Table.Description.Fields.ORD_TOTAL_WEIGHT] = value;
            }
        }

        public object ORD_NUMBER
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_NUMBER];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_NUMBER] = value;
			}
		}

		public object ORD_CMT1
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_CMT1];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_CMT1] = value;
			}
		}

		public object ORD_CMT2
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_CMT2];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_CMT2] = value;
			}
		}

		public object ORD_CMT3
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_CMT3];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_CMT3] = value;
			}
		}

        /// <summary>
        /// ORD_TOTAL_AMOUNT, like the total weight, is stored as given and is never computed from
        /// other fields here.
        /// </summary>
        public object ORD_TOTAL_AMOUNT
        {
			get
			{
				return this[Order_Table.Description.Fields.ORD_TOTAL_AMOUNT];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_TOTAL_AMOUNT] = value;
			}
		}

        public object ORD_PRD
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_PRD];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_PRD] = value;
			}
		}

		public object ORD_APR
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_APR];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_APR] = value;
			}
		}
		/// <summary>
		/// The supplier reference is a column of its own and does not depend on SUP_ID.
		/// </summary>
		public object ORD_REF_SUPPLIER
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_REF_SUPPLIER];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_REF_SUPPLIER] = value;
			}
		}

		public object ORD_SHIP_MOD
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_SHIP_MOD];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_SHIP_MOD] = value;
			}
		}

        public object ORD_PAYEMENT
        {
			get
			{
				return this[Order_Table.Description.Fields.ORD_PAYEMENT];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_PAYEMENT] = value;
			}
		}

		/// <summary>
		/// The ORD_PROP_ accessors use these Fields too, so the row's table must contain those
		/// columns or the indexer cannot find them.
		/// </summary>
		public object ORD_PROP_TYPE
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_PROP_TYPE];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_PROP_TYPE] = value;
			}
		}

		public object ORD_PROP_THK_TOLERANCE
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_PROP_THK_TOLERANCE];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_PROP_THK_TOLERANCE] = value;
			}
		}
		public object ORD_PROP_SURFACE_STATE
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_PROP_SURFACE_STATE];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_PROP_SURFACE_STATE] = value;
			}
		}

		public object ORD_PROP_SUPPLY_STATUS
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_PROP_SUPPLY_STATUS];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_PROP_SUPPLY_STATUS] = value;
			}
		}
		public object ORD_PROP_MATERIAL_QUALITY
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_PROP_MATERIAL_QUALITY];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_PROP_MATERIAL_QUALITY] = value;
			}
		}

		/// <summary>
		/// ORD_PROP_EXE_CLASS is one of the three property columns that SetDefaultValue seeds.
		/// </summary>
		public object ORD_PROP_EXE_CLASS
        {
			get
			{
				return this[Order_Table.Description.Fields.ORD_PROP_EXE_CLASS];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_PROP_EXE_CLASS] = value;
			}
		}
		public object ORD_PROP_PLANARITY_TOLERANCE
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_PROP_PLANARITY_TOLERANCE];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_PROP_PLANARITY_TOLERANCE] = value;
			}
		}
		public object ORD_PROP_TEST_CERTIFICATE
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_PROP_TEST_CERTIFICATE];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_PROP_TEST_CERTIFICATE] = value;
			}
		}
		public object ORD_PROP_MATERIAL_IDENTIFICATION
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_PROP_MATERIAL_IDENTIFICATION];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_PROP_MATERIAL_IDENTIFICATION] = value;
			}
		}
		public object ORD_PROP_OTHER
		{
			get
			{
				return this[Order_Table.Description.Fields.ORD_PROP_OTHER];
			}
			set
			{
				this[Order_Table.Description.Fields.ORD_PROP_OTHER] = value;
			}
		}

		#region extended properties
		/// <summary>
		/// The extended properties depend on the columns the query returned and return DBNull.Value
		/// when a column is absent, so any caller-side conversion must handle DBNull.
		/// </summary>
		public object CPY_NAM
		{
			get
			{
				// The ContainProperty test runs first, so the indexer is read only for a column
				// the row reports as present. A bare order load therefore yields DBNull.Value here
				// instead of a lookup on a missing name.
				return ContainProperty("CPY_NAM") ? this["CPY_NAM"] : DBNull.Value;
			}
		}
		public object CPY_DES
		{
			get
			{
				return ContainProperty("CPY_DES") ? this["CPY_DES"] : DBNull.Value;
			}
		}
		/// <summary>
		/// SUP_NAM also appears in the DebuggerDisplay text. On a row loaded without the supplier
		/// join, the debugger shows the DBNull.Value that this getter returns.
		/// </summary>
		public object SUP_NAM
		{
			get
			{
				return ContainProperty("SUP_NAM") ? this["SUP_NAM"] : DBNull.Value;
			}
		}
		public object SUP_DES
		{
			get
			{
				return ContainProperty("SUP_DES") ? this["SUP_DES"] : DBNull.Value;
			}
		}
		public object SUP_COD
		{
			get
			{
				return ContainProperty("SUP_COD") ? this["SUP_COD"] : DBNull.Value;
			}
		}
		public object COM_NAM
		{
			get
			{
				return ContainProperty("COM_NAM") ? this["COM_NAM"] : DBNull.Value;
			}
		}
		public object COM_DES
		{
			get
			{
				return ContainProperty("COM_DES") ? this["COM_DES"] : DBNull.Value;
			}
		}
		public object CNT_NAM
		{
			get
			{
				return ContainProperty("CNT_NAM") ? this["CNT_NAM"] : DBNull.Value;
			}
		}
		public object CNT_DES
		{
			get
			{
				return ContainProperty("CNT_DES") ? this["CNT_DES"] : DBNull.Value;
			}
		}
		/// <summary>
		/// The key checked and read here is CON_NAME, so a query must alias its column to that
		/// exact name for this getter to see it.
		/// </summary>
		public object CON_NAME
		{
			get
			{
				return ContainProperty("CON_NAME") ? this["CON_NAME"] : DBNull.Value;
			}
		}

		/// <summary>
		/// CertificateFlag, DeliveryNumbers and the progress and total properties are read-only and
		/// exist only when the query supplies those column names exactly.
		/// </summary>
		public object CertificateFlag
		{
			get
			{
				return ContainProperty("CertificateFlag") ? this["CertificateFlag"] : DBNull.Value;
			}
		}

		public object DeliveryNumbers
		{
			get
			{
				return ContainProperty("DeliveryNumbers") ? this["DeliveryNumbers"] : DBNull.Value;
			}
		}

		/// <summary>
		/// No percentage is computed in this class; the getter returns whatever value the query
		/// placed in the ProgressPctQuantity column.
		/// </summary>
		public object ProgressPctQuantity
		{
			get
			{
				return ContainProperty("ProgressPctQuantity") ? this["ProgressPctQuantity"] : DBNull.Value;
			}
		}


		public object ProgressPctWeight
		{
			get
			{
				return ContainProperty("ProgressPctWeight") ? this["ProgressPctWeight"] : DBNull.Value;
			}
		}

		/// <summary>
		/// QUANTITY and WEIGHT are matched by their exact upper-case names, and neither has a
		/// setter.
		/// </summary>
		public object QUANTITY
		{
			get
			{
				return ContainProperty("QUANTITY") ? this["QUANTITY"] : DBNull.Value;
			}
		}

		public object WEIGHT
		{
			get
			{
				return ContainProperty("WEIGHT") ? this["WEIGHT"] : DBNull.Value;
			}
		}
		#endregion
		/// <summary>
		/// All three constructors pass their argument unchanged to Row and add no setup of their
		/// own.
		/// </summary>
		public Order_Row() : base()
        {
        }

		/// <summary>
		/// This overload wraps an existing DataRow, such as one taken from a loaded table.
		/// </summary>
		public Order_Row(DataRow dtRow) : base(dtRow)
        {
        }

		/// <summary>
		/// This overload takes a DataTable instead of a single row.
		/// </summary>
		public Order_Row(DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// A new order starts with zero for the execution class, material quality and type
		/// properties; all other ORD_PROP_ values stay unset.
		/// </summary>
		public override void SetDefaultValue()
		{
			// These writes use the Fields constants directly instead of the ORD_PROP_ setters,
			// which end in the same indexer write.
			this[Order_Table.Description.Fields.ORD_PROP_EXE_CLASS] = 0;
			this[Order_Table.Description.Fields.ORD_PROP_MATERIAL_QUALITY] = 0;
			this[Order_Table.Description.Fields.ORD_PROP_TYPE] = 0;
		}
	}
}
