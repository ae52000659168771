using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.PaintingTooling;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.Painting;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the columns of the painting table
/// (name, thickness, tooling part type and status, unitary bundle, the three symmetries: 119's Painting, which its
/// comment ties to the Painting table, 137's Painting_Row over PNT_NOM/THK/TYP/USI/BUN_UNIT/SYMX/SYMY/SYMXY, 160's
/// painting DTOs), the audit columns (004's painting mapper, 160's PaintingDto) and the tooling links, as TreatmentEntity.
/// </summary>
public sealed class PaintingEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public ICollection<StockArticleEntity> StockArticles { get; set; } = new List<StockArticleEntity>();
    public string Name { get; set; } = string.Empty;

    public double? Thickness { get; set; }

    public ToolingPartTypeEntity ToolingPartType { get; set; }

    public ToolingStatusEntity ToolingStatus { get; set; }

    public bool UnitaryBundle { get; set; }

    // A new painting is symmetric on every axis (as 119's Painting and 137's row defaults).
    public bool SymmetryX { get; set; } = true;

    public bool SymmetryY { get; set; } = true;

    public bool SymmetryXY { get; set; } = true;

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }

    public ICollection<PaintingToolingEntity> PaintingToolings { get; set; } = new List<PaintingToolingEntity>();
}
