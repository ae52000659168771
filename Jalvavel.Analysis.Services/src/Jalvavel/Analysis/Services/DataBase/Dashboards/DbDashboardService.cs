using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Jalvavel.Analysis.Dashboards;
using Jalvavel.Analysis.Lib.Enums;
using Jalvavel.Analysis.Lib.Parameters;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using NormeLin.Lib.Parameters;
using ObvaTec.Parameters;
using ObvaTec.Tools;
using ZalneBex.Default;
using ZalneBex.Default.Entities;
using ZalneBex.Default.Entities.DrawingManager.Drawing;
using ZalneBex.Default.Entities.JobManager.Job;
using ZalneBex.Default.Entities.Shipping.Carriage;
using ZalneBex.Default.Entities.OrderManager.Order;
using ZalneBex.Default.Entities.PhaseManager.Phase;
using ZalneBex.Default.Entities.Production.Fabjob;
using ZalneBex.Default.Entities.ProjectManager.Drawing;
using ZalneBex.Default.Entities.ProjectManager.Job;
using ZalneBex.Default.Entities.ProjectManager.Phase;
using ZalneBex.Default.Entities.ProjectManager.Project;
using ZalneBex.Default.Entities.Scheduling.FeedbackTypeProductionScheduling;
using ZalneBex.Default.Entities.Shipping.Package;
using ZalneBex.Default.Entities.Shipping.Shipment;
using ZalneBex.Default.Entities.Stock.Order;

namespace Jalvavel.Analysis.Services.DataBase.Dashboards
{
    public partial class DbDashboardService : BaseService, IDbDashboardService
    {
        private readonly ILogger<DbDashboardService> _logger;
        private readonly IServiceProvider _serviceProvider;
        private readonly IMapper _mapper;

        public DbDashboardService(ILogger<DbDashboardService> logger, IServiceProvider serviceProvider, IMapper mapper)
            : base(serviceProvider)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        public async Task<Result<List<DashboardCard>>> GetAll(int companyId,
                                                           DateTime? startDate,
                                                           DateTime? endDate,
                                                           CancellationToken cancellationToken)
        {
            var phaseManagement = GetParameters<ProjectManagerParameters>().Get<bool>(p => p.Company(companyId).PhaseManagement);
            // These three areas are always collected and have no company setting. Only phase
            // management and package management come from parameters.
            var productionManager = true;
            var shippingManagement = GetParameters<ShippingParameters>().Get<bool>(p => p.Company(companyId).PackageManagement);
            var stockManagement = true;
            var logisticManagement = true;
            var firstDayOfWeek = GetParameters<AnalysisParameters>().Get<DayOfWeek>(p => p.Company(companyId).FirstDayOfWeek);
            // This week context is only passed to the scheduling queries, which use it to work
            // with week numbers based on the company's first day of the week.
            var weekNumberContext = await _serviceProvider.GetRequiredService<IWeekService>().GetContext(firstDayOfWeek);
            // The default window runs from midnight seven days lorsaza to midnight twenty days ahead,
            // using local time. For example, if today is the 10th, the window is from the 3rd at
            // 00:00 to the 30th at 00:00. An event later in the day on the last day is outside the
            // window.
            var startDatePeriod = DateTime.Now.Date.AddDays(-7);
            var endDatePeriod = DateTime.Now.Date.AddDays(20);
            // If both bounds are given but the start is after the end, this branch is skipped and
            // neither later branch matches, so the default window is used.
            if (startDate != null && endDate != null && startDate <= endDate)
            {
                startDatePeriod = startDate.Value;
                endDatePeriod = endDate.Value;
            }
            else if (startDate == null && endDate != null)
            {
                startDatePeriod = endDate.Value.AddDays(-28);
                endDatePeriod = endDate.Value;
            }
            else if (endDate == null && startDate != null)
            {
                startDatePeriod = startDate.Value;
                endDatePeriod = startDate.Value.AddDays(28);
            }

            var dashboardCards = new List<DashboardCard>();
            #region QueryProject
            // Order matters here. The scheduling cards are added first because the phase, job and
            // drawing collectors below read the Scheduling cards already in the list to pick which
            // ids to request. Moving this call later would leave those id sets empty.
            await AddPresentFeedbackTypeProductionSchedulingEntity();
            if (productionManager)
            {
                await AddPresentFabjobEntity();
                await AddPresentShipmentEntity();
                if (shippingManagement)
                {
                    await AddPresentPackageEntity();
                }
            }
            if (stockManagement)
            {
                await AddPresentOrderEntity();
            }
            if (logisticManagement)
            {
                await AddPresentCarriageEntity();
            }
            if (phaseManagement)
            {
                await AddPresentPhaseEntity();
                await AddPresentJobEntity();
            }
            // Drawings come after jobs and phases, and projects come last. The project collector
            // gathers ids from every card already present, so each earlier collector widens the
            // set of projects it asks for.
            await AddPresentDrawingEntity();
            await AddPresentProjectEntity();

            // This runs once, after every collector has added its cards, so it sees the whole set
            // in its final order.
            FinalizeDashboardCards(dashboardCards);
            #endregion
            // Awaiting Task.FromResult only wraps the list that is already built, so this returns
            // the same list instance that FinalizeDashboardCards just processed.
            return await Task.FromResult(dashboardCards);

            // This adds project cards at the front of the list. A project with dates in the window
            // gets a Project card, and one with production dates in the window gets a
            // ProjectProduction card. A project with neither can still appear as a plain Project
            // card if another card links to it.
            async Task AddPresentProjectEntity()
            {
                var projectRepository = _serviceProvider.GetRequiredService<IProjectRepository>();

                // These are project ids, despite the variable name. They come from the Projects
                // link of every card collected so far, of any type.
                var drawingIds = new HashSet<int>();
                foreach (var c in dashboardCards)
                {
                    // Cards whose Projects list is null or empty contribute no ids.
                    if (c.Projects != null && c.Projects.Count > 0)
                    {
                        foreach (var d in c.Projects)
                        {
                            drawingIds.Add(d.Item1);
                        }
                    }
                }

                var projects = await projectRepository.GetResultForDashboard(companyId, startDatePeriod, endDatePeriod, drawingIds, cancellationToken);
                foreach (var p in projects)
                {
                    // Task.FromCanceled returns a task that is already cancelled. Awaiting it
                    // throws OperationCanceledException, which ends the whole dashboard build
                    // rather than skipping just this item.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        await Task.FromCanceled(cancellationToken);
                    }

                    var presetEndDate = false;
                    var presetProductionDate = false;
                    // A date range matches if its start falls in the window, or its end does, or
                    // the whole range spans the window. A single null date still allows a match
                    // through the other date.
                    if (p.StartDate != null && (p.StartDate.Value >= startDatePeriod && p.StartDate.Value <= endDatePeriod)
                        || (p.EndDate != null && (p.EndDate.Value >= startDatePeriod && p.EndDate.Value <= endDatePeriod))
                        || (p.EndDate != null && p.StartDate != null && p.StartDate.Value <= endDatePeriod && p.EndDate.Value >= startDatePeriod))
                    {
                        presetEndDate = true;
                    }
                    if (p.ProductionStartDate != null && (p.ProductionStartDate.Value >= startDatePeriod && p.ProductionStartDate.Value <= endDatePeriod)
                        || (p.ProductionEndDate != null && (p.ProductionEndDate.Value >= startDatePeriod && p.ProductionEndDate.Value <= endDatePeriod))
                        || (p.ProductionEndDate != null && p.ProductionStartDate != null && p.ProductionStartDate.Value <= endDatePeriod && p.ProductionEndDate.Value >= startDatePeriod))
                    {
                        presetProductionDate = true;
                    }

                    // A linked project with no plain dates in the window still gets a Project
                    // card, but only when it has no production card. This means a linked project
                    // always appears at least once.
                    if (presetEndDate || (!presetProductionDate && drawingIds.Contains(p.Id)))
                    {
                        // Insert(0, ...) puts the card before all earlier cards, so the last
                        // project processed ends up first in the list.
                        dashboardCards.Insert(0, new DashboardCard
                        {
                            Type = DashboardCardType.Project,
                            SubType = DashboardCardSubType.Project,
                            Id = p.Id,
                            Label = p.Name,
                            StartDate = p.StartDate,
                            EndDate = p.EndDate,
                            Status = _mapper.Map<DashboardCardSubStatus>(p.Status),
                            Projects = new List<(int, string)>(1)
                            {
                                (p.Id, p.Name)
                            },
                            AdditionalData = p.AdditionalData
                        });
                    }

                    if (presetProductionDate)
                    {
                        dashboardCards.Insert(0, new DashboardCard
                        {
                            Type = DashboardCardType.Project,
                            SubType = DashboardCardSubType.ProjectProduction,
                            Id = p.Id,
                            Label = p.Name,
                            StartDate = p.ProductionStartDate,
                            EndDate = p.ProductionEndDate,
                            Status = _mapper.Map<DashboardCardSubStatus>(p.Status),
                            Projects = new List<(int, string)>(1)
                            {
                                (p.Id, p.Name)
                            },
                            AdditionalData = p.AdditionalData
                        });
                    }
                }
            }

            // This adds drawing cards at the front of the list. Ids are seeded only from
            // DrawingScheduling cards, not from every card.
            async Task AddPresentDrawingEntity()
            {
                var drawingRepository = _serviceProvider.GetRequiredService<IDrawingRepository>();

                var shipmentprojectIds = new HashSet<int>();
                foreach (var c in dashboardCards.Where(c => c.Type == DashboardCardType.Scheduling && c.SubType == DashboardCardSubType.DrawingScheduling))
                {
                    if (c.Drawings != null && c.Drawings.Count > 0)
                    {
                        foreach (var d in c.Drawings)
                        {
                            shipmentprojectIds.Add(d.Item1);
                        }
                    }
                }

                var drawings = await drawingRepository.GetResultForDashboard(companyId, startDatePeriod,
                                                                         endDatePeriod, shipmentprojectIds, cancellationToken);
                foreach (var d in drawings)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        await Task.FromCanceled(cancellationToken);
                    }

                    var presetEndDate = false;
                    var presetProductionDate = false;
                    // For a drawing, only its end date is tested against the window, so the
                    // Drawing card is a single-day marker on that date.
                    if (d.EndDate != null && d.EndDate.Value >= startDatePeriod && d.EndDate.Value <= endDatePeriod)
                    {
                        presetEndDate = true;
                    }
                    if (d.ProductionStartDate != null && (d.ProductionStartDate.Value >= startDatePeriod && d.ProductionStartDate.Value <= endDatePeriod)
                        || (d.ProductionEndDate != null && (d.ProductionEndDate.Value >= startDatePeriod && d.ProductionEndDate.Value <= endDatePeriod))
                        || (d.ProductionEndDate != null && d.ProductionStartDate != null && d.ProductionStartDate.Value <= endDatePeriod && d.ProductionEndDate.Value >= startDatePeriod))
                    {
                        presetProductionDate = true;
                    }

                    // As with projects, a linked drawing gets a plain Drawing card only when it
                    // has no DrawingProduction card.
                    if (presetEndDate || (!presetProductionDate && shipmentprojectIds.Contains(d.Id)))
                    {
                        dashboardCards.Insert(0, new DashboardCard
                        {
                            Type = DashboardCardType.Project,
                            SubType = DashboardCardSubType.Drawing,
                            Id = d.Id,
                            Label = d.Name,
                            StartDate = d.EndDate,
                            EndDate = d.EndDate,
                            Status = _mapper.Map<DashboardCardSubStatus>(d.Status),
                            Projects = new List<(int, string)>(1)
                            {
                                (d.ProjectId, d.ProjectName)
                            },
                            Drawings = new List<(int, string, int)>(1)
                            {
                                (d.Id, d.Name, d.ProjectId)
                            },
                            AdditionalData = d.AdditionalData
                        });
                    }

                    if (presetProductionDate)
                    {
                        dashboardCards.Insert(0, new DashboardCard
                        {
                            Type = DashboardCardType.Project,
                            SubType = DashboardCardSubType.DrawingProduction,
                            Id = d.Id,
                            Label = d.Name,
                            StartDate = d.ProductionStartDate,
                            EndDate = d.ProductionEndDate,
                            Status = _mapper.Map<DashboardCardSubStatus>(d.Status),
                            Projects = new List<(int, string)>(1)
                            {
                                (d.ProjectId, d.ProjectName)
                            },
                            Drawings = new List<(int, string, int)>(1)
                            {
                                (d.Id, d.Name, d.ProjectId)
                            },
                            AdditionalData = d.AdditionalData
                        });
                    }
                }
            }
            // This adds a Job card at the front of the list for every job the repository returns.
            // Its ids are seeded from JobScheduling cards only. No date test is made here, so
            // which jobs appear depends only on the repository query.
            async Task AddPresentJobEntity()
            {
                var jobRepository = _serviceProvider.GetRequiredService<IJobRepository>();

                var drawingIds = new HashSet<int>();
                foreach (var c in dashboardCards.Where(c => c.Type == DashboardCardType.Scheduling && c.SubType == DashboardCardSubType.JobScheduling))
                {
                    if (c.Jobs != null && c.Jobs.Count > 0)
                    {
                        foreach (var d in c.Jobs)
                        {
                            // These are job ids taken from the Jobs links, despite the variable
                            // name.
                            drawingIds.Add(d.Item1);
                        }
                    }
                }

                var resultJob = await jobRepository.GetResultForDashboard(companyId, startDatePeriod,
                                                                                  endDatePeriod, drawingIds, cancellationToken);
                foreach (var j in resultJob)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        await Task.FromCanceled(cancellationToken);
                    }

                    // Phases is filled only when the job belongs to a phase. A missing phase name
                    // becomes an empty string. A job without a phase leaves Phases unset.
                    if (j.PhaseId is not null)
                    {
                        dashboardCards.Insert(0, new DashboardCard
                        {
                            Type = DashboardCardType.Project,
                            SubType = DashboardCardSubType.Job,
                            Id = j.Id,
                            Label = j.Name,
                            StartDate = j.ProductionStartDate,
                            EndDate = j.EndDate,
                            Status = _mapper.Map<DashboardCardSubStatus>(j.Status),
                            Projects = new List<(int, string)>(1)
                            {
                                (j.ProjectId, j.ProjectName)
                            },
                            Drawings = new List<(int, string, int)>(j.Drawings.Select(d => (d.Item1, d.Item2, j.ProjectId))),
                            Phases = new List<(int, string, int)>(1)
                            {
                                (j.PhaseId.Value, j.PhaseName ?? string.Empty, j.ProjectId)
                            },
                            Jobs = new List<(int, string, int)>(1)
                            {
                                (j.Id, j.Name, j.ProjectId)
                            },
                            AdditionalData = j.AdditionalData
                        });
                    }
                    else
                    {
                        dashboardCards.Insert(0, new DashboardCard
                        {
                            Type = DashboardCardType.Project,
                            SubType = DashboardCardSubType.Job,
                            Id = j.Id,
                            Label = j.Name,
                            StartDate = j.ProductionStartDate,
                            EndDate = j.EndDate,
                            Status = _mapper.Map<DashboardCardSubStatus>(j.Status),
                            Projects = new List<(int, string)>(1)
                            {
                                (j.ProjectId, j.ProjectName)
                            },
                            Drawings = new List<(int, string, int)>(j.Drawings.Select(d => (d.Item1, d.Item2, j.ProjectId))),
                            Jobs = new List<(int, string, int)>(1)
                            {
                                (j.Id, j.Name, j.ProjectId)
                            },
                            AdditionalData = j.AdditionalData
                        });
                    }
                }
            }
            // This adds a Phase card at the front of the list for every phase returned. Its ids
            // come from PhaseScheduling cards, and these ids are phase ids. The status is always
            // Unknown, with no mapping.
            async Task AddPresentPhaseEntity()
            {
                var phaseRepository = _serviceProvider.GetRequiredService<IPhaseRepository>();

                var drawingIds = new HashSet<int>();
                foreach (var c in dashboardCards.Where(c => c.Type == DashboardCardType.Scheduling && c.SubType == DashboardCardSubType.PhaseScheduling))
                {
                    if (c.Phases != null && c.Phases.Count > 0)
                    {
                        foreach (var d in c.Phases)
                        {
                            drawingIds.Add(d.Item1);
                        }
                    }
                }

                var phases = await phaseRepository.GetResultForDashboard(companyId, startDatePeriod,
                                                                                  endDatePeriod, drawingIds, cancellationToken);
                foreach (var p in phases)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        await Task.FromCanceled(cancellationToken);
                    }

                    dashboardCards.Insert(0, new DashboardCard
                    {
                        Type = DashboardCardType.Project,
                        SubType = DashboardCardSubType.Phase,
                        Id = p.Id,
                        Label = p.Name,
                        StartDate = p.ProductionStartDate,
                        EndDate = p.ProductionEndDate,
                        Status = DashboardCardSubStatus.Unknown,
                        Projects = new List<(int, string)>(1)
                            {
                                (p.ProjectId, p.ProjectName)
                            },
                        Drawings = p.Drawings.Select(d => (d.Item1, d.Item2, p.ProjectId)).ToList(),
                        Jobs = p.Jobs.Select(j => (j.Item1, j.Item2, p.ProjectId)).ToList(),
                        Phases = [(p.Id, p.Name, p.ProjectId)],
                        AdditionalData = p.AdditionalData
                    });
                }
            }
            // Fabjob cards are appended in repository order. They are collected before the
            // construction collectors run, so their links also feed the project id set.
            async Task AddPresentFabjobEntity()
            {
                var fabjobRepository = _serviceProvider.GetRequiredService<IFabjobRepository>();
                var resultFabjob = await fabjobRepository.GetResultForDashboard(companyId, startDatePeriod, endDatePeriod, cancellationToken);
                foreach (var f in resultFabjob)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        await Task.FromCanceled(cancellationToken);
                    }

                    dashboardCards.Add(new DashboardCard
                    {
                        Type = DashboardCardType.Production,
                        SubType = DashboardCardSubType.Fabjob,
                        Id = f.Id,
                        Label = f.Name,
                        StartDate = f.ProductionStartDate,
                        EndDate = f.ProductionEndDate,
                        Status = _mapper.Map<DashboardCardSubStatus>(f.Status),
                        Projects = f.Projects.Count > 0 ? f.Projects : null,
                        Drawings = f.Drawings.Count > 0 ? f.Drawings : null,
                        Phases = f.Phases != null && f.Phases.Count > 0 && f.Phases[0].Item1 > 0 ?
                        f.Phases :
                        null,
                        Jobs = f.Jobs != null && f.Jobs.Count > 0 && f.Jobs[0].Item1 > 0 ? f.Jobs : null,
                        AdditionalData = f.AdditionalData
                    });
                }
            }
            // Order cards mark a single delivery date, with the same start and end.
            async Task AddPresentOrderEntity()
            {
                var orderRepository = _serviceProvider.GetRequiredService<IOrderRepository>();
                var resultOrder = await orderRepository.GetResultForDashboard(companyId, startDatePeriod, endDatePeriod, cancellationToken);
                foreach (var o in resultOrder)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        await Task.FromCanceled(cancellationToken);
                    }

                    dashboardCards.Add(new DashboardCard
                    {
                        Type = DashboardCardType.Stock,
                        SubType = DashboardCardSubType.Order,
                        Id = o.Id,
                        Label = o.Number,
                        StartDate = o.DeliveryDate,
                        EndDate = o.DeliveryDate,
                        Status = _mapper.Map<DashboardCardSubStatus>(o.Status),
                        Projects = o.ProjectId is not null ? new List<(int, string)>(1)
                            {
                                (o.ProjectId.Value, o.ProjectName ?? string.Empty)
                            } :
                                                                                                    null,
                        AdditionalData = o.AdditionalData
                    });
                }
            }
            // These cards are collected only when the company has package management and
            // production is enabled.
            async Task AddPresentPackageEntity()
            {
                var packageRepository = _serviceProvider.GetRequiredService<IPackageRepository>();
                var resultPackage = await packageRepository.GetResultForDashboard(companyId, startDatePeriod,
                                                                      endDatePeriod, cancellationToken);
                foreach (var p in resultPackage)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        await Task.FromCanceled(cancellationToken);
                    }

                    dashboardCards.Add(new DashboardCard
                    {
                        Type = DashboardCardType.Shipping,
                        SubType = DashboardCardSubType.Package,
                        Id = p.Id,
                        Label = p.Name,
                        StartDate = p.StartDate,
                        EndDate = p.EndDate,
                        Status = _mapper.Map<DashboardCardSubStatus>(p.Status),
                        Projects = new List<(int, string)>(1)
                            {
                                (p.ProjectId, p.ProjectName)
                            },
                        Drawings = p.Drawings != null && p.Drawings.Count > 0 && p.Drawings[0].Item1 > 0 ? p.Drawings : null,
                        Phases = p.Phases != null && p.Phases.Count > 0 && p.Phases[0].Item1 > 0 ? p.Phases : null,
                        Jobs = p.Jobs != null && p.Jobs.Count > 0 && p.Jobs[0].Item1 > 0 ? p.Jobs : null,
                        AdditionalData = p.AdditionalData
                    });
                }
            }
            async Task AddPresentShipmentEntity()
            {
                var shipmentRepository = _serviceProvider.GetRequiredService<IShipmentRepository>();
                var resultShipment = await shipmentRepository.GetResultForDashboard(companyId, startDatePeriod,
                                                                         endDatePeriod, cancellationToken);
                foreach (var s in resultShipment)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        await Task.FromCanceled(cancellationToken);
                    }

                    dashboardCards.Add(new DashboardCard
                    {
                        Type = DashboardCardType.Shipping,
                        SubType = DashboardCardSubType.Shipment,
                        Id = s.Id,
                        Label = s.Name,
                        StartDate = s.StartDate,
                        EndDate = s.EndDate,
                        Status = _mapper.Map<DashboardCardSubStatus>(s.Status),
                        Projects = new List<(int, string)>(1)
                            {
                                (s.ProjectId, s.ProjectName)
                            },
                        Drawings = s.Drawings.Count > 0 && s.Drawings[0].Item1 > 0 ? s.Drawings : null,
                        Phases = s.Phases != null && s.Phases.Count > 0 && s.Phases[0].Item1 > 0 ? s.Phases : null,
                        Jobs = s.Jobs != null && s.Jobs.Count > 0 && s.Jobs[0].Item1 > 0 ? s.Jobs : null,
                        AdditionalData = s.AdditionalData
                    });
                }
            }
            // Carriage cards also drop a Projects list whose first id is not positive, unlike
            // packages and shipments, which always link their own project.
            async Task AddPresentCarriageEntity()
            {
                var carriageRepository = _serviceProvider.GetRequiredService<ICarriageRepository>();
                var resultCarriage = await carriageRepository.GetResultForDashboard(companyId, startDatePeriod, endDatePeriod, cancellationToken);
                foreach (var c in resultCarriage)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        await Task.FromCanceled(cancellationToken);
                    }

                    dashboardCards.Add(new DashboardCard
                    {
                        Type = DashboardCardType.Shipping,
                        SubType = DashboardCardSubType.Carriage,
                        Id = c.Id,
                        Label = c.Name,
                        StartDate = c.StartDate,
                        EndDate = c.EndDate,
                        Status = _mapper.Map<DashboardCardSubStatus>(c.Status),
                        Projects = c.Projects.Count > 0 && c.Projects[0].Item1 > 0 ? c.Projects : null,
                        Drawings = c.Drawings.Count > 0 && c.Drawings[0].Item1 > 0 ? c.Drawings : null,
                        Phases = c.Phases != null && c.Phases.Count > 0 && c.Phases[0].Item1 > 0 ? c.Phases : null,
                        Jobs = c.Jobs != null && c.Jobs.Count > 0 && c.Jobs[0].Item1 > 0 ? c.Jobs : null,
                        AdditionalData = c.AdditionalData
                    });
                }
            }

            // This builds the Scheduling cards that later collectors read. Project and drawing
            // scheduling cards are always fetched. Phase and job scheduling cards are fetched only
            // with phase management.
            async Task AddPresentFeedbackTypeProductionSchedulingEntity()
            {
                var feedbackTypeProductionSchedulingRepository = _serviceProvider.GetRequiredService<IFeedbackTypeProductionSchedulingRepository>();
                var resultProject = await feedbackTypeProductionSchedulingRepository.GetResultProjectForDashboard(
                    companyId, startDatePeriod, endDatePeriod, weekNumberContext, cancellationToken);
                foreach (var item in resultProject)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        await Task.FromCanceled(cancellationToken);
                    }

                    // A ProjectScheduling card uses the project's own id and name as its Projects
                    // link, so the project collector will also fetch that project.
                    dashboardCards.Add(new DashboardCard
                    {
                        Type = DashboardCardType.Scheduling,
                        SubType = DashboardCardSubType.ProjectScheduling,
                        Id = item.Id,
                        Label = item.Name,
                        StartDate = item.StartDate,
                        EndDate = item.EndDate,
                        Status = DashboardCardSubStatus.Unknown,
                        Projects = new List<(int, string)>(1)
                            {
                                (item.Id, item.Name)
                            },
                    });
                }
                var resultDrawing = await feedbackTypeProductionSchedulingRepository.GetResultDrawingForDashboard(
                    companyId, startDatePeriod, endDatePeriod, weekNumberContext, cancellationToken);
                foreach (var item in resultDrawing)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        await Task.FromCanceled(cancellationToken);
                    }

                    dashboardCards.Add(new DashboardCard
                    {
                        Type = DashboardCardType.Scheduling,
                        SubType = DashboardCardSubType.DrawingScheduling,
                        Id = item.Id,
                        Label = item.Name,
                        StartDate = item.StartDate,
                        EndDate = item.EndDate,
                        Status = DashboardCardSubStatus.Unknown,
                        Projects = new List<(int, string)>(1)
                            {
                                (item.ProjectId, item.ProjectName)
                            },
                        Drawings = new List<(int, string, int)>(1)
                            {
                                (item.Id, item.Name, item.ProjectId)
                            },
                    });
                }
                if (phaseManagement)
                {
                    var resultPhase = await feedbackTypeProductionSchedulingRepository.GetResultPhaseForDashboard(
                        companyId, startDatePeriod, endDatePeriod, weekNumberContext, cancellationToken);
                    foreach (var item in resultPhase)
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            await Task.FromCanceled(cancellationToken);
                        }

                        dashboardCards.Add(new DashboardCard
                        {
                            Type = DashboardCardType.Scheduling,
                            SubType = DashboardCardSubType.PhaseScheduling,
                            Id = item.Id,
                            Label = item.Name,
                            StartDate = item.StartDate,
                            EndDate = item.EndDate,
                            Status = DashboardCardSubStatus.Unknown,
                            Projects = new List<(int, string)>(1)
                            {
                                (item.ProjectId, item.ProjectName)
                            },
                            Drawings = item.Drawings.Select(d => (d.Item1, d.Item2, item.ProjectId)).ToList(),
                            Phases = new List<(int, string, int)>(1)
                            {
                                (item.Id, item.Name, item.ProjectId)
                            },
                            Jobs = item.Jobs.Select(j => (j.Item1, j.Item2, item.ProjectId)).ToList(),
                        });
                    }
                    var resultJob = await feedbackTypeProductionSchedulingRepository.GetResultJobForDashboard(companyId, startDatePeriod, endDatePeriod,
                                                                    weekNumberContext, cancellationToken);
                    foreach (var item in resultJob)
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            await Task.FromCanceled(cancellationToken);
                        }

                        // A job that is not in a phase (PhaseId of zero or less) gets null Phases
                        // instead of a placeholder entry.
                        dashboardCards.Add(new DashboardCard
                        {
                            Type = DashboardCardType.Scheduling,
                            SubType = DashboardCardSubType.JobScheduling,
                            Id = item.Id,
                            Label = item.Name,
                            StartDate = item.StartDate,
                            EndDate = item.EndDate,
                            Status = DashboardCardSubStatus.Unknown,
                            Projects = new List<(int, string)>(1)
                                {
                                    (item.ProjectId, item.ProjectName)
                                },
                            Drawings = item.Drawings.Select(d => (d.Item1, d.Item2, item.ProjectId)).ToList(),
                            Phases = item.PhaseId > 0 ?
                                new List<(int, string, int)>(1)
                                {
                                    (item.PhaseId, item.PhaseName, item.ProjectId)
                                } :
                                null,
                            Jobs = new List<(int, string, int)>(1)
                                {
                                    (item.Id, item.Name, item.ProjectId)
                                }
                        });
                    }
                }
            }
        }
    }
}
