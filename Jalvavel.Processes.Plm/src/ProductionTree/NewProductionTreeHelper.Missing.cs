namespace Jalvavel.Processes.Plm.ProductionTree
{
    /// <summary>
    /// Written (in no part): the texts NewProductionTreeHelper names its bars and transforms with.
    /// Bar4U and Transform4W are the formats its sibling piece (.LoadProductionTree) writes out for the same names; Loading is chosen.
    /// </summary>
    internal static class SerializationStrings
    {
        /// <summary>A transformed bar: root bar id, entity name, bar instance, way, level (as piece .LoadProductionTree names its copies).</summary>
        internal const string Bar4U = "pe(b:{0}) pcs: {1} barPe:{2} way:{3} level:{4}";

        /// <summary>A transform: machine name, in-bar id, out-bar id (as piece .LoadProductionTree names its transforms).</summary>
        internal const string Transform4W = "{0} b:{1}_b:{2}";

        /// <summary>The out side of a cutting transform, whose out bars are the cut pieces (chosen).</summary>
        internal const string Loading = "Loading";
    }
}
