namespace Jalvavel.Solrozo.Base.Applications
{
    // The nesting parameter ids AgiApplication.AddNestings sets on the CAM program's nestings. Values are chosen: each
    // name equal to itself; the clamp position id holds the "(0)" that AddNestings replaces with the clamp's number.
    internal static class ParameterId
    {
        public const string NPM_PARAMETER_ID_WIDTH_LOSS_FROM_CUT_FROM_BOTTOM = "NPM_PARAMETER_ID_WIDTH_LOSS_FROM_CUT_FROM_BOTTOM";
        public const string NPM_PARAMETER_ID_PRODUCT_DESCRIPTION_1 = "NPM_PARAMETER_ID_PRODUCT_DESCRIPTION_1";
        public const string NPM_PARAMETER_ID_PRODUCT_DESCRIPTION_2 = "NPM_PARAMETER_ID_PRODUCT_DESCRIPTION_2";
        public const string NPM_PARAMETER_ID_PRODUCT_DESCRIPTION_BASE_MEFNAME = "NPM_PARAMETER_ID_PRODUCT_DESCRIPTION_BASE_MEFNAME";
        public const string NPM_PARAMETER_ID_PRODUCT_DESCRIPTION_BASE_MEF_DESCRIPTION = "NPM_PARAMETER_ID_PRODUCT_DESCRIPTION_BASE_MEF_DESCRIPTION";
        public const string NPM_PARAMETER_ID_ZONE_POS = "NPM_PARAMETER_ID_ZONE_POS";
        public const string NPM_PARAMETER_ID_ZONE_LENGTH = "NPM_PARAMETER_ID_ZONE_LENGTH";
        public const string NPM_PARAMETER_ID_BOX_DIM_X = "NPM_PARAMETER_ID_BOX_DIM_X";
        public const string NPM_PARAMETER_ID_CLAMP_NUMBER = "NPM_PARAMETER_ID_CLAMP_NUMBER";
        public const string NPM_PARAMETER_ID_CLAMP_POSITION = "NPM_PARAMETER_ID_CLAMP_POSITION(0)";
    }
}
