/*
 * Builds a template response of type TResponseDto for T; both types need parameterless
 * constructors.
 */
using GarteVia.Core.SqlData.Endpoints.GetTemplate;

namespace GarteVia.Core.SqlData.Services.Template
{
    public interface ITemplateService
    {
        public TResponseDto
            GetTemplate<T, TResponseDto>()
            where T : new()
            where TResponseDto : TemplateResponseDto<T>, new();
    }
}
