/*
 * Builds the list of dated dashboard cards for a company around a reference day. GetDashboardCards
 * fixes a window from seven days before to twenty days after that day and stores it, the company
 * id and a fresh card list in instance fields. It then calls one loader per item kind. Each loader
 * fetches rows for the window through a lazily resolved service and appends cards for the tracked
 * dates that fall inside the window. Company configuration and active modules decide which loaders
 * run. Rows that share an id are merged into one card per date kind through the Add helpers.
 */
using ValvoNia.Base.Enums;
using ZalneBex.ProjectManager;
using System;
using System.Collections.Generic;
using System.Linq;

using ZalneBex.Base;
using ZalneBex.Enums.Analysis;
using ZalneBex.Enums.Fabjob;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using Jalvavel.Logic.Objects.Fabjob;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Objects.Ship;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Fabjob;
using Jalvavel.Logic.Services.ProjectManager;
using Jalvavel.Logic.Services.Ship;
using Jalvavel.Logic.Services.Stock;
using Jalvavel.Logic.Services.Base;
using ValvoNia.Base;
using ZalneBex.Analysis;
namespace Jalvavel.Logic.Services.Analysis
{
    /// <summary>
    /// Per-call state lives in instance fields rather than parameters. GetDashboardCards sets
    /// companyId, startDate, endDate and cardList first, and every private loader reads them. No
    /// loader should be called before that setup, and each call overwrites the values left by the
    /// previous one.
    /// </summary>
    internal class DashboardService : ServiceBase, IDashboardService
    {
        /// <summary>
        /// The services are held as Lazy wrappers, so a service is only created when its Value is
        /// first read. A service whose loader is skipped for a call, for example carriages when
        /// shipping is inactive, is never created by that call.
        /// </summary>
        private Lazy<IProjectManagerService> projectManagerService;
        private Lazy<IFabjobService> fabjobService;
        private Lazy<IBaseInfoService> baseInfoService;
        private Lazy<ICarriageService> carriageService;
        private Lazy<IShipmentService> shipmentService;
        private Lazy<IPackageService> packageService;
        private Lazy<IOrderService> orderService;
        /// <summary>
        /// Replaced with a new list at the start of every GetDashboardCards call and returned as
        /// is. A list handed out by an earlier call is therefore not cleared or changed by a later
        /// one.
        /// </summary>
        private List<IDashboadCardDto> cardList;
        private int companyId;
        /// <summary>
        /// Inclusive lower bound of the card window, at midnight seven days before the reference
        /// day.
        /// </summary>
        private DateTime startDate;
        /// <summary>
        /// Inclusive upper bound, at midnight twenty days after the reference day. The time part is
        /// zero, so a date later on that last day is outside the window.
        /// </summary>
        private DateTime endDate;
        /// <summary>
        /// Only stores the lazy wrappers. No service is resolved here, which keeps construction
        /// cheap even when most loaders end up skipped.
        /// </summary>
        public DashboardService(Lazy<IProjectManagerService> projectManagerService, Lazy<IFabjobService> fabjobService, Lazy<IBaseInfoService> baseInfoService, Lazy<ICarriageService> carriageService, Lazy<IShipmentService> shipmentService, Lazy<IPackageService> packageService, Lazy<IOrderService> orderService)
        {
            this.projectManagerService = projectManagerService;
            this.carriageService = carriageService;
            this.shipmentService = shipmentService;
            this.orderService = orderService;
            this.packageService = packageService;
            this.fabjobService = fabjobService;
            this.baseInfoService  = baseInfoService;
        }

        /// <summary>
        /// Returns cards in loader order and does not sort them: projects, drawings, phases, jobs,
        /// fabjobs, carriages, shipments, packages, orders. An empty list is returned when no row
        /// has a date in the window.
        /// </summary>
        public List<IDashboadCardDto> GetDashboardCards(int companyId,DateTime? date = null)
        {
            this.cardList = new List<IDashboadCardDto>();
            this.companyId = companyId;
            // With no date given, the reference is the local current time, so the window depends
            // on the server clock.
            DateTime referenceDate = date != null ? date.GetValueOrDefault() : DateTime.Now;
            // Dropping the time part makes both bounds fall at midnight. For a reference of the
            // 10th at 15:30, dateOf is the 10th at 00:00, startDate is the 3rd at 00:00 and
            // endDate is the 30th at 00:00.
            DateTime dateOf = referenceDate.Date;
            this.startDate = dateOf.AddDays(-7);
            this.endDate = dateOf.AddDays(20);

            // Projects / Drawings
            this.LoadDashboardProjects();
            // Project and drawing cards are loaded for every company id, before any configuration
            // or module check.
            this.LoadDashboardDrawings();

            // Both flags stay false when companyId is not positive, because the configuration
            // block below is then skipped.
            bool hasPhaseAndJobModule = false;
            bool hasPackageModule = false;


            // Configuration is only read for a positive company id. For zero or negative ids no
            // configuration lookup happens, and the package module counts as disabled.
            if (companyId > 0)
            {
                // Get Configuration
                var config = SpConfiguration.Value.GetCompanyConfiguration(companyId);
                // Only the two parameters that feed the flags read on the next two lines are
                // requested.
                config.LoadParameters(new string[] { ValvoNia.Base.Parameters.HAS_PHASE_AND_JOB_MODULE, ValvoNia.Base.Parameters.HAS_PACKAGE_MODULE });
                hasPhaseAndJobModule = config.PhaseAndJobEnabled;
                hasPackageModule = config.PackageManagementEnabled;
            }

            // Phases / Jobs
            if (hasPhaseAndJobModule || companyId <= 0)
            {
                // Runs when the phase-and-job module is enabled, or when companyId is zero or
                // negative, since no configuration was read to say otherwise. Phases are appended
                // before jobs.
                this.LoadDashboardPhases();
                this.LoadDashboardJobs();
            }

            // Fabjob cards are not gated by any module or configuration check.
            this.LoadDashboardFabjobs();

            // Services enabled from modules activated for Each company
            List<IModuleDto> modules = baseInfoService.Value.GetAllModules();
            // The null-conditional chain turns a null module list, a missing module or a null
            // Active into false. A module must be present and active to enable its cards.
            bool showShipment = modules?.FirstOrDefault(module => module.ID == Features.ShippingManagement.ID)?.Active ?? false;
            bool showOrder = modules?.FirstOrDefault(module => module.ID == Features.SuppliesManagement.ID)?.Active ?? false;
            // Carriages come before shipments, and packages after both. Packages need both the
            // shipping module and the company's package flag, so a company with the package flag
            // but no active shipping module gets no package cards.
            if (showShipment)
            {
                this.LoadDashboardCarriages();
                this.LoadDashboardShipments();
                if (hasPackageModule)
                    this.LoadDashboardPackages();
            }
            // Orders
            if (showOrder) 
                this.LoadDashboardOrders();

            // The same list instance is stored in the cardList field until the next call replaces
            // it.
            return cardList;
        }

        /// <summary>
        /// Emits up to four cards per project: start, end, production start and production end.
        /// Each date is checked on its own against the window, so a returned project yields cards
        /// only for the dates inside it. For example, a project whose StartDate is inside the
        /// window and whose EndDate is outside gives only a ProjectStart card.
        /// </summary>
        private void LoadDashboardProjects()
        {
            // The window is passed to the service, yet each date is still checked below. Every
            // card depends only on the check done here.
            List<IProject> projects = projectManagerService.Value.GetProjectsForDashboardPOCO(companyId, startDate, endDate);

            // A null or empty result adds nothing and is not an error.
            if (projects != null && projects.Any())
            {
                foreach (IProject project in projects)
                {
                    // project start
                    if (IsDateFilledAndInInterval(project.StartDate))
                    {
                        // Every card of one project carries the project's own Id, so up to four
                        // cards can share an Id and differ only in SubType and Date. Consumers
                        // must not treat Id alone as unique.
                        DashboadCardDto start = new DashboadCardDto()
                        {
                            Type = DashboardCardType.Project,
                            SubType = DashboardCardSubType.ProjectStart,
                            Id = project.Id,
                            Status = ToDashboardCardSubStatus(project.Status),
                            Label = project.Name,
                            Date = project.StartDate.Value,
                            Projects = new List<ProjectDto> { new ProjectDto { Id = project.Id, Name = project.Name } }
                        };

                        cardList.Add(start);
                    }

                    // project end
                    if (IsDateFilledAndInInterval(project.EndDate))
                    {
                        DashboadCardDto end = new DashboadCardDto()
                        {
                            Type = DashboardCardType.Project,
                            SubType = DashboardCardSubType.ProjectEnd,
                            Id = project.Id,
                            Status = ToDashboardCardSubStatus(project.Status),
                            Label = project.Name,
                            Date = project.EndDate.Value,
                            Projects = new List<ProjectDto> { new ProjectDto { Id = project.Id, Name = project.Name } }
                        };

                        cardList.Add(end);
                    }

                    // production start
                    if (IsDateFilledAndInInterval(project.ProductionStartDate))
                    {
                        DashboadCardDto productionStart = new DashboadCardDto()
                        {
                            Type = DashboardCardType.Project,
                            SubType = DashboardCardSubType.ProjectProductionStart,
                            Id = project.Id,
                            Status = ToDashboardCardSubStatus(project.Status),
                            Label = project.Name,
                            Date = project.ProductionStartDate.Value,
                            Projects = new List<ProjectDto> { new ProjectDto { Id = project.Id, Name = project.Name } }
                        };

                        cardList.Add(productionStart);
                    }

                    // production end
                    if (IsDateFilledAndInInterval(project.ProductionEndDate))
                    {
                        DashboadCardDto productionEnd = new DashboadCardDto()
                        {
                            Type = DashboardCardType.Project,
                            SubType = DashboardCardSubType.ProjectProductionEnd,
                            Id = project.Id,
                            Status = ToDashboardCardSubStatus(project.Status),
                            Label = project.Name,
                            Date = project.ProductionEndDate.Value,
                            Projects = new List<ProjectDto> { new ProjectDto { Id = project.Id, Name = project.Name } }
                        };

                        cardList.Add(productionEnd);
                    }
                }
            }
        }

        /// <summary>
        /// Emits up to three cards per drawing: delivery, production start and production end. Rows
        /// are not merged, so a drawing returned twice produces its cards twice. The project link
        /// is built directly from the row's ProjectId and ProjectName without AddProject's checks,
        /// so a zero id or blank name is kept as given.
        /// </summary>
        private void LoadDashboardDrawings()
        {
            // The same window fields as the other loaders are passed to the service.
            List<IDrawing> drawings = projectManagerService.Value.GetDrawingsForDashboardPOCO(companyId, startDate, endDate);

            if (drawings != null && drawings.Any())
            {
                foreach (IDrawing dwg in drawings)
                {
                    // drawing delivery
                    if (IsDateFilledAndInInterval(dwg.DeliveryDate))
                    {
                        // Drawings is filled with the drawing itself, so a consumer can reach both
                        // the drawing and its project from the card.
                        DashboadCardDto delivery = new DashboadCardDto()
                        {
                            Type = DashboardCardType.Drawing,
                            SubType = DashboardCardSubType.DrawingDeliveryDate,
                            Id = dwg.Id,
                            Status = ToDashboardCardSubStatus(dwg.Status),
                            Label = dwg.Name,
                            Date = dwg.DeliveryDate.Value,
                            Projects = new List<ProjectDto> { new ProjectDto { Id = dwg.ProjectId, Name = dwg.ProjectName } },
                            Drawings = new List<DrawingDto> { new DrawingDto() { Id = dwg.Id, Name = dwg.Name, ProjectId = dwg.ProjectId } }
                        };

                        cardList.Add(delivery);
                    }

                    // production start
                    if (IsDateFilledAndInInterval(dwg.ProductionStartDate))
                    {
                        DashboadCardDto productionStart = new DashboadCardDto()
                        {
                            Type = DashboardCardType.Drawing,
                            SubType = DashboardCardSubType.DrawingProductionStart,
                            Id = dwg.Id,
                            Status = ToDashboardCardSubStatus(dwg.Status),
                            Label = dwg.Name,
                            Date = dwg.ProductionStartDate.Value,
                            Projects = new List<ProjectDto> { new ProjectDto { Id = dwg.ProjectId, Name = dwg.ProjectName } },
                            Drawings = new List<DrawingDto> { new DrawingDto() { Id = dwg.Id, Name = dwg.Name, ProjectId = dwg.ProjectId } }
                        };

                        cardList.Add(productionStart);
                    }

                    // production end
                    if (IsDateFilledAndInInterval(dwg.ProductionEndDate))
                    {
                        DashboadCardDto productionEnd = new DashboadCardDto()
                        {
                            Type = DashboardCardType.Drawing,
                            SubType = DashboardCardSubType.DrawingProductionEnd,
                            Id = dwg.Id,
                            Status = ToDashboardCardSubStatus(dwg.Status),
                            Label = dwg.Name,
                            Date = dwg.ProductionEndDate.Value,
                            Projects = new List<ProjectDto> { new ProjectDto { Id = dwg.ProjectId, Name = dwg.ProjectName } },
                            Drawings = new List<DrawingDto> { new DrawingDto() { Id = dwg.Id, Name = dwg.Name, ProjectId = dwg.ProjectId } }
                        };

                        cardList.Add(productionEnd);
                    }
                }
            }
        }

        private void LoadDashboardPhases()
        {
            // Up to two cards per phase. Their Status is always Unknown, because no phase status
            // is mapped.
            List<IPhase> phases = projectManagerService.Value.GetPhasesForDashboardPOCO(companyId, startDate, endDate);

            // A null or empty list adds no phase cards.
            if (phases != null && phases.Any())
            {
                // Rows are not merged by id here, unlike jobs and fabjobs, so a repeated phase row
                // yields repeated cards. The project link is taken straight from the row without
                // validation.
                foreach (IPhase fas in phases)
                {
                    // phase start
                    if (IsDateFilledAndInInterval(fas.ProductionStartDate))
                    {
                        DashboadCardDto productionStart = new DashboadCardDto()
                        {
                            Type = DashboardCardType.Phase,
                            SubType = DashboardCardSubType.PhaseProductionStart,
                            Id = fas.Id,
                            Status = DashboardCardSubStatus.Unknown,
                            Label = fas.Name,
                            Date = fas.ProductionStartDate.Value,
                            Projects = new List<ProjectDto> { new ProjectDto { Id = fas.ProjectId, Name = fas.ProjectName } }
                        };

                        cardList.Add(productionStart);
                    }

                    // phase end
                    if (IsDateFilledAndInInterval(fas.ProductionEndDate))
                    {
                        DashboadCardDto productionEnd = new DashboadCardDto()
                        {
                            Type = DashboardCardType.Phase,
                            SubType = DashboardCardSubType.PhaseProductionEnd,
                            Id = fas.Id,
                            Status = DashboardCardSubStatus.Unknown,
                            Label = fas.Name,
                            Date = fas.ProductionEndDate.Value,
                            Projects = new List<ProjectDto> { new ProjectDto { Id = fas.ProjectId, Name = fas.ProjectName } }
                        };

                        cardList.Add(productionEnd);
                    }
                }
            }
        }

        /// <summary>
        /// Merges rows by job id. A job can come back in several rows, one per linked project,
        /// drawing or phase. For example, job 5 returned twice with drawings 11 and 12, both with
        /// ProductionDate in the window, gives one JobProduction card whose Drawings holds 11 and
        /// 12. The start and end merges are independent: a row with only its DeliveryDate in the
        /// window adds links to the delivery card alone.
        /// </summary>
        private void LoadDashboardJobs()
        {
            List<IJob> jobs = projectManagerService.Value.GetJobsForDashboardPOCO(companyId, startDate, endDate);
            // These dictionaries are local to one call and keyed by job id. They hold the card
            // already added to cardList, so later rows change that same card in place.
            Dictionary<int, IDashboadCardDto> jobStartDict = new Dictionary<int, IDashboadCardDto>();
            Dictionary<int, IDashboadCardDto> jobEndDict = new Dictionary<int, IDashboadCardDto>();

            if (jobs != null && jobs.Any())
            {
                foreach (IJob job in jobs)
                {
                    // job start
                    if (IsDateFilledAndInInterval(job.ProductionDate))
                    {
                        IDashboadCardDto productionStartCard;

                        // On a repeated job id, only links are added. Status, Label and Date stay
                        // as set by the first in-window row, and the Add helpers ignore links the
                        // card already holds.
                        if (jobStartDict.TryGetValue(job.Id, out productionStartCard))
                        {
                            // Project
                            AddProject(job.ProjectId, job.ProjectName, productionStartCard.Projects);

                            // Drawing
                            AddDrawing(job.DrawingId, job.DrawingName, job.ProjectId, productionStartCard.Drawings);

                            // Phase
                            AddPhase(job.PhaseId, job.PhaseName, job.ProjectId, productionStartCard.Phases);
                        }
                        else
                        {

                            // All link lists are created empty so the Add helpers and later merges
                            // never receive a null list. Jobs is seeded with the job itself
                            // directly, bypassing AddJob's id and name checks.
                            IDashboadCardDto productionStart = new DashboadCardDto()
                            {
                                Type = DashboardCardType.Job,
                                SubType = DashboardCardSubType.JobProduction,
                                Id = job.Id,
                                Status = ToDashboardCardSubStatus(job.Status),
                                Label = job.Name,
                                Date = job.ProductionDate.Value,
                                Projects = new List<ProjectDto>(),
                                Drawings = new List<DrawingDto>(),
                                Phases = new List<PhaseDto>(),
                                Jobs = new List<JobDto> { new JobDto { Id = job.Id, Name = job.Name, ProjectId = job.ProjectId } }
                            };

                            // Project
                            AddProject(job.ProjectId, job.ProjectName, productionStart.Projects);

                            // Drawing
                            AddDrawing(job.DrawingId, job.DrawingName, job.ProjectId, productionStart.Drawings);

                            // Phase
                            AddPhase(job.PhaseId, job.PhaseName, job.ProjectId, productionStart.Phases);

                            // Add to list
                            cardList.Add(productionStart);

                            // Add to dictionary
                            jobStartDict.Add(productionStart.Id, productionStart);

                        }
                    }


                    // job end
                    if (IsDateFilledAndInInterval(job.DeliveryDate))
                    {
                        // Same merge as the start card, but against jobEndDict, so a job can have
                        // one production card and one delivery card.
                        IDashboadCardDto productionEndCard;

                        if (jobEndDict.TryGetValue(job.Id, out productionEndCard))
                        {
                            // Project
                            AddProject(job.ProjectId, job.ProjectName, productionEndCard.Projects);

                            // Drawing
                            AddDrawing(job.DrawingId, job.DrawingName, job.ProjectId, productionEndCard.Drawings);

                            // Phase
                            AddPhase(job.PhaseId, job.PhaseName, job.ProjectId, productionEndCard.Phases);
                        }
                        else
                        {

                            // The delivery card's Date comes from DeliveryDate, while its Status
                            // is the same mapped job status as the production card.
                            IDashboadCardDto productionEnd = new DashboadCardDto()
                            {
                                Type = DashboardCardType.Job,
                                SubType = DashboardCardSubType.JobDelivery,
                                Id = job.Id,
                                Status = ToDashboardCardSubStatus(job.Status),
                                Label = job.Name,
                                Date = job.DeliveryDate.Value,
                                Projects = new List<ProjectDto>(),
                                Drawings = new List<DrawingDto>(),
                                Phases = new List<PhaseDto>(),
                                Jobs = new List<JobDto> { new JobDto { Id = job.Id, Name = job.Name, ProjectId = job.ProjectId } }
                            };

                            // Project
                            AddProject(job.ProjectId, job.ProjectName, productionEnd.Projects);

                            // Drawing
                            AddDrawing(job.DrawingId, job.DrawingName, job.ProjectId, productionEnd.Drawings);

                            // Phase
                            AddPhase(job.PhaseId, job.PhaseName, job.ProjectId, productionEnd.Phases);

                            // Add to list
                            cardList.Add(productionEnd);

                            // Add to dictionary
                            jobEndDict.Add(productionEnd.Id, productionEnd);

                        }

                    }
                }
            }
        }

        /// <summary>
        /// Follows the job merge pattern keyed by fabjob id. EstimatedProductionDate drives the
        /// FabjobStart card and ScheduledEndDate drives the FabjobEnd card. Unlike job cards, the
        /// Jobs list starts empty and is filled through AddJob from each row's JobId, so one fabjob
        /// card can list several jobs gathered from repeated rows.
        /// </summary>
        private void LoadDashboardFabjobs()
        {
            List<IFabjob> fabjobs = fabjobService.Value.GetFabjobsForDashboardPOCO(companyId, startDate, endDate);
            Dictionary<int, IDashboadCardDto> productionStartDict = new Dictionary<int, IDashboadCardDto>();
            Dictionary<int, IDashboadCardDto> productionEndDict = new Dictionary<int, IDashboadCardDto>();

            if (fabjobs != null && fabjobs.Any())
            {
                foreach (IFabjob fab in fabjobs)
                {
                    // fabjob start
                    if (IsDateFilledAndInInterval(fab.EstimatedProductionDate))
                    {
                        IDashboadCardDto productionStartCard;

                        // For a fabjob already carded, links from this row are merged into the
                        // existing card. Status, Label and Date stay as set by the first in-window
                        // row.
                        if (productionStartDict.TryGetValue(fab.Id, out productionStartCard))
                        {
                            // Project
                            AddProject(fab.ProjectId, fab.ProjectName, productionStartCard.Projects);

                            // Drawing
                            AddDrawing(fab.DrawingId, fab.DrawingName, fab.ProjectId, productionStartCard.Drawings);

                            // Phase
                            AddPhase(fab.PhaseId, fab.PhaseName, fab.ProjectId, productionStartCard.Phases);

                            // Job
                            AddJob(fab.JobId, fab.JobName, fab.ProjectId, productionStartCard.Jobs);
                        }
                        else
                        {
                            // The card is registered in productionStartDict right after it is
                            // appended, so every later row for the same fabjob id lands in the
                            // merge branch above.
                            IDashboadCardDto productionStart = new DashboadCardDto()
                            {
                                Type = DashboardCardType.Fabjob,
                                SubType = DashboardCardSubType.FabjobStart,
                                Id = fab.Id,
                                Status = ToDashboardCardSubStatus(fab.Status),
                                Label = fab.Name,
                                Date = fab.EstimatedProductionDate.Value,
                                Projects = new List<ProjectDto>(),
                                Drawings = new List<DrawingDto>(),
                                Phases = new List<PhaseDto>(),
                                Jobs = new List<JobDto>()
                            };

                            // Project
                            AddProject(fab.ProjectId, fab.ProjectName, productionStart.Projects);

                            // Drawing
                            AddDrawing(fab.DrawingId, fab.DrawingName, fab.ProjectId, productionStart.Drawings);

                            // Phase
                            AddPhase(fab.PhaseId, fab.PhaseName, fab.ProjectId, productionStart.Phases);

                            // Job
                            AddJob(fab.JobId, fab.JobName, fab.ProjectId, productionStart.Jobs);

                            // Add to list
                            cardList.Add(productionStart);

                            // Add to dictionary
                            productionStartDict.Add(productionStart.Id, productionStart);
                        }
                    }

                    // fabjob end
                    if (IsDateFilledAndInInterval(fab.ScheduledEndDate))
                    {
                        IDashboadCardDto productionEndCard;

                        // The end card is merged through its own dictionary, independently of the
                        // start card.
                        if (productionEndDict.TryGetValue(fab.Id, out productionEndCard))
                        {
                            // Project
                            AddProject(fab.ProjectId, fab.ProjectName, productionEndCard.Projects);

                            // Drawing
                            AddDrawing(fab.DrawingId, fab.DrawingName, fab.ProjectId, productionEndCard.Drawings);

                            // Phase
                            AddPhase(fab.PhaseId, fab.PhaseName, fab.ProjectId, productionEndCard.Phases);

                            // Job
                            AddJob(fab.JobId, fab.JobName, fab.ProjectId, productionEndCard.Jobs);
                        }
                        else
                        {
                            IDashboadCardDto productionEnd = new DashboadCardDto()
                            {
                                Type = DashboardCardType.Fabjob,
                                SubType = DashboardCardSubType.FabjobEnd,
                                Id = fab.Id,
                                Status = ToDashboardCardSubStatus(fab.Status),
                                Label = fab.Name,
                                Date = fab.ScheduledEndDate.Value,
                                Projects = new List<ProjectDto>(),
                                Drawings = new List<DrawingDto>(),
                                Phases = new List<PhaseDto>(),
                                Jobs = new List<JobDto>()
                            };

                            // Project
                            AddProject(fab.ProjectId, fab.ProjectName, productionEnd.Projects);

                            // Drawing
                            AddDrawing(fab.DrawingId, fab.DrawingName, fab.ProjectId, productionEnd.Drawings);

                            // Phase
                            AddPhase(fab.PhaseId, fab.PhaseName, fab.ProjectId, productionEnd.Phases);

                            // Job
                            AddJob(fab.JobId, fab.JobName, fab.ProjectId, productionEnd.Jobs);

                            // Add to list
                            cardList.Add(productionEnd);

                            // Add to dictionary
                            productionEndDict.Add(productionEnd.Id, productionEnd);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Merges rows by carriage id into one departure-forecast card and one preparation card,
        /// with deduplicated project and drawing links. Here ProjectId is nullable: AddProject
        /// skips a null id, and the drawing link falls back to ProjectId 0 through
        /// GetValueOrDefault.
        /// </summary>
        private void LoadDashboardCarriages()
        {
            List<ICarriage> carriages = carriageService.Value.GetCarriagesForDashboardPOCO(companyId, startDate, endDate);
            Dictionary<int, IDashboadCardDto> departureDict = new Dictionary<int, IDashboadCardDto>();
            Dictionary<int, IDashboadCardDto> preparationDict = new Dictionary<int, IDashboadCardDto>();

            if (carriages != null && carriages.Any())
            {
                foreach (ICarriage carriage in carriages)
                {
                    // Departure
                    if (IsDateFilledAndInInterval(carriage.DepartureForecastDate))
                    {
                        IDashboadCardDto departureCard;

                        // Check if already exist in a collection to add more linked items
                        if (departureDict.TryGetValue(carriage.Id, out departureCard))
                        {
                            // Project
                            AddProject(carriage.ProjectId, carriage.ProjectName, departureCard.Projects);

                            // Drawing
                            AddDrawing(carriage.DrawingId, carriage.DrawingName, carriage.ProjectId.GetValueOrDefault(), departureCard.Drawings);
                        }
                        else
                        {
                            // Only Projects and Drawings are created. Carriage rows carry no phase
                            // or job links.
                            IDashboadCardDto departure = new DashboadCardDto()
                            {
                                Type = DashboardCardType.ShippingCarriage,
                                SubType = DashboardCardSubType.CarriageDepartureForecast,
                                Id = carriage.Id,
                                Status = ToDashboardCardSubStatus(carriage.Status),
                                Label = carriage.Name,
                                Date = carriage.DepartureForecastDate.Value,
                                Projects = new List<ProjectDto>(),
                                Drawings = new List<DrawingDto>()
                            };

                            // Project
                            AddProject(carriage.ProjectId, carriage.ProjectName, departure.Projects);

                            // Drawing
                            AddDrawing(carriage.DrawingId, carriage.DrawingName, carriage.ProjectId.GetValueOrDefault(), departure.Drawings);

                            // Add to list
                            cardList.Add(departure);

                            // Add to Dictionary that will store all the Carriages that has more than one project related
                            departureDict.Add(departure.Id, departure);
                        }
                    }

                    // Preparation
                    if (IsDateFilledAndInInterval(carriage.PreparationDate))
                    {
                        // The preparation card is built independently of departure, so one
                        // carriage can give one, two or no cards depending on which of its dates
                        // fall in the window.
                        IDashboadCardDto preparationCard;

                        // Check if already exist in a collection to add more linked items
                        if (preparationDict.TryGetValue(carriage.Id, out preparationCard))
                        {
                            // Project
                            AddProject(carriage.ProjectId, carriage.ProjectName, preparationCard.Projects);

                            // Drawing
                            AddDrawing(carriage.DrawingId, carriage.DrawingName, carriage.ProjectId.GetValueOrDefault(), preparationCard.Drawings);
                        }
                        else
                        {
                            IDashboadCardDto preparation = new DashboadCardDto()
                            {
                                Type = DashboardCardType.ShippingCarriage,
                                SubType = DashboardCardSubType.CarriagePreparation,
                                Id = carriage.Id,
                                Status = ToDashboardCardSubStatus(carriage.Status),
                                Label = carriage.Name,
                                Date = carriage.PreparationDate.Value,
                                Projects = new List<ProjectDto>(),
                                Drawings = new List<DrawingDto>()
                            };

                            // Project
                            AddProject(carriage.ProjectId, carriage.ProjectName, preparation.Projects);

                            // Drawing
                            AddDrawing(carriage.DrawingId, carriage.DrawingName, carriage.ProjectId.GetValueOrDefault(), preparation.Drawings);

                            // Add to list
                            cardList.Add(preparation);

                            // Add to Dictionary that will store all the Carriages that has more than one project related
                            preparationDict.Add(preparation.Id, preparation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same structure as carriages but for shipments, with one departure-forecast card and one
        /// preparation card per shipment id. ProjectId is passed straight through to both helpers,
        /// so a zero id is stored as the drawing's ProjectId while AddProject rejects it.
        /// </summary>
        private void LoadDashboardShipments()
        {
            List<IShipment> shipments = shipmentService.Value.GetShipmentsForDashboardPOCO(companyId, startDate, endDate);
            Dictionary<int, IDashboadCardDto> departureDict = new Dictionary<int, IDashboadCardDto>();
            Dictionary<int, IDashboadCardDto> preparationDict = new Dictionary<int, IDashboadCardDto>();

            if (shipments != null && shipments.Any())
            {
                foreach (IShipment shipment in shipments)
                {
                    // Departure
                    if (IsDateFilledAndInInterval(shipment.DepartureForecastDate))
                    {
                        IDashboadCardDto departureCard;

                        // Check if already exist in a collection to add more linked items
                        if (departureDict.TryGetValue(shipment.Id, out departureCard))
                        {
                            // Project
                            AddProject(shipment.ProjectId, shipment.ProjectName, departureCard.Projects);

                            // Drawing
                            AddDrawing(shipment.DrawingId, shipment.DrawingName, shipment.ProjectId, departureCard.Drawings);
                        }
                        else
                        {
                            // Registered in departureDict after being appended, which sends later
                            // rows with this id to the merge branch.
                            IDashboadCardDto departure = new DashboadCardDto()
                            {
                                Type = DashboardCardType.ShippingShipment,
                                SubType = DashboardCardSubType.ShipmentDepartureForecast,
                                Id = shipment.Id,
                                Status = ToDashboardCardSubStatus(shipment.Status),
                                Label = shipment.Name,
                                Date = shipment.DepartureForecastDate.Value,
                                Projects = new List<ProjectDto>(),
                                Drawings = new List<DrawingDto>()
                            };

                            // Project
                            AddProject(shipment.ProjectId, shipment.ProjectName, departure.Projects);

                            // Drawing
                            AddDrawing(shipment.DrawingId, shipment.DrawingName, shipment.ProjectId, departure.Drawings);

                            // Add to list
                            cardList.Add(departure);

                            // Add to Dictionary that will store all the Shipments that has more than one project related
                            departureDict.Add(departure.Id, departure);
                        }
                    }

                    // Preparation
                    if (IsDateFilledAndInInterval(shipment.PreparationDate))
                    {
                        IDashboadCardDto preparationCard;

                        // Check if already exist in a collection to add more linked items
                        if (preparationDict.TryGetValue(shipment.Id, out preparationCard))
                        {
                            // Project
                            AddProject(shipment.ProjectId, shipment.ProjectName, preparationCard.Projects);

                            // Drawing
                            AddDrawing(shipment.DrawingId, shipment.DrawingName, shipment.ProjectId, preparationCard.Drawings);
                        }
                        else
                        {
                            // The preparation card uses PreparationDate and has its own
                            // dictionary, separate from the departure card.
                            IDashboadCardDto preparation = new DashboadCardDto()
                            {
                                Type = DashboardCardType.ShippingShipment,
                                SubType = DashboardCardSubType.ShipmentPreparation,
                                Id = shipment.Id,
                                Status = ToDashboardCardSubStatus(shipment.Status),
                                Label = shipment.Name,
                                Date = shipment.PreparationDate.Value,
                                Projects = new List<ProjectDto>(),
                                Drawings = new List<DrawingDto>()
                            };

                            // Project
                            AddProject(shipment.ProjectId, shipment.ProjectName, preparation.Projects);

                            // Drawing
                            AddDrawing(shipment.DrawingId, shipment.DrawingName, shipment.ProjectId, preparation.Drawings);

                            // Add to list
                            cardList.Add(preparation);

                            // Add to Dictionary that will store all the Shipments that has more than one project related
                            preparationDict.Add(preparation.Id, preparation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same structure as shipments, for packages. The label comes from the package Number
        /// rather than a name. Runs only when shipping is active and the company's package flag is
        /// set.
        /// </summary>
        private void LoadDashboardPackages()
        {
            List<IPackage> packages = packageService.Value.GetPackagesForDashboardPOCO(companyId, startDate, endDate);
            Dictionary<int, IDashboadCardDto> departureDict = new Dictionary<int, IDashboadCardDto>();
            Dictionary<int, IDashboadCardDto> preparationDict = new Dictionary<int, IDashboadCardDto>();

            if (packages != null && packages.Any())
            {
                foreach (IPackage pkg in packages)
                {
                    // Departure
                    if (IsDateFilledAndInInterval(pkg.DepartureForecastDate))
                    {
                        IDashboadCardDto departureCard;

                        // Check if already exist in a collection to add more linked items
                        if (departureDict.TryGetValue(pkg.Id, out departureCard))
                        {
                            // Project
                            AddProject(pkg.ProjectId, pkg.ProjectName, departureCard.Projects);

                            // Drawing
                            AddDrawing(pkg.DrawingId, pkg.DrawingName, pkg.ProjectId, departureCard.Drawings);
                        }
                        else
                        {
                            // Label is the package Number, while the linked project and drawing
                            // names come from the row's name fields.
                            IDashboadCardDto departure = new DashboadCardDto()
                            {
                                Type = DashboardCardType.ShippingPackage,
                                SubType = DashboardCardSubType.PackageDepartureForecast,
                                Id = pkg.Id,
                                Status = ToDashboardCardSubStatus(pkg.Status),
                                Label = pkg.Number,
                                Date = pkg.DepartureForecastDate.Value,
                                Projects = new List<ProjectDto>(),
                                Drawings = new List<DrawingDto>()
                            };

                            // Project
                            AddProject(pkg.ProjectId, pkg.ProjectName, departure.Projects);

                            // Drawing
                            AddDrawing(pkg.DrawingId, pkg.DrawingName, pkg.ProjectId, departure.Drawings);

                            // Add to list
                            cardList.Add(departure);

                            // Add to Dictionary that will store all the Packages that has more than one project related
                            departureDict.Add(departure.Id, departure);
                        }
                    }

                    // Preparation
                    if (IsDateFilledAndInInterval(pkg.PreparationDate))
                    {
                        IDashboadCardDto preparationCard;

                        // Check if already exist in a collection to add more linked items
                        if (preparationDict.TryGetValue(pkg.Id, out preparationCard))
                        {
                            // Project
                            AddProject(pkg.ProjectId, pkg.ProjectName, preparationCard.Projects);

                            // Drawing
                            AddDrawing(pkg.DrawingId, pkg.DrawingName, pkg.ProjectId, preparationCard.Drawings);
                        }
                        else
                        {
                            // Built like the departure card but dated by PreparationDate and
                            // tracked in preparationDict.
                            IDashboadCardDto preparation = new DashboadCardDto()
                            {
                                Type = DashboardCardType.ShippingPackage,
                                SubType = DashboardCardSubType.PackagePreparation,
                                Id = pkg.Id,
                                Status = ToDashboardCardSubStatus(pkg.Status),
                                Label = pkg.Number,
                                Date = pkg.PreparationDate.Value,
                                Projects = new List<ProjectDto>(),
                                Drawings = new List<DrawingDto>()
                            };

                            // Project
                            AddProject(pkg.ProjectId, pkg.ProjectName, preparation.Projects);

                            // Drawing
                            AddDrawing(pkg.DrawingId, pkg.DrawingName, pkg.ProjectId, preparation.Drawings);

                            // Add to list
                            cardList.Add(preparation);

                            // Add to Dictionary that will store all the Packages that has more than one project related
                            preparationDict.Add(preparation.Id, preparation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one card per in-window order row without merging by id, so a repeated order row
        /// yields a second card. Each card carries at most one project link and no drawing, phase
        /// or job lists.
        /// </summary>
        private void LoadDashboardOrders()
        {
            List<IOrder> orders = orderService.Value.GetOrdersForDashboardPOCO(companyId, startDate, endDate);

            if (orders != null && orders.Any())
            {
                foreach (IOrder order in orders)
                {
                    // Order
                    if (IsDateFilledAndInInterval(order.DeliveryDateTime))
                    {
                        // The project name used for the link falls back to an empty string when
                        // the order has no Project. AddProject then skips it as blank, leaving
                        // Projects empty even if ProjectId is set.
                        IDashboadCardDto delivery = new DashboadCardDto()
                        {
                            Type = DashboardCardType.SuppliesOrder,
                            SubType = DashboardCardSubType.Order,
                            Id = order.Id,
                            Status = ToDashboardCardSubStatus(order.Status),
                            Label = order.Number,
                            Date = order.DeliveryDateTime.Value,
                            Projects = new List<ProjectDto>()
                        };

                        // Project
                        AddProject(order.ProjectId, order.Project?.Name ?? "", delivery.Projects);

                        // Add to list
                        cardList.Add(delivery);
                    }
                }
            }
        }

        /// <summary>
        /// Both bounds are inclusive. With the window from the 3rd to the 30th at 00:00, a date of
        /// the 3rd at 00:00 or the 30th at 00:00 passes, and the 30th at 08:00 or a null date
        /// fails. Every card's .Value read depends on this returning true only for a filled date.
        /// </summary>
        private bool  IsDateFilledAndInInterval(DateTime? datetime)
        {
            if (datetime.HasValue)
            {
                if (datetime.HasValue
                    && (datetime.GetValueOrDefault() >= startDate)
                    && (datetime.GetValueOrDefault() <= endDate))
                {
                    return true;
                }
            }
            return false;
        }

        #region Auxiliary_Methods

        /// <summary>
        /// Adds a project link only when the id is positive and the name is not blank, and only if
        /// no entry with that id is already present. The first name seen for an id is kept. The
        /// duplicate check scans the list, and the list must not be null.
        /// </summary>
        internal static void AddProject(int? id, string name, List<ProjectDto> list)
        {
            // Are there any project to add to the list?

            if (id == null || id <= 0 || string.IsNullOrWhiteSpace(name))
                return;

            // Is the project already in the list?
            if (list.FirstOrDefault(com => com.Id == id) != null)
                return;

            // Add to the list
            list.Add(new ProjectDto() { Id = id.Value, Name = name });
        }

        /// <summary>
        /// Same rules as AddProject: positive id, non-blank name, and no existing entry with the
        /// same id. The projectId is stored as given, including 0, and does not affect duplicate
        /// detection. A drawing already listed under another project is not added again.
        /// </summary>
        internal static void AddDrawing(int? id, string name, int projectId, List<DrawingDto> list)
        {
            // Are there any drawing to add to the list?

            if (id == null || id <= 0 || string.IsNullOrWhiteSpace(name))
                return;

            // Is the drawing already in the list?
            if (list.FirstOrDefault(dwg => dwg.Id == id) != null)
                return;

            // Add to the list
            list.Add(new DrawingDto() { Id = id.Value, Name = name, ProjectId = projectId });
        }

        /// <summary>
        /// Rejects a null or non-positive id and a blank name, and dedupes by phase id alone. The
        /// first projectId recorded for a phase is kept.
        /// </summary>
        internal static void AddPhase(int? id, string name, int projectId, List<PhaseDto> list)
        {
            // Are there any phase to add to the list?

            if (id == null || id <= 0 || string.IsNullOrWhiteSpace(name))
                return;

            // Is the phase already in the list?
            if (list.FirstOrDefault(fas => fas.Id == id) != null)
                return;

            // Add to the list
            list.Add(new PhaseDto() { Id = id.Value, Name = name, ProjectId = projectId });
        }

        /// <summary>
        /// Used only by the fabjob loader. It lets one fabjob card collect every distinct job from
        /// repeated rows, keyed by job id, while skipping invalid or blank entries.
        /// </summary>
        internal static void AddJob(int? id, string name, int projectId, List<JobDto> list)
        {
            // Are there any job to add to the list?

            if (id == null || id <= 0 || string.IsNullOrWhiteSpace(name))
                return;

            // Is the job already in the list?
            if (list.FirstOrDefault(job => job.Id == id) != null)
                return;

            // Add to the list
            list.Add(new JobDto() { Id = id.Value, Name = name, ProjectId = projectId });
        }

        /// <summary>
        /// Maps a drawing status to a card status. Null (no status) and any value not listed stay
        /// Unknown.
        /// </summary>
        internal static DashboardCardSubStatus ToDashboardCardSubStatus(DrawingStatus drawingStatus)
        {
            // The mapper used at each call site is picked at compile time by the static type of
            // the Status value passed in. The Unknown set here is what the Null and default
            // branches leave in place.
            DashboardCardSubStatus status = DashboardCardSubStatus.Unknown;

            switch (drawingStatus)
            {
                case DrawingStatus.Null:
                    break;
                case DrawingStatus.Stop:
                    status = DashboardCardSubStatus.DrawingStopped;
                    break;
                case DrawingStatus.Frequency:
                    status = DashboardCardSubStatus.DrawingFrequency;
                    break;
                case DrawingStatus.Available:
                    status = DashboardCardSubStatus.DrawingAvailable;
                    break;
                case DrawingStatus.TechCnt:
                    status = DashboardCardSubStatus.DrawingTechnical;
                    break;
                case DrawingStatus.Start:
                    status = DashboardCardSubStatus.DrawingStarted;
                    break;
                case DrawingStatus.Delivered:
                    status = DashboardCardSubStatus.DrawingDelivered;
                    break;
                case DrawingStatus.Validated:
                    status = DashboardCardSubStatus.DrawingValidated;
                    break;
                default:
                    break;
            }

            return status;
        }

        /// <summary>
        /// Unlike drawings, an UNKNOWN job status maps to the separate JobUndefined value. Only
        /// values outside the listed ones fall back to Unknown.
        /// </summary>
        internal static DashboardCardSubStatus ToDashboardCardSubStatus(JobStatus jobStatus)
        {
            DashboardCardSubStatus status = DashboardCardSubStatus.Unknown;

            switch (jobStatus)
            {
                // An UNKNOWN job status still maps to JobUndefined, a distinct card status, rather
                // than to the Unknown fallback.
                case JobStatus.UNKNOWN:
                    status = DashboardCardSubStatus.JobUndefined;
                    break;
                case JobStatus.Stopped:
                    status = DashboardCardSubStatus.JobStopped;
                    break;
                case JobStatus.Started:
                    status = DashboardCardSubStatus.JobStarted;
                    break;
                case JobStatus.Delivered:
                    status = DashboardCardSubStatus.JobDelivered;
                    break;
                default:
                    break;
            }

            return status;
        }

        /// <summary>
        /// A fabjob status not listed here, including any future value, falls back to Unknown.
        /// </summary>
        internal static DashboardCardSubStatus ToDashboardCardSubStatus(FabjobStatusValue fabjobStatus)
        {
            DashboardCardSubStatus status = DashboardCardSubStatus.Unknown;

            switch (fabjobStatus)
            {
                case FabjobStatusValue.Created:
                    status = DashboardCardSubStatus.FabjobCreated;
                    break;
                // The card status names differ from the source names here: a full call-off counts
                // as validated and a partial call-off as partially validated.
                case FabjobStatusValue.AllCallOff:
                    status = DashboardCardSubStatus.FabjobValidated;
                    break;
                case FabjobStatusValue.PartialCallOff:
                    status = DashboardCardSubStatus.FabjobPartiallyValidated;
                    break;
                case FabjobStatusValue.Started:
                    status = DashboardCardSubStatus.FabjobStarted;
                    break;
                // The outbox and inbox trapped states map to two separate painting card statuses
                // and are not combined.
                case FabjobStatusValue.OutBoxTrapped:
                    status = DashboardCardSubStatus.FabjobTrappedPaintingOutbox;
                    break;
                case FabjobStatusValue.InBoxTrapped:
                    status = DashboardCardSubStatus.FabjobTrappedPaintingInbox;
                    break;
                case FabjobStatusValue.Delivered:
                    status = DashboardCardSubStatus.FabjobDelivered;
                    break;
                case FabjobStatusValue.Closed:
                    status = DashboardCardSubStatus.FabjobClosed;
                    break;
                default:
                    break;
            }

            return status;
        }

        /// <summary>
        /// Every listed package status has its own card status. Anything else becomes Unknown.
        /// </summary>
        internal static DashboardCardSubStatus ToDashboardCardSubStatus(PackageStatus packageStatus)
        {
            DashboardCardSubStatus status = DashboardCardSubStatus.Unknown;

            // Each listed value maps one to one. Only an unlisted value keeps the initial Unknown.
            switch (packageStatus)
            {
                case PackageStatus.Draft:
                    status = DashboardCardSubStatus.ShippingPackageDraft;
                    break;
                case PackageStatus.Created:
                    status = DashboardCardSubStatus.ShippingPackageCreated;
                    break;
                case PackageStatus.PartiallyDeclared:
                    status = DashboardCardSubStatus.ShippingPackagePartiallyDeclared;
                    break;
                case PackageStatus.Declared:
                    status = DashboardCardSubStatus.ShippingPackageDeclared;
                    break;
                case PackageStatus.Planned:
                    status = DashboardCardSubStatus.ShippingPackagePlanned;
                    break;
                case PackageStatus.Launched:
                    status = DashboardCardSubStatus.ShippingPackageLaunched;
                    break;
                case PackageStatus.Approaching:
                    status = DashboardCardSubStatus.ShippingPackageApproaching;
                    break;
                case PackageStatus.Available:
                    status = DashboardCardSubStatus.ShippingPackageAvailable;
                    break;
                case PackageStatus.Arrived:
                    status = DashboardCardSubStatus.ShippingPackageArrived;
                    break;
                case PackageStatus.ProcessingInProgress:
                    status = DashboardCardSubStatus.ShippingPackageInProcess;
                    break;
                case PackageStatus.ProcessingDone:
                    status = DashboardCardSubStatus.ShippingPackageProcessdone;
                    break;
                case PackageStatus.Closed:
                    status = DashboardCardSubStatus.ShippingPackageClosed;
                    break;
                default:
                    break;
            }

            return status;
        }

        /// <summary>
        /// Ordered, PartStocked and Stocked each get their own card status. Undefined shares the
        /// default branch, so it and any unlisted value both end as Unknown, overwriting the
        /// initial value with the same result.
        /// </summary>
        internal static DashboardCardSubStatus ToDashboardCardSubStatus(OrderStatusValue orderStatus)
        {
            DashboardCardSubStatus status = DashboardCardSubStatus.Unknown;

            switch (orderStatus)
            {
                case OrderStatusValue.Ordered:
                    status = DashboardCardSubStatus.SuppliesOrderOrdered;
                    break;
                case OrderStatusValue.PartStocked:
                    status = DashboardCardSubStatus.SuppliesOrderPartStocked;
                    break;
                case OrderStatusValue.Stocked:
                    status = DashboardCardSubStatus.SuppliesOrderStocked;
                    break;
                case OrderStatusValue.Undefined:
                default:
                    status = DashboardCardSubStatus.Unknown;
                    break;
            }
            return status;
        }

        #endregion Auxiliary_Methods
    }
}
