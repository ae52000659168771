/*
 * Builds template responses that carry the validation rules exported for a type T, leaving the
 * rule lookup to the injected export service.
 */
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Validation;
using ObvaTec.Enums;

namespace GarteVia.Core.SqlData.Services.Template;

public class TemplateService : ITemplateService
{
    private readonly IValidationExportService validationExportService;

    public TemplateService(IValidationExportService validationExportService)
    {
        // A null service is rejected here, so neither GetTemplate overload has to check it later.
        if (validationExportService is null)
        {
            throw new ArgumentNullException(nameof(validationExportService));
        }

        this.validationExportService = validationExportService;
    }

    public TemplateResponseDto<T> GetTemplate<T>() where T : new()
    {
        return new TemplateResponseDto<T>()
        {
            ValidationRules = validationExportService.GetRules<T>()
        };
    }

    /// <summary>
    /// Works like the overload above, but the caller picks a derived response type. That type needs
    /// a parameterless constructor, and only ValidationRules is filled in.
    /// </summary>
    public TResponseDto GetTemplate<T, TResponseDto>() where T : new() where TResponseDto : TemplateResponseDto<T>, new()
    {
        return new TResponseDto
        {
            ValidationRules = validationExportService.GetRules<T>()
        };
    }
}
