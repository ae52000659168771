using System;

namespace NormeLin.Base.Employee
{
    /// <summary>
    /// The SQL text pieces of Employee_Factory (another version); their text did not come with the commit.
    /// </summary>
    internal static partial class Employee_SQL
    {
        internal static string GetCommand => throw new NotSupportedException("Employee_SQL.GetCommand: its body did not come with the commit");
        internal static string GetMoodCol => throw new NotSupportedException("Employee_SQL.GetMoodCol: its body did not come with the commit");
        internal static string GetMood => throw new NotSupportedException("Employee_SQL.GetMood: its body did not come with the commit");
        internal static string ByBadgeNum => throw new NotSupportedException("Employee_SQL.ByBadgeNum: its body did not come with the commit");
        internal static string MoodDateFilter => throw new NotSupportedException("Employee_SQL.MoodDateFilter: its body did not come with the commit");
        internal static string ByCpyId => throw new NotSupportedException("Employee_SQL.ByCpyId: its body did not come with the commit");
        internal static string CompanyFilter => throw new NotSupportedException("Employee_SQL.CompanyFilter: its body did not come with the commit");
        internal static string FunctionFilter => throw new NotSupportedException("Employee_SQL.FunctionFilter: its body did not come with the commit");
        internal static string UserFilter => throw new NotSupportedException("Employee_SQL.UserFilter: its body did not come with the commit");
        internal static string DateFilter => throw new NotSupportedException("Employee_SQL.DateFilter: its body did not come with the commit");
        internal static string HeadChefFilter => throw new NotSupportedException("Employee_SQL.HeadChefFilter: its body did not come with the commit");
        internal static string SelectAllCol => throw new NotSupportedException("Employee_SQL.SelectAllCol: its body did not come with the commit");
        internal static string SelectAll => throw new NotSupportedException("Employee_SQL.SelectAll: its body did not come with the commit");
        internal static string FromEmployee => throw new NotSupportedException("Employee_SQL.FromEmployee: its body did not come with the commit");
        internal static string InnerJoinUser => throw new NotSupportedException("Employee_SQL.InnerJoinUser: its body did not come with the commit");
        internal static string WhereWApp => throw new NotSupportedException("Employee_SQL.WhereWApp: its body did not come with the commit");
        internal static string QueryByWs => throw new NotSupportedException("Employee_SQL.QueryByWs: its body did not come with the commit");
        internal static string QueryByWss => throw new NotSupportedException("Employee_SQL.QueryByWss: its body did not come with the commit");
        internal static string GetByCpyIdWithStatus => throw new NotSupportedException("Employee_SQL.GetByCpyIdWithStatus: its body did not come with the commit");
        internal static string InnerjJoinCompanyEmployee => throw new NotSupportedException("Employee_SQL.InnerjJoinCompanyEmployee: its body did not come with the commit");
        internal static string InnerJoinCompany => throw new NotSupportedException("Employee_SQL.InnerJoinCompany: its body did not come with the commit");
        internal static string InnerJoinUserEmployee => throw new NotSupportedException("Employee_SQL.InnerJoinUserEmployee: its body did not come with the commit");
        internal static string InnerJoinUserUserjob => throw new NotSupportedException("Employee_SQL.InnerJoinUserUserjob: its body did not come with the commit");
        internal static string InnerJoinUserjob => throw new NotSupportedException("Employee_SQL.InnerJoinUserjob: its body did not come with the commit");
        internal static string InnerJoinEmpEmpMood => throw new NotSupportedException("Employee_SQL.InnerJoinEmpEmpMood: its body did not come with the commit");
        internal static string InnerJoinEmpMoodEmpMoodItem => throw new NotSupportedException("Employee_SQL.InnerJoinEmpMoodEmpMoodItem: its body did not come with the commit");
        internal static string CatNotConsultant => throw new NotSupportedException("Employee_SQL.CatNotConsultant: its body did not come with the commit");
        internal static string GetInformationForAnalysis_2 => throw new NotSupportedException("Employee_SQL.GetInformationForAnalysis_2: its body did not come with the commit");
        internal static string GetTimesByProjectAndWeekdayForAnalysis => throw new NotSupportedException("Employee_SQL.GetTimesByProjectAndWeekdayForAnalysis: its body did not come with the commit");
        internal static string ByIdSingle => throw new NotSupportedException("Employee_SQL.ByIdSingle: its body did not come with the commit");
        internal static string ByIds => throw new NotSupportedException("Employee_SQL.ByIds: its body did not come with the commit");
        internal static string GetCmdAccManagers => throw new NotSupportedException("Employee_SQL.GetCmdAccManagers: its body did not come with the commit");
        internal static string WhereCpyId => throw new NotSupportedException("Employee_SQL.WhereCpyId: its body did not come with the commit");
        internal static string WhereEmpActiver => throw new NotSupportedException("Employee_SQL.WhereEmpActiver: its body did not come with the commit");
        internal static string OrderByName => throw new NotSupportedException("Employee_SQL.OrderByName: its body did not come with the commit");
    }
}
