/*
 * Represents a parent row of an employee job table: it wraps a CheckingProductionJob_Row for its
 * ID and keeps its own selection, status and time values, plus a list of EmployeeJobDetail child
 * rows. The Expand property reports the row's expand state and turns requested changes into
 * employeeJobTable.ExpandRow calls, with isExpanded kept in step. The per-entity columns always
 * return DBNull.Value here, since the child rows supply them. On disposal the row is collapsed
 * first, then removed from its table, and its children are cleared last.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.WorkshopAssistant.Modules;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using NormeLin.Plm.Feedback;

namespace Jalvavel.WorkshopAssistant.Forms
{
	public class EmployeeJob : EmployeeJob_Row, IExpandParentObject<EmployeeJobDetail>
	{
		/// <summary>
		/// True only after the Expand setter has called ExpandRow with true; reset by the collapse
		/// branch and at the end of OnDisposing.
		/// </summary>
		private bool isExpanded;

		private CheckingProductionJob_Row jobRow;

		private CheckState jobSelect;

		private CheckingState jobStatus;

		private SortableBindingList<EmployeeJobDetail> childRows;

		private TimeSpan jobTime = TimeSpan.Zero;

		private TimeSpan jobInputTime = TimeSpan.Zero;

		public override object Expand
		{
			get
			{
				// When childRows is null or empty the getter returns DBNull.Value, and the setter
				// below ignores every request.
				if (childRows != null)
				{
					if (childRows.Count > 0)
					{
						if (isExpanded)
						{
							return ModuleItemList.UnloadResource.Image;
						}
						return MachineSelectedEventArgs.InputFeedback.Image;
					}
				}
				return DBNull.Value;
			}
			set
			{
				if (childRows != null)
				{
					if (value == DBNull.Value || childRows.Count <= 0 || value == null)
					{
						return;
					}
					// The current state is read back through the getter, so a change happens only
					// as a real transition: collapse when asked for UnloadResource.Expand while
					// the current text equals InputFeedback.Expand, expand in the reverse case;
					// every other value does nothing.
					string text = "";
					if (Expand != DBNull.Value && Expand != null)
					{
						text = Expand.ToString();
					}
					string text2 = value.ToString().Trim();
					if (text2 == ModuleItemList.UnloadResource.Expand)
					{
						if (text == ModuleItemList.InputFeedback.Expand)
						{
							employeeJobTable.ExpandRow(this, value: false);
							isExpanded = false;
							return;
						}
					}
					if (text2 == ModuleItemList.InputFeedback.Expand && text == ModuleItemList.UnloadResource.Expand)
					{
						employeeJobTable.ExpandRow(this, value: true);
						isExpanded = true;
					}
				}
			}
		}

		public override object ITM_ORD => base["ITM_ORD"];

		public override object JOB_SELECT
		{
			get
			{
				return jobSelect;
			}
			set
			{
				// An unboxing cast, so a value that is not a boxed CheckState throws;
				// Indeterminate is stored as Unchecked, which keeps the parent at two states while
				// detail rows report Indeterminate.
				CheckState checkState = (CheckState)value;
				if (checkState == CheckState.Indeterminate)
				{
					checkState = CheckState.Unchecked;
				}
				jobSelect = checkState;
			}
		}

		public override object JOB_ID => jobRow.CHJ_ID;

		public override object JOB_STATUS
		{
			get
			{
				return jobStatus;
			}
			set
			{
				jobStatus = (CheckingState)value;
			}
		}

		public override object JOB_TIME
		{
			get
			{
				return jobTime;
			}
			set
			{
				jobTime = (TimeSpan)value;
				// The notification names JOB_REAL_TIME, not JOB_TIME, so bound views refresh that
				// column when the time changes.
				OnPropertyChanged("JOB_REAL_TIME");
			}
		}

		public override object JOB_INPUT_TIME
		{
			get
			{
				if (jobInputTime != TimeSpan.Zero)
				{
					// An unset input time is returned as the integer 0 rather than TimeSpan.Zero.
					return jobInputTime;
				}
				return 0;
			}
			set
			{
				// The value is taken as seconds, so 90 becomes 00:01:30.
				jobInputTime = TimeSpan.FromSeconds(value.ToDouble(0.0));
			}
		}

		/// <summary>
		/// These columns are DBNull.Value on the parent row; EmployeeJobDetail fills them from its
		/// feedback row.
		/// </summary>
		public override object MEF_NAM => DBNull.Value;

		public override object COM_NAM => DBNull.Value;

		public override object NES_BON => DBNull.Value;

		public override object PRF_NAM => DBNull.Value;

		public override object MAT_NAM => DBNull.Value;

		public override object TRT_NOM => DBNull.Value;

		public override object PNT_NOM => DBNull.Value;

		public override object LENGTH => DBNull.Value;

		public override object WIDTH => DBNull.Value;

		public override object QUANTITY => DBNull.Value;

		public override object PART_DWG_NAM => DBNull.Value;

		public override object PART_ASS_NAM => DBNull.Value;

		public override object PART_PCE_NAM => DBNull.Value;

		public override object NESTING_BAR_IDT => DBNull.Value;

		public override object NESTING_BAR_GUID => DBNull.Value;

		public override object BUNDLE_BDL_ORD => DBNull.Value;

		public SortableBindingList<EmployeeJobDetail> ChildRows => childRows;

		public IBindingList ChildRowBindingList => childRows;

		public EmployeeJob(CheckingProductionJob_Row jobRow, EmployeeJob_Table employeeJobTable)
			: base(employeeJobTable)
		{
			this.jobRow = jobRow;
			childRows = new SortableBindingList<EmployeeJobDetail>();
		}

		protected override void OnDisposing()
		{
			if (childRows != null)
			{
				// Collapsing before the row leaves the table lets ExpandRow(false) run while the
				// row is still in the collection.
				if (isExpanded)
				{
					Expand = ModuleItemList.InputFeedback.Expand;
				}
			}
			((Collection<EmployeeJob_Row>)employeeJobTable).Remove(this);
			base.OnDisposing();
			if (childRows != null)
			{
				// Removal runs from the last index down so the remaining indices stay valid; once
				// childRows is null, Expand returns DBNull.Value.
				for (int num = childRows.Count - 1; num >= 0; num--)
				{
					childRows.Remove(childRows[num]);
				}
				childRows.Clear();
				childRows = null;
			}
			isExpanded = false;
		}

		public override bool IsReadOnlyProperty(string PropertyName)
		{
			// Every column except Expand and JOB_SELECT is read-only.
			return PropertyName != "Expand" && PropertyName != "JOB_SELECT";
		}

		public override bool CanDeleteObject()
		{
			return true;
		}
	}
}
