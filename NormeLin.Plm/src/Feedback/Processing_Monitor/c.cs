using System;

namespace NormeLin.Plm.Feedback.Processing_Monitor
{
    /// <summary>
    /// The table name and the number of operation modes that the processing monitor reads select
    /// with. Nothing in the tree shows them: each throws NotSupportedException when reached.
    /// </summary>
    internal static class c
    {
        public static string Processing_Monitor => throw new NotSupportedException("c.Processing_Monitor: its body did not come with the commit");

        public static int ModeNumbers => throw new NotSupportedException("c.ModeNumbers: its body did not come with the commit");
    }
}
