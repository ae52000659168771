/*
 * Holds an employee's registration number and name, read from CAM header fields or 3D base data.
 * SetInRow writes them into an Employee_Row. Equality compares the registration number only.
 */
using System;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin.Base;
using NormeLin.Base.Employee;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    public class Employee_Import
    {
        #region PROPERTY
        public string EMP_REG_NUM { get; private set; } = string.Empty;

        public string EMP_NAME { get; private set; } = string.Empty;

        #endregion PROPERTY

        #region CONSTRUCTION
        public Employee_Import(string empCod) => EMP_REG_NUM = empCod;
        #endregion CONSTRUCTION

        #region FUNCTION
        public bool EmployeeIsEmpty()
        {
            return string.IsNullOrEmpty(EMP_REG_NUM) &&
                string.IsNullOrEmpty(EMP_NAME);
        }
        public void SetWithCam(CCam cam)
        {
            // Both fields are read from the same EMP_NAME header key, so after this call they hold
            // the same text.
            EMP_REG_NUM = cam.ReadHead("EMP_NAME", 31);
            EMP_NAME = cam.ReadHead("EMP_NAME", 31);
        }
        public void SetWithCam3D(ValvoNia.Cad.Cam3D.BaseData.Employee employee)
        {
            EMP_REG_NUM = employee.EmpRegNum.FormatStringName(64, true);
            EMP_NAME = employee.EmpName.FormatStringName(64, true);
        }
        public void SetInRow(Employee_Row row)
        {
            row.EMP_REG_NUM = EMP_REG_NUM;
            row.EMP_NAME = EMP_NAME;
            // When the name is null or empty, the row uses the registration number instead;
            // EMP_REG_NUM "E12" with an empty name writes "E12" to both columns.
            if (string.IsNullOrEmpty(EMP_NAME)) row.EMP_NAME = EMP_REG_NUM;
            // The entry date is the local time when the row is written, and EMP_SUPER is set to 0
            // on every call.
            row.EMP_DAT_IN = DateTime.Now;
            row.EMP_SUPER = 0;
        }
        public bool Equals(Employee_Import empImport)
        {
            return EMP_REG_NUM == empImport.EMP_REG_NUM;
        }
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
        #endregion FUNCTION
    }
}
