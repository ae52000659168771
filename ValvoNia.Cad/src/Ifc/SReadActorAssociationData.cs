namespace ValvoNia.Cad.Ifc
{
    /// <summary>
    /// Default of the name separators of IfcConverterOptions: a blank separator is stored as
    /// ActorTemplate.
    /// </summary>
    internal static class SReadActorAssociationData
    {
        /// <summary>The separator the presets use most ("|").</summary>
        internal const string ActorTemplate = "|";
    }
}
