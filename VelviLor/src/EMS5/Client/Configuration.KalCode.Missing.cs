using System;

namespace VelviLor.EMS5.Client
{
    public partial class Configuration
    {
        /// <summary>
        /// The hidden table that UserApi reads its paths, content types, header and parameter names and operation names
        /// from. No part holds it and its names carry no id to hand on, so each read throws.
        /// </summary>
        public static class KalCode
        {
            public static string com => throw Hidden("com");
            public static string gkp => throw Hidden("gkp");
            public static string goo => throw Hidden("goo");
            public static string gop => throw Hidden("gop");
            public static string goq => throw Hidden("goq");
            public static string gor => throw Hidden("gor");
            public static string gos => throw Hidden("gos");
            public static string got => throw Hidden("got");
            public static string gou => throw Hidden("gou");
            public static string gov => throw Hidden("gov");
            public static string gow => throw Hidden("gow");
            public static string gox => throw Hidden("gox");
            public static string goz => throw Hidden("goz");

            private static NotSupportedException Hidden(string name)
            {
                return new NotSupportedException("KalCode." + name + ": a hidden string with no id, whose text did not come with the commit");
            }
        }
    }
}
