namespace Jalvavel.Processes.Plm.Feedback
{
    /// <summary>
    /// The hidden-string piece the feedback consolidation and export processes read their log texts and a link column
    /// name through; no part holds a copy. It decodes nothing: each member hands the id its name carries on to the
    /// ResourceStrings runtime linked into this project, as 030's CST does.
    /// </summary>
    internal static class Utils
    {
        internal static class Ids
        {
            // Its name carries no number: the first of the series, 0 (chosen).
            public static string STR => ResourceStrings.Get(0);
            public static string STR_1 => ResourceStrings.Get(1);
            public static string STR_2 => ResourceStrings.Get(2);
            public static string STR_3 => ResourceStrings.Get(3);
            public static string STR_4 => ResourceStrings.Get(4);
            public static string STR_5 => ResourceStrings.Get(5);
            public static string STR_6 => ResourceStrings.Get(6);
            public static string STR_7 => ResourceStrings.Get(7);
            public static string STR_8 => ResourceStrings.Get(8);
            public static string STR_9 => ResourceStrings.Get(9);
            public static string STR_10 => ResourceStrings.Get(10);
            public static string STR_11 => ResourceStrings.Get(11);
            public static string STR_12 => ResourceStrings.Get(12);
            public static string STR_13 => ResourceStrings.Get(13);
            public static string STR_14 => ResourceStrings.Get(14);
            public static string STR_15 => ResourceStrings.Get(15);
            public static string STR_16 => ResourceStrings.Get(16);
            public static string STR_17 => ResourceStrings.Get(17);
            public static string STR_18 => ResourceStrings.Get(18);
            public static string STR_122 => ResourceStrings.Get(122);
            public static string STR_123 => ResourceStrings.Get(123);
            public static string STR_124 => ResourceStrings.Get(124);
            public static string STR_125 => ResourceStrings.Get(125);
        }
    }
}
