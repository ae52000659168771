
/*
 * Holds four public static tables of column-name pairs as two-dimensional string arrays, where row
 * n pairs entry [n,0] with entry [n,1]. The first three tables share one block of feedback column
 * names in their right-hand column. ffrMappings and pntMappings pair many of those names with
 * themselves, and rtmMappings does so only for its first five rows; the remaining rows put a
 * single key column (FBR_ID or RTM_ID) on the left. ffcToffrMappings pairs BEG_TIM, END_TIM and
 * DUR with the PMP_ time columns. The arrays are writable shared state, so a change made through
 * one reference is seen by every reader.
 */
namespace NormeLin.Plm.Feedback
{
    public static partial class ColMappings
    {
        /// <summary>
        /// This table has 32 rows: the first 24 map a name to itself and the last 8 put FBR_ID on
        /// the left. So ffrMappings[24,0] is "FBR_ID", ffrMappings[24,1] is "BRADAVAN_MUT_DAT",
        /// GetLength(0) is 32 and GetLength(1) is 2.
        /// </summary>
        public static string[,] ffrMappings = {
           {"FBR_ID","FBR_ID"},
                {"GRP_ID","GRP_ID"},
                {"GRP_NAM","GRP_NAM"},
                {"PMP_HEADER_ID","PMP_HEADER_ID"},
              {"FBR_NAM","FBR_NAM"},
              {"EXT_ID","EXT_ID"},
              {"CHJ_ID","CHJ_ID"},
              {"CHJ_NAM","CHJ_NAM"},
              {"EN_TIT","EN_TIT"},
              {"EN_CD","EN_CD"},
              {"EMP_ID","EMP_ID"},
              {"EMP_NAM","EMP_NAM"},
              {"PMP_DAT_STA","PMP_DAT_STA"},
              {"PMP_DAT_END","PMP_DAT_END"},
              {"DUR","DUR"},
              {"PMP_DUR","PMP_DUR"},
              {"PMP_LNG","PMP_LNG"},
              {"PMP_TYP","PMP_TYP"},
              {"PMP_SEC","PMP_SEC"},
              {"EDIT_TYP","EDIT_TYP"},
              {"PMP_OPE","PMP_OPE"},
              {"PMP_RMK","PMP_RMK"},
              {"ACTIVE","ACTIVE"},
              {"TSTMP_ND","TSTMP_ND"},
              {"FBR_ID","BRADAVAN_MUT_DAT"},
              {"FBR_ID","BRADAVAN_MUT_USR"},
              {"FBR_ID","B_STATE"},
              {"FBR_ID","TYPE"},
              {"FBR_ID","KIND"},
              {"FBR_ID","TO_KIND"},
              {"FBR_ID","FGTYP"},
              {"FBR_ID","RESULT"},
                        };
        /// <summary>
        /// This table has 33 rows, with the same right-hand names as ffrMappings plus RTM_ID first.
        /// Only RTM_ID, FBR_ID, GRP_ID, GRP_NAM and PMP_HEADER_ID map to themselves; the other 28
        /// rows have RTM_ID on the left, from FBR_NAM at index 5 to RESULT at index 32.
        /// </summary>
        public static string[,] rtmMappings= {
         { "RTM_ID","RTM_ID"},
              { "FBR_ID","FBR_ID"},
               { "GRP_ID","GRP_ID"},
              { "GRP_NAM","GRP_NAM"},
              { "PMP_HEADER_ID","PMP_HEADER_ID"},
               { "RTM_ID","FBR_NAM"},
               { "RTM_ID","EXT_ID"},
               { "RTM_ID","CHJ_ID"},
               { "RTM_ID","CHJ_NAM"},
               { "RTM_ID","EN_TIT"},
               { "RTM_ID","EN_CD"},
               { "RTM_ID","EMP_ID"},
               { "RTM_ID","EMP_NAM"},
               { "RTM_ID","PMP_DAT_STA"},
               { "RTM_ID","PMP_DAT_END"},
               { "RTM_ID","DUR"},
               { "RTM_ID","PMP_DUR"},
               { "RTM_ID","PMP_LNG"},
               { "RTM_ID","PMP_TYP"},
               { "RTM_ID","PMP_SEC"},
               { "RTM_ID","EDIT_TYP"},
               { "RTM_ID","PMP_OPE"},
               { "RTM_ID","PMP_RMK"},
               { "RTM_ID","ACTIVE"},
               { "RTM_ID","TSTMP_ND"},
               { "RTM_ID","BRADAVAN_MUT_DAT"},
               { "RTM_ID","BRADAVAN_MUT_USR"},
               { "RTM_ID","B_STATE"},
               { "RTM_ID","TYPE"},
               { "RTM_ID","KIND"},
               { "RTM_ID","TO_KIND"},
               { "RTM_ID","FGTYP"},
               { "RTM_ID","RESULT"},
                        };

        /// <summary>
        /// This table has 37 rows. Indices 0-12 pair PNT_ID through EMP_NAM with themselves, then
        /// 20 rows put FBR_ID on the left from PMP_DAT_STA to RESULT. Indices 33-36 pair
        /// PNT_CAO_HNZ, PNT_ID, PNT_POS_X and PNT_POS_Y with themselves.
        /// </summary>
        public static string[,] pntMappings = {
               {"PNT_ID","PNT_ID"},
                {"FBR_ID","FBR_ID"},
                {"GRP_ID","GRP_ID"},
                {"GRP_NAM","GRP_NAM"},
                {"PMP_HEADER_ID","PMP_HEADER_ID"},
                {"FBR_NAM","FBR_NAM"},
                {"EXT_ID","EXT_ID"},
                {"CHJ_ID","CHJ_ID"},
                {"CHJ_NAM","CHJ_NAM"},
                {"EN_TIT","EN_TIT"},
                {"EN_CD","EN_CD"},
                {"EMP_ID","EMP_ID"},
                {"EMP_NAM","EMP_NAM"},
                {"FBR_ID","PMP_DAT_STA"},
                {"FBR_ID","PMP_DAT_END"},
                {"FBR_ID","DUR"},
                {"FBR_ID","PMP_DUR"},
                {"FBR_ID","PMP_LNG"},
                {"FBR_ID","PMP_TYP"},
                {"FBR_ID","PMP_SEC"},
                {"FBR_ID","EDIT_TYP"},
                {"FBR_ID","PMP_OPE"},
                {"FBR_ID","PMP_RMK"},
                {"FBR_ID","ACTIVE"},
                {"FBR_ID","TSTMP_ND"},
                {"FBR_ID","BRADAVAN_MUT_DAT"},
                {"FBR_ID","BRADAVAN_MUT_USR"},
                {"FBR_ID","B_STATE"},
                {"FBR_ID","TYPE"},
                {"FBR_ID","KIND"},
                {"FBR_ID","TO_KIND"},
                {"FBR_ID","FGTYP"},
                {"FBR_ID","RESULT"},
            {"PNT_CAO_HNZ","PNT_CAO_HNZ" }
            ,{"PNT_ID","PNT_ID" }
            ,{"PNT_POS_X","PNT_POS_X" }
            ,{"PNT_POS_Y","PNT_POS_Y"
        }};
        /// <summary>
        /// This table has 7 rows, and the two sides differ only for the time columns: BEG_TIM to
        /// PMP_DAT_STA, END_TIM to PMP_DAT_END and DUR to PMP_DUR. Every right-hand name here also
        /// appears in the right column of ffrMappings.
        /// </summary>
        public static string[,] ffcToffrMappings ={
                          {"FBR_ID","FBR_ID"},
                {"EMP_ID","EMP_ID"},
                {"EMP_NAM","EMP_NAM"},
                {"BEG_TIM","PMP_DAT_STA"},
                {"END_TIM","PMP_DAT_END"},
                {"DUR","PMP_DUR"},
                {"ACTIVE","ACTIVE"},
                                        };
        /// <summary>
        /// An explicit static constructor, even an empty one, stops the type being marked
        /// beforefieldinit. The field initializers above therefore run just before the first access
        /// to ColMappings, not at an earlier point the runtime chooses.
        /// </summary>
        static ColMappings()
        {

        }
    }
}
