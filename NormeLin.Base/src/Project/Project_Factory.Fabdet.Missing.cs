using System;

namespace NormeLin.Base.Project
{
    /// <summary>
    /// SQL text pieces GetFabdetRequest (Project_Factory.GetFabdetRequest) joins; their text did not come with the commit.
    /// </summary>
    public static partial class Project_Factory
    {
        private static string AND_STATUS => throw new NotSupportedException("Project_Factory.AND_STATUS: its text did not come with the commit");
        private static string ARTICLE_TYPE => throw new NotSupportedException("Project_Factory.ARTICLE_TYPE: its text did not come with the commit");
        private static string COND_0_EQ_0 => throw new NotSupportedException("Project_Factory.COND_0_EQ_0: its text did not come with the commit");
        private static string COND_ADD => throw new NotSupportedException("Project_Factory.COND_ADD: its text did not come with the commit");
        private static string COND_ARTICLE_COMID => throw new NotSupportedException("Project_Factory.COND_ARTICLE_COMID: its text did not come with the commit");
        private static string COND_ARTICLE_LOAN_NUMBER => throw new NotSupportedException("Project_Factory.COND_ARTICLE_LOAN_NUMBER: its text did not come with the commit");
        private static string COND_ARTICLE_MATPROF => throw new NotSupportedException("Project_Factory.COND_ARTICLE_MATPROF: its text did not come with the commit");
        private static string COND_ARTICLE_PHASE => throw new NotSupportedException("Project_Factory.COND_ARTICLE_PHASE: its text did not come with the commit");
        private static string COND_ARTICLE_PRCS => throw new NotSupportedException("Project_Factory.COND_ARTICLE_PRCS: its text did not come with the commit");
        private static string COND_ARTICLE_USED_AREA_STATUS => throw new NotSupportedException("Project_Factory.COND_ARTICLE_USED_AREA_STATUS: its text did not come with the commit");
        private static string COND_COMID => throw new NotSupportedException("Project_Factory.COND_COMID: its text did not come with the commit");
        private static string COND_COMID_CROSSED => throw new NotSupportedException("Project_Factory.COND_COMID_CROSSED: its text did not come with the commit");
        private static string COND_COMID_DIRECT => throw new NotSupportedException("Project_Factory.COND_COMID_DIRECT: its text did not come with the commit");
        private static string COND_COMID_END => throw new NotSupportedException("Project_Factory.COND_COMID_END: its text did not come with the commit");
        private static string COND_COMID_FIRST => throw new NotSupportedException("Project_Factory.COND_COMID_FIRST: its text did not come with the commit");
        private static string COND_COMID_LAST => throw new NotSupportedException("Project_Factory.COND_COMID_LAST: its text did not come with the commit");
        private static string COND_COMID_LEVEL => throw new NotSupportedException("Project_Factory.COND_COMID_LEVEL: its text did not come with the commit");
        private static string COND_LEVEL_0_COMID => throw new NotSupportedException("Project_Factory.COND_LEVEL_0_COMID: its text did not come with the commit");
        private static string COND_LEVEL_CROSSED_COMID => throw new NotSupportedException("Project_Factory.COND_LEVEL_CROSSED_COMID: its text did not come with the commit");
        private static string COND_NOT_IN_FABDET => throw new NotSupportedException("Project_Factory.COND_NOT_IN_FABDET: its text did not come with the commit");
        private static string COND_PHASES => throw new NotSupportedException("Project_Factory.COND_PHASES: its text did not come with the commit");
        private static string COND_PROCESS_1 => throw new NotSupportedException("Project_Factory.COND_PROCESS_1: its text did not come with the commit");
        private static string COND_PROCESS_2 => throw new NotSupportedException("Project_Factory.COND_PROCESS_2: its text did not come with the commit");
        private static string COND_PROCESS_3 => throw new NotSupportedException("Project_Factory.COND_PROCESS_3: its text did not come with the commit");
        private static string COND_PROCESS_4 => throw new NotSupportedException("Project_Factory.COND_PROCESS_4: its text did not come with the commit");
        private static string COND_PROFILE_COMID => throw new NotSupportedException("Project_Factory.COND_PROFILE_COMID: its text did not come with the commit");
        private static string COND_PROFILE_MATPROF => throw new NotSupportedException("Project_Factory.COND_PROFILE_MATPROF: its text did not come with the commit");
        private static string COND_STATUS_PRIORITY => throw new NotSupportedException("Project_Factory.COND_STATUS_PRIORITY: its text did not come with the commit");
        private static string DRAFT_SPECIAL_CONDITION => throw new NotSupportedException("Project_Factory.DRAFT_SPECIAL_CONDITION: its text did not come with the commit");
        private static string FILTERBASE_PATH_DRAWING_ELEMENT_NAME => throw new NotSupportedException("Project_Factory.FILTERBASE_PATH_DRAWING_ELEMENT_NAME: its text did not come with the commit");
        private static string FILTERBASE_PATH_DRAWING_NAME => throw new NotSupportedException("Project_Factory.FILTERBASE_PATH_DRAWING_NAME: its text did not come with the commit");
        private static string FROM_EASYPLM_PROJECT => throw new NotSupportedException("Project_Factory.FROM_EASYPLM_PROJECT: its text did not come with the commit");
        private static string INNER_JOIN_LEVEL_0 => throw new NotSupportedException("Project_Factory.INNER_JOIN_LEVEL_0: its text did not come with the commit");
        private static string INNER_JOIN_LEVEL_7 => throw new NotSupportedException("Project_Factory.INNER_JOIN_LEVEL_7: its text did not come with the commit");
        private static string INNER_JOIN_LEVEL_8 => throw new NotSupportedException("Project_Factory.INNER_JOIN_LEVEL_8: its text did not come with the commit");
        private static string INNER_JOIN_MAT_PROFUSE => throw new NotSupportedException("Project_Factory.INNER_JOIN_MAT_PROFUSE: its text did not come with the commit");
        private static string INNER_JOIN_PLM_STATUS => throw new NotSupportedException("Project_Factory.INNER_JOIN_PLM_STATUS: its text did not come with the commit");
        private static string INNER_JOIN_WPMARTICLE => throw new NotSupportedException("Project_Factory.INNER_JOIN_WPMARTICLE: its text did not come with the commit");
        private static string INNER_JOIN_WPMCOMPONENT => throw new NotSupportedException("Project_Factory.INNER_JOIN_WPMCOMPONENT: its text did not come with the commit");
        private static string INNER_JOIN_WPMCOMPPROCESS => throw new NotSupportedException("Project_Factory.INNER_JOIN_WPMCOMPPROCESS: its text did not come with the commit");
        private static string INNER_JOIN_WPMCOMPPROCESSARTICLE => throw new NotSupportedException("Project_Factory.INNER_JOIN_WPMCOMPPROCESSARTICLE: its text did not come with the commit");
        private static string INNER_JOIN_WPMCOMPPROCESSARTICLE_SIMPLE => throw new NotSupportedException("Project_Factory.INNER_JOIN_WPMCOMPPROCESSARTICLE_SIMPLE: its text did not come with the commit");
        private static string INNER_JOIN_WPMCOMPPROCESSLINK => throw new NotSupportedException("Project_Factory.INNER_JOIN_WPMCOMPPROCESSLINK: its text did not come with the commit");
        private static string INNER_JOIN_WPMDRAWING => throw new NotSupportedException("Project_Factory.INNER_JOIN_WPMDRAWING: its text did not come with the commit");
        private static string LEFT_OUTER_JOIN_WPMPROJECTPROCESSARTICLE => throw new NotSupportedException("Project_Factory.LEFT_OUTER_JOIN_WPMPROJECTPROCESSARTICLE: its text did not come with the commit");
        private static string LEVEL_11_0 => throw new NotSupportedException("Project_Factory.LEVEL_11_0: its text did not come with the commit");
        private static string LEVEL_3_0 => throw new NotSupportedException("Project_Factory.LEVEL_3_0: its text did not come with the commit");
        private static string LEVEL_4_0 => throw new NotSupportedException("Project_Factory.LEVEL_4_0: its text did not come with the commit");
        private static string ORDER_BY => throw new NotSupportedException("Project_Factory.ORDER_BY: its text did not come with the commit");
        private static string RAT_EDITION => throw new NotSupportedException("Project_Factory.RAT_EDITION: its text did not come with the commit");
        private static string RAT_FABDET => throw new NotSupportedException("Project_Factory.RAT_FABDET: its text did not come with the commit");
        private static string RM_TRUE => throw new NotSupportedException("Project_Factory.RM_TRUE: its text did not come with the commit");

        /// <summary>Message part of the wrong-parameter error of GetExpFabdet (chosen: the name itself).</summary>
        private const string WRONG_PARAM = "WRONG_PARAM";

        /// <summary>Comparison tables of BuildTempoForRevisionComparaison (chosen: each name itself).</summary>
        private const string constComponentOldDiff = "constComponentOldDiff";
        private const string constComponentDiff = "constComponentDiff";

        private static void Switch_Level(ref string request)
        {
            throw new NotSupportedException("Project_Factory.Switch_Level: its body did not come with the commit");
        }
    }
}

namespace NormeLin.Base.Project
{
    public static partial class Project_Factory
    {
        /// <summary>The PDID list text of the production monitor request (Project_Factory.GetMaxRequest).</summary>
        public static string GetListStr(System.Collections.Generic.List<int> values)
        {
            throw new NotSupportedException("Project_Factory.GetListStr: its body did not come with the commit");
        }
    }
}
