using NormeLin.Lib.Enums;
using NormeLin.Paintings;
using NormeLin.PaintingToolings;
using NormeLin.Services.DataBase.PaintingToolings;
using ZalneBex.Default.Entities.Common.Painting;

namespace NormeLin.Services.DataBase.Paintings;

/// <summary>
/// Written here: the entity-to-link conversion the painting mapper names, which no piece held. The link carries the
/// stored key, the painting's columns and the audit columns (as the treatment mapper's link map); the tooling links that
/// the entity holds loaded come with it, as links and as tooling ids (the reads expand them apart, GetForExpandLinks).
/// </summary>
public static class PaintingEntityExtensions
{
    public static PaintingLink IntoPaintingLinkWithAllDetails(this PaintingEntity entity)
    {
        var link = new PaintingLink
        {
            Action = DomainAction.Fetched,
            Id = entity.Id,
            Data = new Painting
            {
                Name = entity.Name,
                Thickness = entity.Thickness,
                ToolingPartType = (ToolingPartType)entity.ToolingPartType,
                ToolingStatus = (ToolingStatus)entity.ToolingStatus,
                UnitaryBundle = entity.UnitaryBundle,
                SymmetryX = entity.SymmetryX,
                SymmetryY = entity.SymmetryY,
                SymmetryXY = entity.SymmetryXY
            },
            CreationDate = entity.CreationDate,
            ModificationDate = entity.ModificationDate,
            CreationUserId = entity.CreationUserId,
            ModificationUserId = entity.ModificationUserId
        };
        if (entity.PaintingToolings is { Count: > 0 } paintingToolings)
        {
            link.PaintingToolings = paintingToolings.Select(paintingTooling => new PaintingToolingLink
            {
                Action = DomainAction.Fetched,
                Id = paintingTooling.ToolingId,
                Data = new PaintingTooling { PaintingId = paintingTooling.PaintingId, ToolingId = paintingTooling.ToolingId },
                CreationDate = paintingTooling.CreationDate,
                ModificationDate = paintingTooling.ModificationDate,
                CreationUserId = paintingTooling.CreationUserId,
                ModificationUserId = paintingTooling.ModificationUserId
            }).ToList();
            link.ToolingIds = paintingToolings.Select(paintingTooling => paintingTooling.ToolingId).ToList();
        }
        return link;
    }
}
