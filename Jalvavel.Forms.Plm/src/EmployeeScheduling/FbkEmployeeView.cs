/*
 * Builds a sortable list with one FbkEmployeeRow per employee for the week starting at startWeek.
 * The constructor stores the employee, schedule detail, feedback type, employee feedback type and
 * Ws tables plus a default schedule id, then fills the list. Only employees that have at least one
 * Ws row are added. Every row is handed the same tables, start week and default id.
 */
using System;
using System.Runtime.CompilerServices;

using ValvoNia.Base.Collections;

using ValvoNia.Base.Extensions;

using Newtonsoft.Json;

namespace Jalvavel.Forms.Plm.EmployeeScheduling
{
    /// <summary>
	/// Forms.Plm.EmployeeScheduling.FbkEmployeeView
    /// FbkEmployeeView
	/// </summary>
	public class FbkEmployeeView : SortableBindingList<FbkEmployeeRow>
	{


        public int FirstFdbTypId
        {
            get
            {
                // Assumes the feedback type table has at least one row and reads the id of its
                // first row.
                return m_FdbTypTbl[0].FDB_TYP_ID.ToInt32();
            }
        }


        private NormeLin.Plm.EmployeeFbkTyp.EmployeeFbkTyp_Table m_EmployeeFbkTyp_Table;
        public NormeLin.Plm.EmployeeFbkTyp.EmployeeFbkTyp_Table EmployeeFbkTypTable
        {
            get
            {
                return m_EmployeeFbkTyp_Table;
            }
            // Rows already in the list were built with the earlier table reference, so assigning a
            // new table here does not change what they were constructed with.
            set
            {
                m_EmployeeFbkTyp_Table = value;
            }
        }

        NormeLin.Plm.WorkResource.ScheduleDet.ScheduleDet_Table m_SchTbl;
        private NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Table m_FdbTypTbl;
        private NormeLin.Plm.Ws.Ws_Table m_WsTbl;
        private NormeLin.Base.Employee.Employee_Table m_EmpTbl;

        System.DateTime m_StartWeek;
        int m_defaultScdId = -1;
        public FbkEmployeeView(NormeLin.Base.Employee.Employee_Table empTable, DateTime startWeek, NormeLin.Plm.EmployeeFbkTyp.EmployeeFbkTyp_Table employeeFbkTypTable, NormeLin.Plm.WorkResource.ScheduleDet.ScheduleDet_Table scheduleDetTable, NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Table feedbackTypeTable, NormeLin.Plm.Ws.Ws_Table wsTable, int defaultScdId)
        {
			m_SchTbl = scheduleDetTable;
			m_FdbTypTbl = feedbackTypeTable;
			m_EmpTbl = empTable;
			m_EmployeeFbkTyp_Table = employeeFbkTypTable;
			m_WsTbl = wsTable;
            m_defaultScdId = defaultScdId;
            m_StartWeek = startWeek;
            // Runs last because it reads every field assigned above.
            populateArray();
		}

        private void populateArray()
        {
            foreach (NormeLin.Base.Employee.Employee_Row empRow in m_EmpTbl)
            {
                // Builds a filter such as "EMP_ID=42". An employee with no matching Ws rows is
                // left out of the list.
                if (m_WsTbl.Select("EMP_ID=" + empRow.EMP_ID.ToInt32()).Length > 0)
                {
                    FbkEmployeeRow newRow = new FbkEmployeeRow(empRow, m_StartWeek, m_EmployeeFbkTyp_Table, m_SchTbl, m_FdbTypTbl, m_WsTbl, m_defaultScdId);
                    Add(newRow);
                }
            }
        }
    }
}
