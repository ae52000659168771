/*
 * Report type data handler tied to the Reporting backend; its constructor only forwards the
 * backend and validation service to DataHandler.
 */
using GarteVia.Core.Handlers;
using GarteVia.Core.SqlData;
using GarteVia.Core.Validation;
using GarteVia.Reporting.API;

namespace Jalvavel.Reporting.Application.Report.ReportTypeCrud;

public class ReportTypeDataHandler : DataHandler<BackendReporting>
{
    public ReportTypeDataHandler(SqlBackendBase backend, IValidationService validationService) : base(backend, validationService)
    {
    }

}
