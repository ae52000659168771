/*
 * Defines a fabrication job import that also exposes the CuttingSheetImportInfoList it created.
 */
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Processes.Base.Link;

public interface IServiceFabricationJobImport : IFabricationJobImport
{
    CuttingSheetImportInfoList CreatedMefs { get; }
}
