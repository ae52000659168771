/*
 * Adds a DrawingEntity dashboard query bounded by a company id, a DateTime range and a HashSet of
 * drawing ids, and its result type lives under DrawingManager, not ProjectManager.
 */
using ZalneBex.Core;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.ProjectManager.Drawing;

public interface IDrawingRepository : IIdRepository<DrawingEntity>
{
  Task<IReadOnlyList<Entities.DrawingManager.Drawing.DrawingResults.ForDashBoardCards>> GetResultForDashboard(
    int companyId,
    DateTime startDate,
    DateTime endDate,
    HashSet<int> listDrawingId,
    CancellationToken cancellationToken = default (CancellationToken));
}
