/*
 * Holds one tooling's data plus creation and modification audit fields.
 */
using static NormeLin.HttpServices.Toolings.Dto.ToolingCorrelationDto;

namespace NormeLin.HttpServices.Toolings.Dto;

public record ToolingDto(int Id, int CompanyId, string Name, string Description, ToolingCorrelationDto? ToolingCorrelation, byte Standard, 
    string? Code, DateTime CreationDate, DateTime ModificationDate, int CreationUserId, int ModificationUserId)
{
    /// <summary>
    /// Defaults: zero ids, empty texts, null optionals, local-now dates, -1 user ids.
    /// </summary>
    public ToolingDto() : this(0, 0, string.Empty, string.Empty, null, 0, null, DateTime.Now, DateTime.Now, -1, -1) { }
}
