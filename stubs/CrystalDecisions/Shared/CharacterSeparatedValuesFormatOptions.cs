// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.Shared
{
    public class CharacterSeparatedValuesFormatOptions
    {
        public string SeparatorText { get; set; } = ",";

        public string Delimiter { get; set; } = "\"";
    }
}
