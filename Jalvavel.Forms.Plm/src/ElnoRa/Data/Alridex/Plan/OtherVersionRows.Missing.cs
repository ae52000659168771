// The rows and tables of another version (in no part) whose column names 053's Plan loaders (Plan.cs, FormFeebbackProdGantt) read,
// written from those callers with only the names they read. No query of this tree gives these columns, so each name throws.
using System;

namespace NormeLin.Plm.Fabjob
{
    internal class Fmef_Row
    {
        public object job_nm => throw new NotImplementedException("Fmef_Row.job_nm: another version's column; no query of this tree gives it");
    }

    internal class Fbj_Row
    {
        public object subjob_cd => throw new NotImplementedException("Fbj_Row.subjob_cd: another version's column; no query of this tree gives it");
    }
}

namespace ElnoRa.Data.Alridex.Plan
{
    internal static class Ope_Gamme_Res_Table
    {
        public static string Column_RES_NUMBER => throw new NotImplementedException("Ope_Gamme_Res_Table.Column_RES_NUMBER: another version's column; no query of this tree gives it");
    }

    internal static class Panier_Table
    {
        public static string COL_PNO => throw new NotImplementedException("Panier_Table.COL_PNO: another version's column; no query of this tree gives it");
    }

    internal static class Gamme_Phase_Table
    {
        public static string COL_GPH_CODE => throw new NotImplementedException("Gamme_Phase_Table.COL_GPH_CODE: another version's column; no query of this tree gives it");
        public static string COL_GPH_DESIGNATION => throw new NotImplementedException("Gamme_Phase_Table.COL_GPH_DESIGNATION: another version's column; no query of this tree gives it");
    }

    internal static class ResourcesData_Tables
    {
        public static string Column_TooltipText => throw new NotImplementedException("ResourcesData_Tables.Column_TooltipText: another version's column; no query of this tree gives it");
    }

    internal static class Employee2_Table
    {
        public static string Column_EMP_FULL_NAME => throw new NotImplementedException("Employee2_Table.Column_EMP_FULL_NAME: another version's column; no query of this tree gives it");
    }

    internal static class Cnd_Method_Table
    {
        public static string Column_CNM_CODE => throw new NotImplementedException("Cnd_Method_Table.Column_CNM_CODE: another version's column; no query of this tree gives it");
    }

    internal static class Ftref_Table
    {
        public static string Column_FDF_NUMBER => throw new NotImplementedException("Ftref_Table.Column_FDF_NUMBER: another version's column; no query of this tree gives it");
    }

    // The method (condition) screen of another version whose start method the Gantt compares a feedback's method code with.
    internal sealed class FormCndMethod
    {
        public static FormCndMethod Start => throw new NotImplementedException("FormCndMethod.Start: another version's start method; no piece shows its code");
        public string CODE => throw new NotImplementedException("FormCndMethod.CODE: another version's method code; no piece shows it");
    }
}
