using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.Tooling;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the tooling's company, name,
/// description, correlation, standard flag, code and audit columns, as 119's Tooling and 160's ToolingDto carry them
/// (004's tooling, treatment and painting services filter and check toolings by company and correlation).
/// </summary>
public sealed class ToolingEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public int CompanyId { get; set; }

    public string Name { get; set; } = string.Empty;

    public string? Description { get; set; }

    public ToolingCorrelationEntity? ToolingCorrelation { get; set; }

    public byte Standard { get; set; }

    public string? Code { get; set; }

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }
}
