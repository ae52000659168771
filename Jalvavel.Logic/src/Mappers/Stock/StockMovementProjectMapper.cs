/*
 * Converts stock-movement-to-project allocation records between their DTO and domain forms,
 * copying movement id, order, project id, allocation type and weight one to one and handing the
 * nested project to ProjectMapper. Every single-item method returns null for null input, and every
 * list method returns null for a null list and otherwise maps element by element in the original
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Mappers.ProjectManager;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Mappers.Stock
{
    internal class StockMovementProjectMapper
    {
        internal static class ToPoco
        {
            internal static IStockMovementProject StockMovementProjectDto(IStockMovementProjectDto stockMovementProjectDto)
            {
                // Starting from null means a null DTO gives back null rather than an empty
                // allocation.
                IStockMovementProject p = null;
                if (stockMovementProjectDto != null)
                    p = new StockMovementProject
                    {
                        StockMovementId = stockMovementProjectDto.StockMovementId,
                        Order = stockMovementProjectDto.Order,
                        ProjectId = stockMovementProjectDto.ProjectId,
                        Project = ProjectMapper.ToPoco(stockMovementProjectDto.Project),
                        AllocationType = stockMovementProjectDto.AllocationType,
                        Weight = stockMovementProjectDto.Weight
                    };
                return p;
            }

            internal static List<IStockMovementProjectDto> StockMovementProjects(List<IStockMovementProject> stockMovementProjects)
            {
                if (stockMovementProjects == null)
                    return null;
                // Each element goes through ToDto.StockMovementProject, so this returns the same
                // DTO list as ToDto.StockMovementProjects for the same input, and a null element
                // becomes a null entry.
                return stockMovementProjects.Select(project => StockMovementProjectMapper.ToDto.StockMovementProject(project)).ToList();
            }
        }

        internal static class ToDto
        {
            internal static IStockMovementProjectDto StockMovementProject(IStockMovementProject stockMovementProject)
            {
                IStockMovementProjectDto p = null;
                if (stockMovementProject != null)
                    p = new StockMovementProjectDto
                    {
                        StockMovementId = stockMovementProject.StockMovementId,
                        Order = stockMovementProject.Order,
                        ProjectId = stockMovementProject.ProjectId,
                        Project = ProjectMapper.ToDto(stockMovementProject.Project) as ProjectDto,
                        AllocationType = stockMovementProject.AllocationType,
                        Weight = stockMovementProject.Weight
                    };
                return p;
            }

            internal static List<IStockMovementProjectDto> StockMovementProjects(List<IStockMovementProject> stockMovementProjects)
            {
                if (stockMovementProjects == null)
                    return null;
                // Select keeps input order and length: three items with a null in the middle give
                // three DTOs with a null in the middle.
                return stockMovementProjects.Select(project => StockMovementProject(project)).ToList();
            }
        }
    }
}
