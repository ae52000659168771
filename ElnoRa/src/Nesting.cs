namespace ElnoRa
{
    /// <summary>
    /// The raw material kind that SP_ImageCell (.PlanningProjectState) shows its icon for. No part gives the text: it is its own name
    /// (chosen). Internal, so that it hides no Nesting name in the parts that reference ElnoRa.
    /// </summary>
    internal static class Nesting
    {
        internal const string MaterialKindRawString = "MaterialKindRawString";
    }
}
