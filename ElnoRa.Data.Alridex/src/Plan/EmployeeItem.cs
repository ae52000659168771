/*
 * Shows an employee row as a planning item labelled with the employee name and enabled only while
 * RSC_ID gives -1.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Employee;
using System.Drawing;
using ValvoNia.Base;

namespace ElnoRa.Data.Alridex.Plan
{
	public class EmployeeItem : BaseItem
	{
		private Employee_Row employeeRow;

		public override bool Available
		{
			get
			{
				// The -1 passed to ToInt32 is the same value tested.
				return employeeRow.RSC_ID.ToInt32(-1) == -1;
			}
		}

		public Employee_Row EmployeeRow
		{
			get
			{
				return employeeRow;
			}
		}

		public EmployeeItem(Employee_Row NewRow)
		{
			if (NewRow != null)
			{
				employeeRow = NewRow;
				Icon = Resources.Employe;
				itemSubType = 0;
				itemType = ValvoNia.Base.Enums.ResourceType.Employee;
				// Writing base.Text skips the override, so no PropertyChanged is raised.
				base.Text = $"{employeeRow.EMP_NAME}";
				// Enabled is set once here and doesn't follow later RSC_ID changes.
				base.Enabled = Available;
			}
		}
	}
}
