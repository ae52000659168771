namespace NormeLin.Plm
{
    /// <summary>
    /// The sources Nesting_Factory loads through (GetSPAll/GetSPById/GetSPByIds take a table and the column they
    /// filter on; DeleteAll and GetRowCount a table). The table and its columns are the ones Nesting_Table and
    /// Nesting_Row describe (NESTING, key NES_ID, MEF_ID). Nesting_Update_NeedStockRefresh is the head of the update
    /// that UpdateNestingNeedRefreshStock ends with its own where clause; its column name is chosen.
    /// </summary>
    public static class SP
    {
        public const string Nesting_GetAll = "NESTING";
        public const string Nesting_GetById = "NESTING";
        public const string Param_Nesting_GetById = "NES_ID";
        public const string Nesting_GetByIds = "NESTING";
        public const string Param_Engin_GetByIds = "NES_ID";
        public const string Nesting_GetByMefId = "NESTING";
        public const string Param_Nesting_GetByMefId = "MEF_ID";
        public const string Nesting_DeleteAll = "NESTING";
        public const string Nesting_RowCount = "NESTING";
        public const string Param_NesId2 = "NES_ID";
        public const string Nesting_Update_NeedStockRefresh = "UPDATE NESTING SET NES_NEED_STOCK_REFRESH = 1";
    }
}
