/*
 * Adds select and filter calls on top of the connection. They come in pairs at four levels: model,
 * phases, assemblies and parts. Each deeper level takes the keys of the levels above it, such as
 * model name, one phase number and one assembly name. Selection calls return TeklaSelectionStatus,
 * and filtering calls return TeklaFilteringStatus.
 */
namespace ValvoNia.Cad.Tekla
{
    public interface ITeklaLink : ITeklaApplication
    {
        TeklaSelectionStatus SelectModelByName(string modelName);
        TeklaFilteringStatus FilterModelByName(string modelName);
        TeklaSelectionStatus SelectPhasesByNumber(string modelName, string[] phaseNumbers);
        TeklaFilteringStatus FilterPhasesByNumber(string modelName, string[] phaseNumbers);
        /// <summary>
        /// Phases are passed as an array one level up, but here a single phase number narrows the
        /// assembly names.
        /// </summary>
        TeklaSelectionStatus SelectAssembliesByName(string modelName, string phaseNumber, string[] assemblyNames);
        TeklaFilteringStatus FilterAssembliesByName(string modelName, string phaseNumber, string[] assemblyNames);
        TeklaSelectionStatus SelectPartsByName(string modelName, string phaseNumber, string assemblyName, string[] partNames);
        TeklaFilteringStatus FilterPartsByName(string modelName, string phaseNumber, string assemblyName, string[] partNames);
    }
}
