namespace ZalneBex.Plm
{
    /// <summary>
    /// Field names that MetaDataParamView_Table reads through "using static". The nesting value is the row's value property, the one
    /// MetaDataParamView_Row raises its change under ("Val").
    /// </summary>
    public static class ConstField
    {
        public const string FLD_PRO_value_NestingValue = "Val";
    }
}
