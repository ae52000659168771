/*
 * Updates stock movement quantities and splits output movements across projects by weight.
 * UpdateStockMovementsPOCO saves changed movements, builds correction movements from each change
 * against the previous quantity, runs a quantity control on them and reprices when valuation calls
 * for it, all inside one transaction. Project allocation runs from
 * CreateStockMovementProjectFromNesting, which groups nesting projects per output movement,
 * through CreateStockMovementProjectsPOCO, which saves the rows built by
 * PrepareStockMovementProjectsPOCO and maps them to DTOs. The creation methods return null, not an
 * empty list, when there is nothing to produce.
 */
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using System;
using System.Transactions;
using Jalvavel.Logic.Objects.Stock;
using System.Linq;
using Jalvavel.Logic.Mappers.Stock;
using ZalneBex.Stock;
using System.Collections.Generic;
using ZalneBex.Enums.Stock;


namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockMovementService : ServiceBase, IStockMovementService
    {
        /// <summary>
        /// A null or empty list does nothing. Every step runs in an ambient TransactionScope, so a
        /// throw before scope.Complete leaves the whole update uncommitted.
        /// </summary>
        public void UpdateStockMovementsPOCO(int cpyId, StockMovementList stockMovements)
        {
            if (stockMovements != null && stockMovements.Any())
            {
                using (var scope = new TransactionScope())
                {
                    // Saving happens before PreviousQuantity is checked, so a movement without it
                    // throws and rolls back rows already written here.
                    stockMovementRepository.UpdateStockMovements(stockMovements);
                    var bradavanSM = new StockMovementList();
                    foreach (var stockMovement in stockMovements)
                    {
                        if (!stockMovement.PreviousQuantity.HasValue)
                            throw new ArgumentNullException("UpdateStockMovementsPOCO stockMovement.PreviousQuantity");

                        // Type and quantity are changed on a clone so that stockMovements can
                        // still be passed with its own values to the repricing step below.
                        var sm = (StockMovement)stockMovement.Clone();
                        // Example: an input going from 10 to 15 gives an Input of 5, and from 10
                        // to 6 an Output of 4. An output going from 10 to 6 gives an Input of 4,
                        // and from 10 to 15 an Output of 5. Equal quantities, or any other
                        // movement type, fall to Output.
                        if ((sm.MvtType == ZalneBex.Enums.Stock.StockMovementType.Input && sm.Quantity > sm.PreviousQuantity) ||
                            (sm.MvtType == ZalneBex.Enums.Stock.StockMovementType.Output && sm.Quantity < sm.PreviousQuantity))
                        {
                            sm.MvtType = ZalneBex.Enums.Stock.StockMovementType.Input;
                        }
                        else
                        {
                            sm.MvtType = ZalneBex.Enums.Stock.StockMovementType.Output;
                        }

                        sm.Quantity = Math.Abs(sm.PreviousQuantity.Value - sm.Quantity);
                        bradavanSM.Add(sm);
                    }

                    // The quantity control receives the derived difference movements, not the
                    // saved ones.
                    stockMovementRepository.PostMovementsQuantitiesControl(bradavanSM);

                    // Repricing runs only when valuation is enabled for the company and its type
                    // is not StandardCost, and it is given the saved movements.
                    if (SpConfiguration.Value.GetCompanyConfiguration(cpyId).ValuationEnabled)
                    {
                        if (SpConfiguration.Value.GetCompanyConfiguration(cpyId).ValuationType != ZalneBex.Enums.Stock.StockValuationType.StandardCost)
                            UpdateStockMovementsPriceWithPMPPOCO(stockMovements.ToList<IStockMovement>());
                    }

                    scope.Complete();
                }
            }
        }

        /// <summary>
        /// Builds allocation rows without saving them. Each movement with at least one positive
        /// project weight gets weight rows in descending weight order, numbered from 1. When
        /// ScrapWeight is positive it also gets scrap rows numbered after them. Example:
        /// ScrapWeight 10 with weights 3 and 1 gives weight rows 1 and 2, then scrap rows 3 (7.5)
        /// and 4 (2.5).
        /// </summary>
        public List<IStockMovementProject> PrepareStockMovementProjectsPOCO(List<IStockMovementProjectsCreation> stockMovements)
        {
            List<IStockMovementProject> bradavanStockMovementProjects = null;

            if (stockMovements != null && stockMovements.Any())
            {
                bradavanStockMovementProjects = new List<IStockMovementProject>();
                foreach (var stockMovement in stockMovements)
                {
                    // Movements with no projects or no positive weight add no rows, but the result
                    // list still exists, so an empty list is returned rather than null.
                    if (stockMovement.Projects == null || !stockMovement.Projects.Any(x => x.Weight > 0))
                        continue;

                    var order = 1;
                    // The number of positive-weight projects, used as the offset that places scrap
                    // orders after the weight orders.
                    var weightWithoutScrap = stockMovement.Projects.Where(x => x.Weight > 0).Count();
                    var haveScrap = stockMovement.ScrapWeight > 0;
                    // The positive weights are the base for each project's proportional share of
                    // scrap.
                    var sumWeight = stockMovement.Projects.Where(x => x.Weight > 0).Sum(x => x.Weight);
                    foreach (var project in stockMovement.Projects.Where(x => x.Weight > 0).OrderByDescending(x => x.Weight))
                    {
                        bradavanStockMovementProjects.Add(new StockMovementProject
                        {
                            StockMovementId = stockMovement.OutputStockMovementId,
                            Order = order,
                            ProjectId = project.ProjectId,
                            AllocationType = StockMovementProjectAllocationType.Weight,
                            Weight = Math.Round(project.Weight, 2),
                        });

                        if (haveScrap)
                        {
                            var scrap = 0.0;
                            // A share that rounds to 0 adds no row, but order still advances, so
                            // scrap orders can have gaps.
                            if ((scrap = Math.Round(stockMovement.ScrapWeight * project.Weight / sumWeight, 2)) > 0)
                            {
                                bradavanStockMovementProjects.Add(new StockMovementProject
                                {
                                    StockMovementId = stockMovement.OutputStockMovementId,
                                    Order = order + weightWithoutScrap,
                                    ProjectId = project.ProjectId,
                                    AllocationType = StockMovementProjectAllocationType.Scrap,
                                    Weight = scrap,
                                });
                            }
                        }

                        order++;
                    }

                    // Rounding each share can leave a shortfall against ScrapWeight. That
                    // shortfall is added to the first scrap row, which belongs to the heaviest
                    // project, or to a new scrap row for that project when none was added. Only a
                    // positive difference is corrected; an excess left by rounding
                    // up stays as it is.
                    if (haveScrap)
                    {
                        var totalScrap = Math.Round(bradavanStockMovementProjects.Where(x => x.StockMovementId == stockMovement.OutputStockMovementId && x.AllocationType == StockMovementProjectAllocationType.Scrap).Sum(x => x.Weight.GetValueOrDefault()), 2);
                        // Example: ScrapWeight 1 split over three equal weights gives 0.33 each, a
                        // total of 0.99, so diff is 0.01 and the first scrap row becomes 0.34.
                        var diff = Math.Round(stockMovement.ScrapWeight - totalScrap, 2);
                        if (diff > 0)
                        {
                            var lastScrap = bradavanStockMovementProjects.FirstOrDefault(x => x.StockMovementId == stockMovement.OutputStockMovementId && x.AllocationType == StockMovementProjectAllocationType.Scrap);
                            if (lastScrap != null)
                                lastScrap.Weight = lastScrap.Weight + diff;
                            else
                                bradavanStockMovementProjects.Add(new StockMovementProject
                                {
                                    StockMovementId = stockMovement.OutputStockMovementId,
                                    Order = 1 + weightWithoutScrap,
                                    ProjectId = stockMovement.Projects.Where(x => x.Weight > 0).OrderByDescending(x => x.Weight).First().ProjectId,
                                    AllocationType = StockMovementProjectAllocationType.Scrap,
                                    Weight = diff,
                                });
                        }
                    }
                }
            }

            return bradavanStockMovementProjects;
        }

        /// <summary>
        /// Saves the prepared rows through the repository and maps the same objects to DTOs.
        /// Returns null when preparation yields nothing.
        /// </summary>
        public List<IStockMovementProjectDto> CreateStockMovementProjectsPOCO(List<IStockMovementProjectsCreation> stockMovements)
        {
            List<IStockMovementProjectDto> bradavanStockMovementProjects = null;

            var stockMovementProjects = PrepareStockMovementProjectsPOCO(stockMovements);
            if (stockMovementProjects != null && stockMovementProjects.Any())
            {
                stockMovementRepository.CreateStockMovementProjects(stockMovementProjects);
                bradavanStockMovementProjects = StockMovementProjectMapper.ToDto.StockMovementProjects(stockMovementProjects);
            }

            return bradavanStockMovementProjects;
        }

        /// <summary>
        /// Only Output movements are sent to nesting. paramPreAssembly is passed on to the
        /// repository unchanged. Returns null for a null or empty list.
        /// </summary>
        public List<IStockMovementProjectDto> CreateStockMovementProjectFromNesting(StockMovementList stockMovementList, bool paramPreAssembly = false)
        {
            List<IStockMovementProjectDto> ret = null;
            if (stockMovementList != null && stockMovementList.Any())
            {
                var outputStockMovementIds = stockMovementList.Where(x => x.MvtType == ZalneBex.Enums.Stock.StockMovementType.Output).Select(x => x.Id).ToList();
                var projectsFromNesting = GetProjectsFromNestingPOCO(outputStockMovementIds, paramPreAssembly);
                var dorrevikMvtProjectslst = new List<IStockMovementProjectsCreation>();
                foreach (var osmId in outputStockMovementIds)
                {
                    // A missing nesting weight becomes 0, and such projects are then skipped
                    // during preparation.
                    var projects = projectsFromNesting.Where(x => x.StockMovementId == osmId).Select(x => new StockMovementProjectCreation
                    {
                        ProjectId = x.ProjectId,
                        Weight = x.Weight.GetValueOrDefault(),
                    }).ToList<IStockMovementProjectCreation>();
                    if (projects != null && projects.Any())
                    {
                        // The scrap weight is taken from the first nesting row of this movement.
                        dorrevikMvtProjectslst.Add(new StockMovementProjectsCreation
                        {
                            OutputStockMovementId = osmId,
                            ScrapWeight = projectsFromNesting.First(x => x.StockMovementId == osmId).ScrapWeight.GetValueOrDefault(),
                            Projects = projects,
                        });
                    }
                }
                ret = CreateStockMovementProjectsPOCO(dorrevikMvtProjectslst);
            }
            return ret;
        }

        public List<IStockMovementProject> GetProjectsFromNestingPOCO(List<int> outputStockMovementIds, bool paramPreAssembly = false)
        {
            // Forwards directly to the repository with the same arguments.
            return stockMovementRepository.GetProjectsFromNesting(outputStockMovementIds, paramPreAssembly);
        }

        public List<IStockMovementProjectDto> GetStockMovementsFromProject(int prjId)
        {
            // Reads the project's movement allocations from the repository and maps them to DTOs.
            return StockMovementProjectMapper.ToDto.StockMovementProjects(stockMovementRepository.GetStockMovementsFromProject(prjId));
        }
    }
}
