/*
 * Carries a flattened package row for dashboard cards, holding the project name and lists of
 * drawings, phases and jobs, each as (Id, Name, Count) tuples.
 */
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Entities.Shipping.Package;

public class PackageResults
{
    public sealed record ForDashBoardCards(int Id, string? Name, DateTime? StartDate, DateTime? EndDate, PackageStatusEntity Status, int ProjectId, string? ProjectName, List<(int Id, string? Name, int Count)> Drawings, List<(int Id, string? Name, int Count)> Phases, List<(int Id, string? Name, int Count)> Jobs, string? AdditionalData)
    {
        /// <summary>
        /// The parameterless form sets zero ids, Pending status and three empty lists that are not
        /// null, so callers can add to them at once.
        /// </summary>
        public ForDashBoardCards() : this(0, null, null, null, PackageStatusEntity.Pending, 0, null, new(), new(), new(), null)
        {
        }
    }
}
