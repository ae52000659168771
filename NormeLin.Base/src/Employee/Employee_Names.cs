namespace NormeLin.Base.Employee
{
    // Table, column and parameter names Employee_Factory (another version) reads from name classes that
    // came without it. Internal, so they name nothing outside this assembly. Values pinned by the tree are
    // said so; the others are chosen (each names its own column, table or parameter).

    /// <summary>Employee table and column names.</summary>
    internal static class Employee
    {
        /// <summary>Pinned: Employee_Row.EMP_ID.</summary>
        internal const string EMP_ID = "EMP_ID";
        /// <summary>Pinned: Employee_Row.EMP_BADGE_NUM.</summary>
        internal const string EMP_BADGENUM = "EMP_BADGE_NUM";
        /// <summary>Pinned: the employee table Employee_Row's SQL joins (employe).</summary>
        internal const string EMPLOYEE_TABLE = "EMPLOYE";
        // Chosen values: column names.
        internal const string EMP_COMPANY = "EMP_COMPANY";
        internal const string EMP_WORKSTATIONS = "EMP_WORKSTATIONS";
        internal const string EMP_COMPLIST = "EMP_COMPLIST";
        internal const string EMP_WSLIST = "EMP_WSLIST";
    }

    /// <summary>Company name column of the company lookup table (chosen: Employee_Row.COM_NAM).</summary>
    internal static class Company
    {
        internal const string COM_NAME = "COM_NAM";
    }

    /// <summary>Workstation name column of the workstation lookup table (chosen: Employee_Row.WS_NAM).</summary>
    internal static class Workstation
    {
        internal const string WS_NAME = "WS_NAM";
    }

    /// <summary>Users table (pinned: NormeLin.Base.Users.Users_Table.Description.Name).</summary>
    internal static class Users
    {
        internal const string TABLE_USERS_COL = global::NormeLin.Base.Users.Users_Table.Description.Name;
    }

    /// <summary>Mood table (pinned: the [EmpMood] the same query joins on).</summary>
    internal static class EmpMood
    {
        internal const string EMPMOOD_TABLE = "EmpMood";
    }

    /// <summary>Mood item table (pinned: the EmpMood_Item the same query reads).</summary>
    internal static class EmpMood_Item
    {
        internal const string EMPMOOD_ITEM_TABLE = "EmpMood_Item";
    }

    /// <summary>Table names.</summary>
    internal static class ChampDef
    {
        /// <summary>Pinned: the employee table Employee_Row's SQL joins (employe).</summary>
        internal const string c_Table_Employe = Employee.EMPLOYEE_TABLE;
    }

    /// <summary>Column and parameter names shared by the factories.</summary>
    internal static class CommonConst
    {
        /// <summary>Pinned: the EmpId, StartDate and EndDate parameters GetTimesByProjectAndWeekdayForAnalysis names.</summary>
        internal const string PAR_EMPID = "EmpId";
        internal const string PAR_STARTDATE = "StartDate";
        internal const string PAR_ENDDATE = "EndDate";
        // Chosen values: column and parameter names.
        internal const string Col_Date = "Date";
        internal const string PAR_CPYID = "CpyId";
        internal const string PAR_ID = "Id";
        internal const string PAR_IDS = "Ids";
    }
}
