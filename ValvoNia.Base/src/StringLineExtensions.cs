using System;

namespace ValvoNia.Base
{
    /// <summary>
    /// Line helper of the SQL builders (CamCutting_Factory): ends a command line the way the lines around the
    /// calls do with "+ Environment.NewLine".
    /// </summary>
    public static class StringLineExtensions
    {
        public static string AddRow(this string line)
        {
            return line + Environment.NewLine;
        }
    }
}
