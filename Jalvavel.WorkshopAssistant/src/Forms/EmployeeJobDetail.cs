/*
 * Represents one child row under an EmployeeJob, showing a single View_Feedback_Man row as one
 * nesting, bundle or piece. The productionEntityType passed at construction decides which vfmRow
 * column each property returns, and a column that does not apply gives 0, null or DBNull.Value.
 * The job-level columns are fixed values, since the parent row holds them. QUANTITY is the only
 * property here with a working setter, and it clamps the requested value against the quantities on
 * the feedback row.
 */
using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Windows.Forms;
using NormeLin.Plm.Feedback;

namespace Jalvavel.WorkshopAssistant.Forms
{
	public class EmployeeJobDetail : EmployeeJob_Row, IExpandChildObject
	{
		private EmployeeJob parentRow;

		private View_Feedback_Man.View_Feedback_Man_Row vfmRow;

		private ProductionEntityType productionEntityType;

		public override object Expand
		{
			// Detail rows have no expand glyph, and their setter ignores requests.
			get
			{
				return DBNull.Value;
			}
			set
			{
			}
		}

		public override object ITM_ORD => base["ITM_ORD"];

		public override object JOB_SELECT
		{
			get
			{
				// Indeterminate marks a detail row in the check column; the parent's setter never
				// stores that state.
				return CheckState.Indeterminate;
			}
			set
			{
			}
		}

		public override object ENTITY_TYP => productionEntityType;

		public override object ENTITY_NAM
		{
			get
			{
				// The comparison uses the enum names as strings; any type other than Nesting,
				// Bundle or Piece gives DBNull.Value.
				string text = ENTITY_TYP.ToString().Trim();
				if (text == ProductionEntityType.Nesting.ToString())
				{
					return NESTING_BAR_IDT;
				}
				if (text == ProductionEntityType.Bundle.ToString())
				{
					return BUNDLE_BDL_ORD;
				}
				if (text == ProductionEntityType.Piece.ToString())
				{
					return PART_PCE_NAM;
				}
				return DBNull.Value;
			}
		}

		public override object JOB_ID => DBNull.Value;

		public override object JOB_STATUS => DBNull.Value;

		public override object JOB_TIME => 0;

		public override object JOB_INPUT_TIME => 0;

		public override object MEF_NAM => vfmRow.MEF_NAM;

		public override object COM_NAM => vfmRow.PART_COM_NAM;

		public override object NES_BON
		{
			get
			{
				// Nesting reads the nesting column, Piece gives 0, and any other type, Bundle
				// included, reads the bundle column.
				if (productionEntityType == ProductionEntityType.Nesting)
				{
					return vfmRow.NESTING_NES_BON;
				}
				if (productionEntityType != ProductionEntityType.Piece)
				{
					return vfmRow.BUNDLE_NES_BON;
				}
				return 0;
			}
		}

		public override object PRF_NAM => vfmRow.PART_PRF_NAM;

		public override object MAT_NAM => vfmRow.PART_MAT_NAM;

		public override object TRT_NOM => vfmRow.PART_TRT_NAM;

		public override object PNT_NOM => vfmRow.PART_PNT_NAM;

		public override object LENGTH
		{
			get
			{
				// Same split as NES_BON, except that a piece returns its own part length.
				if (productionEntityType == ProductionEntityType.Nesting)
				{
					return vfmRow.NESTING_BAR_LEN;
				}
				if (productionEntityType != ProductionEntityType.Piece)
				{
					return vfmRow.BUNDLE_LEN;
				}
				return vfmRow.PART_PCE_LEN;
			}
		}

		public override object WIDTH
		{
			get
			{
				if (productionEntityType == ProductionEntityType.Nesting)
				{
					return vfmRow.NESTING_BAR_WDT;
				}
				// A bundle, or any type other than Nesting or Piece, has no width and returns 0.
				if (productionEntityType == ProductionEntityType.Piece)
				{
					return vfmRow.PART_PCE_WDT;
				}
				return 0;
			}
		}

		public override object QUANTITY
		{
			get
			{
				return vfmRow.CHJ_QTY;
			}
			set
			{
				// Values below 1 store 1; otherwise the request is capped by REMAINING_QTY minus
				// (CHECKING_QTY minus PartialProductionQuantity) minus PARTIAL_PROD_QTY, e.g. 10 -
				// (4 - 1) - 2 = 5, so asking for 8 stores 5, and a cap of 0 stores 0.
				if (value.ToInt32(0) < 1)
				{
					vfmRow.CHJ_QTY = 1;
				}
				else
				{
					vfmRow.CHJ_QTY = Math.Min(vfmRow.REMAINING_QTY.ToInt32(0) - (vfmRow.CHECKING_QTY.ToInt32(0) - vfmRow.PartialProductionQuantity.ToInt32(0)) - vfmRow.PARTIAL_PROD_QTY.ToInt32(0), value.ToInt32(0));
				}
			}
		}

		public override object PART_DWG_NAM
		{
			get
			{
				// The part name columns only apply to pieces and return null for nestings and
				// bundles.
				if (productionEntityType != ProductionEntityType.Piece)
				{
					return null;
				}
				return vfmRow.PART_DWG_NAM;
			}
		}

		public override object PART_ASS_NAM
		{
			get
			{
				if (productionEntityType != ProductionEntityType.Piece)
				{
					return null;
				}
				return vfmRow.PART_ASS_NAM;
			}
		}

		public override object PART_PCE_NAM
		{
			get
			{
				if (productionEntityType != ProductionEntityType.Piece)
				{
					return null;
				}
				return vfmRow.PART_PCE_NAM;
			}
		}

		public override object NESTING_BAR_IDT
		{
			get
			{
				if (productionEntityType != ProductionEntityType.Nesting)
				{
					return 0;
				}
				return vfmRow.NESTING_BAR_IDT;
			}
		}

		public override object NESTING_BAR_GUID
		{
			get
			{
				if (productionEntityType != ProductionEntityType.Nesting)
				{
					return null;
				}
				return vfmRow.NESTING_BAR_GUID;
			}
		}

		public override object BUNDLE_BDL_ORD
		{
			get
			{
				if (productionEntityType != ProductionEntityType.Bundle)
				{
					return 0;
				}
				// The bundle order is returned as an int, with 0 passed to ToInt32 as its default.
				return vfmRow.BUNDLE_BDL_ORD.ToInt32(0);
			}
		}

		public IExpandParentObject<IExpandChildObject> ParentRow => (IExpandParentObject<IExpandChildObject>)(object)parentRow;

		public int SecondOrder
		{
			get
			{
				// Returns the absolute value of the parent's ITM_ORD, so -3 gives 3, or -1 without
				// a parent.
				EmployeeJob employeeJob = parentRow;
				if (employeeJob != null)
				{
					return Math.Abs(Convert.ToInt32(employeeJob.ITM_ORD));
				}
				return -1;
			}
		}

		public EmployeeJobDetail(View_Feedback_Man.View_Feedback_Man_Row vfmRow, EmployeeJob_Table employeeJobTable, EmployeeJob parentRow, ProductionEntityType productionEntityType)
			: base(employeeJobTable)
		{
			// Only parentRow is checked; vfmRow is read without a null check by almost every
			// column getter.
			if (parentRow == null)
			{
				throw new ArgumentNullException();
			}
			this.parentRow = parentRow;
			this.productionEntityType = productionEntityType;
			this.vfmRow = vfmRow;
		}

		public override bool IsReadOnlyProperty(string PropertyName)
		{
			// Only the names QUANTITY and PART_PCE_QTY are editable.
			return PropertyName != "QUANTITY" && PropertyName != "PART_PCE_QTY";
		}

		public override bool CanDeleteObject()
		{
			// Detail rows cannot be deleted on their own, unlike their parent rows.
			return false;
		}
	}
}
