namespace Jalvavel.Interfaces.Plm.Pcs
{
    /// <summary>
    /// The section sizes read from a PCS file's header (in no part; written from PcsFile, which sets them from the
    /// header's size tokens and gives them to the profile and the marks).
    /// </summary>
    public class SizeProfile
    {
        public double WebWidth { get; set; }
        public double WebThickness { get; set; }
        public double FlangeWidth { get; set; }
        public double FlangeThickness { get; set; }
    }
}
