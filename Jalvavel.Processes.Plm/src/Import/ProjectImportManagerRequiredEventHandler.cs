/*
 * Parameterless callback that hands back a ProjectImportManagerBase on request.
 */
using Jalvavel.Processes.Plm.Import.ImportManager;


namespace Jalvavel.Processes.Plm.Import
{
    public delegate ProjectImportManagerBase ProjectImportManagerRequiredEventHandler();
}
