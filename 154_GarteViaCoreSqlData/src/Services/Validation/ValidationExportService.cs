namespace GarteVia.Core.SqlData.Services.Validation;

/// <summary>
/// Keeps the service provider to resolve validation rules; a null provider is rejected at
/// construction.
/// </summary>
public class ValidationExportService : IValidationExportService
{
    private readonly IServiceProvider service;

    public ValidationExportService(IServiceProvider service)
    {
        if (service is null)
        {
            throw new System.ArgumentNullException(nameof(service));
        }

        this.service = service;
    }
}
