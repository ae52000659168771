/*
 * Carries the arguments of a rights query as plain settable properties with no validation: module
 * function ids, module category, user, employee, company and an expand mode. Numeric identifiers
 * start at -1 and reference-typed ones at null, so any value a caller leaves unassigned keeps that
 * default.
 */
using ZalneBex.Enums.Base;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Rights
{
    /// <summary>
    /// Represent the logical object Rights
    /// </summary>
    public class RightsArgs : IRightsArgs
    {
        /// <summary>
        /// The setter keeps the caller's HashSet by reference, so later changes to that set show
        /// here; duplicate ids collapse into one.
        /// </summary>
        private HashSet<int> _moduleFunctionIds = null;
        private int _moduleCategoryId = -1;
        private int _userId = -1;
        private string _userLogin = null;
        private int _employeeId = -1;
        private string _employeeBadge = null;
        private int _companyId = -1;
        /// <summary>
        /// Without an initializer this holds the RightsExpandMode value whose underlying number is
        /// zero until assigned.
        /// </summary>
        private RightsExpandMode _expandMode;

        public HashSet<int> ModuleFunctionIds
        {
            get { return _moduleFunctionIds; }
            set { _moduleFunctionIds = value; }
        }
        public int ModuleCategoryId
        {
            get { return _moduleCategoryId; }
            set { _moduleCategoryId = value; }
        }
        public int UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        public string UserLogin
        {
            get { return _userLogin; }
            set { _userLogin = value; }
        }
        public int EmployeeId
        {
            get { return _employeeId; }
            set { _employeeId = value; }
        }
        public string EmployeeBadge
        {
            get { return _employeeBadge; }
            set { _employeeBadge = value; }
        }
        public int CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }
        public RightsExpandMode ExpandMode
        {
            get { return _expandMode; }
            set { _expandMode = value; }
        }
    }
}
