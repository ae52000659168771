using System;

namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// The hidden strings BuildBarData raises its errors and property changes with. They did not come with the
    /// commit and nothing in the tree spells them: each throws NotSupportedException when reached.
    /// </summary>
    internal static class eiy
    {
        public static string ppf => throw new NotSupportedException("eiy.ppf: its body did not come with the commit");
        public static string ppg => throw new NotSupportedException("eiy.ppg: its body did not come with the commit");
        public static string pph => throw new NotSupportedException("eiy.pph: its body did not come with the commit");
        public static string ppi => throw new NotSupportedException("eiy.ppi: its body did not come with the commit");
        public static string ppj => throw new NotSupportedException("eiy.ppj: its body did not come with the commit");
        public static string ppk => throw new NotSupportedException("eiy.ppk: its body did not come with the commit");
        public static string ppl => throw new NotSupportedException("eiy.ppl: its body did not come with the commit");
        public static string ppm => throw new NotSupportedException("eiy.ppm: its body did not come with the commit");
        public static string ppn => throw new NotSupportedException("eiy.ppn: its body did not come with the commit");
        public static string ppo => throw new NotSupportedException("eiy.ppo: its body did not come with the commit");
    }
}
