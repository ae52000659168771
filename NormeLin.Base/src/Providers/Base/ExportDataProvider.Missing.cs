using System;

namespace NormeLin.Base.Providers.Base
{
    /// <summary>
    /// The table tags, parameter names and SQL template of ExportDataProvider, which did not come
    /// with the commit: reading one throws.
    /// </summary>
    public partial class ExportDataProvider
    {
        private static string AUX_PARAM_SELECT => throw new NotSupportedException("ExportDataProvider.AUX_PARAM_SELECT: its body did not come with the commit");
        private static string COMMITMENT_ID_PARAM => throw new NotSupportedException("ExportDataProvider.COMMITMENT_ID_PARAM: its body did not come with the commit");
        private static string COMMITMENT_NAME_PARAM => throw new NotSupportedException("ExportDataProvider.COMMITMENT_NAME_PARAM: its body did not come with the commit");
        private static string COMMITMENT_PARAM_ID => throw new NotSupportedException("ExportDataProvider.COMMITMENT_PARAM_ID: its body did not come with the commit");
        private static string COMMITMENT_TABLE => throw new NotSupportedException("ExportDataProvider.COMMITMENT_TABLE: its body did not come with the commit");
        private static string CONTACT_ID_PARAM => throw new NotSupportedException("ExportDataProvider.CONTACT_ID_PARAM: its body did not come with the commit");
        private static string CONTACT_NAME_PARAM => throw new NotSupportedException("ExportDataProvider.CONTACT_NAME_PARAM: its body did not come with the commit");
        private static string CONTACT_PARAM_ID => throw new NotSupportedException("ExportDataProvider.CONTACT_PARAM_ID: its body did not come with the commit");
        private static string CONTACT_TABLE => throw new NotSupportedException("ExportDataProvider.CONTACT_TABLE: its body did not come with the commit");
        private static string COUNTRY_ID_PARAM => throw new NotSupportedException("ExportDataProvider.COUNTRY_ID_PARAM: its body did not come with the commit");
        private static string COUNTRY_NAME_PARAM => throw new NotSupportedException("ExportDataProvider.COUNTRY_NAME_PARAM: its body did not come with the commit");
        private static string COUNTRY_PARAM_ID => throw new NotSupportedException("ExportDataProvider.COUNTRY_PARAM_ID: its body did not come with the commit");
        private static string COUNTRY_TABLE => throw new NotSupportedException("ExportDataProvider.COUNTRY_TABLE: its body did not come with the commit");
        private static string EMPLOYEE_ID_PARAM => throw new NotSupportedException("ExportDataProvider.EMPLOYEE_ID_PARAM: its body did not come with the commit");
        private static string EMPLOYEE_NAME_PARAM => throw new NotSupportedException("ExportDataProvider.EMPLOYEE_NAME_PARAM: its body did not come with the commit");
        private static string EMPLOYEE_PARAM_ID => throw new NotSupportedException("ExportDataProvider.EMPLOYEE_PARAM_ID: its body did not come with the commit");
        private static string EMPLOYEE_TABLE => throw new NotSupportedException("ExportDataProvider.EMPLOYEE_TABLE: its body did not come with the commit");
        private static string LOCATION_ID_PARAM => throw new NotSupportedException("ExportDataProvider.LOCATION_ID_PARAM: its body did not come with the commit");
        private static string LOCATION_NAME_PARAM => throw new NotSupportedException("ExportDataProvider.LOCATION_NAME_PARAM: its body did not come with the commit");
        private static string LOCATION_PARAM_ID => throw new NotSupportedException("ExportDataProvider.LOCATION_PARAM_ID: its body did not come with the commit");
        private static string LOCATION_TABLE => throw new NotSupportedException("ExportDataProvider.LOCATION_TABLE: its body did not come with the commit");
        private static string PARAM_NAME => throw new NotSupportedException("ExportDataProvider.PARAM_NAME: its body did not come with the commit");
        private static string PARAM_TABLE => throw new NotSupportedException("ExportDataProvider.PARAM_TABLE: its body did not come with the commit");
        private static string PK_FIELD => throw new NotSupportedException("ExportDataProvider.PK_FIELD: its body did not come with the commit");
        private static string STRUCT_ID_PARAM => throw new NotSupportedException("ExportDataProvider.STRUCT_ID_PARAM: its body did not come with the commit");
        private static string STRUCT_NAME_PARAM => throw new NotSupportedException("ExportDataProvider.STRUCT_NAME_PARAM: its body did not come with the commit");
        private static string STRUCT_PARAM_ID => throw new NotSupportedException("ExportDataProvider.STRUCT_PARAM_ID: its body did not come with the commit");
        private static string STRUCT_TABLE => throw new NotSupportedException("ExportDataProvider.STRUCT_TABLE: its body did not come with the commit");
        private static string SUPPLIER_ID_PARAM => throw new NotSupportedException("ExportDataProvider.SUPPLIER_ID_PARAM: its body did not come with the commit");
        private static string SUPPLIER_NAME_PARAM => throw new NotSupportedException("ExportDataProvider.SUPPLIER_NAME_PARAM: its body did not come with the commit");
        private static string SUPPLIER_PARAM_ID => throw new NotSupportedException("ExportDataProvider.SUPPLIER_PARAM_ID: its body did not come with the commit");
        private static string SUPPLIER_TABLE => throw new NotSupportedException("ExportDataProvider.SUPPLIER_TABLE: its body did not come with the commit");
        private static string UNITY_ID_PARAM => throw new NotSupportedException("ExportDataProvider.UNITY_ID_PARAM: its body did not come with the commit");
        private static string UNITY_NAME_PARAM => throw new NotSupportedException("ExportDataProvider.UNITY_NAME_PARAM: its body did not come with the commit");
        private static string UNITY_PARAM_ID => throw new NotSupportedException("ExportDataProvider.UNITY_PARAM_ID: its body did not come with the commit");
        private static string UNITY_TABLE => throw new NotSupportedException("ExportDataProvider.UNITY_TABLE: its body did not come with the commit");
    }
}
