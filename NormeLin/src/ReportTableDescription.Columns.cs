namespace NormeLin
{
    /// <summary>
    /// Column names of the report tables that the report rows of NormeLin.Plm (Report_Fabdet_Way,
    /// ReportPartMonitor) read through their table description, spelled as the row properties
    /// that read them.
    /// </summary>
    public partial class ReportTableDescription
    {
        public string AssIdColumnName => "ASS_ID";
        public string DwgIdColumnName => "DWG_ID";
        public string LmfIdColumnName => "LMF_ID";
        public string PceIdColumnName => "PCE_ID";
        public string RfwOrdColumnName => "RFW_ORD";
        public string RfwQtyColumnName => "RFW_QTY";
        public string RfwTolQtyColumnName => "RFW_TOL_QTY";
        public string RfwTolTimColumnName => "RFW_TOL_TIM";
        public string RfwWayColumnName => "RFW_WAY";
        public string RpmValueColumnName => "RPM_VALUE";
        public string RpmValueListNameColumnName => "RPM_VALUE_LIST_NAME";
        public string RpmValueNameColumnName => "RPM_VALUE_NAME";
        public string TolIdColumnName => "TOL_ID";
        public string WsIdColumnName => "WS_ID";

        // Columns of the plate offcut report table that NormeLin.Plm's PlateOffcut_Table (PlateOffcutDir) creates and reads;
        // nothing shows their names, so each is named after its property (chosen).
        public string NestingLastVersionDateColumnName => "NestingLastVersionDate";
        public string NestBarTypeNameColumnName => "NestBarTypeName";
        public string NestingLastVersionCodeColumnName => "NestingLastVersionCode";
        public string NestingLastVersionFilenameColumnName => "NestingLastVersionFilename";
        public string StockMaterialMaterialColumnName => "StockMaterialMaterial";
        public string StockMaterialThicknessColumnName => "StockMaterialThickness";
        public string OffcutInfo_Width_ColumnName => "OffcutInfo_Width";
        public string OffcutInfo_Length_ColumnName => "OffcutInfo_Length";
        public string Quantity_ColumnName => "Quantity";
        public string Project_Guid_ColumnName => "Project_Guid";
        public string Project_Ref_ColumnName => "Project_Ref";
        public string EntityGuidColumnName => "EntityGuid";
        public string Revision_ColumnName => "Revision";

        // Columns of the unique bar-code report table that NormeLin.Base's ReportBarcode_Table creates and reads (another
        // version's column descriptors); each is named after its row property (chosen).
        public string RbcIdColumnName => "RBC_ID";
        public string RbcKeyColumnName => "RBC_KEY";
        public string RbcKey1ColumnName => "RBC_KEY1";
        public string RbcTypColumnName => "RBC_TYP";
        public string RbcTxtColumnName => "RBC_TXT";
        public string RbcCodColumnName => "RBC_COD";
        public string RbcQtyColumnName => "RBC_QTY";
        public string RbcQrcColumnName => "RBC_QRC";

        // Columns of the preview-plate rows (ReportPreviewPlate_Factory.GetReportPreviewPlateInfos: RPP_ID, RPP_TYP, RPP_IMG)
        // that 082's GenerateReportPreviewPlate reads through ReportPreviewPlateTableDes (another version's descriptors):
        // the row's id, its preview type and its value (the image's base name).
        public string ID => "RPP_ID";
        public string PreviewEntity => "RPP_TYP";
        public string ValueColumnName => "RPP_IMG";
    }
}
