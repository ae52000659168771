/*
 * Reads handling-element data from benches by turning bench, workstation or company ids into bench
 * records, grouping them by workstation and querying each reachable workstation over the network.
 * The three id lookups all lead into the list overload of GetByBenchIds. That overload filters the
 * workstations, pings each one, opens a MelbevanApi connection and maps every element it returns
 * to a dto tagged with its bench id. GetBenchData picks one lookup from its optional arguments,
 * and the two work-unit builders wrap that same call so it can run as a work unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using ValvoNia.Base.Remoting;
using Jalvavel.Logic.Configuration;
using Jalvavel.Logic.Mappers.Workstation;
using Jalvavel.Logic.Objects.WorkUnit;
using Jalvavel.Logic.Services.Melbevan;
using Jalvavel.Logic.Services.WorkUnit;
using ZalneBex.Workstation;

namespace Jalvavel.Logic.Services.Workstation;

public class BenchDataService : ServiceBase, IBenchDataService
{
    /// <summary>
    /// Dependencies are held as Lazy, so each is resolved only when .Value is first read.
    /// BenchService holds this service lazily in turn, so neither needs the other at construction.
    /// </summary>
    private Lazy<IBenchService> benchService;
    private Lazy<IWorkstationService> workstationService;
    private Lazy<IWorkUnitService> workunitService;
    private readonly Lazy<SolveVanConfiguration> spConfiguration;

    public BenchDataService(
        Lazy<IBenchService> benchService,
        Lazy<IWorkstationService> workstationService,
        Lazy<IWorkUnitService> workunitService,
        Lazy<SolveVanConfiguration> spConfiguration)
    {
        this.benchService = benchService;
        this.workstationService = workstationService;
        this.spConfiguration = spConfiguration;
        this.workunitService = workunitService;
        // The remoting layer is loaded only in a 64-bit process; in a 32-bit process the
        // constructor just stores its dependencies.
        if (Environment.Is64BitProcess) RemotingManager.Load(true);
    }

    public List<IBenchDataDto> GetByCompanyIds(HashSet<int> companyIds)
    {
        var benches = benchService.Value.GetByCompanyIds(companyIds);

        return GetByBenchIds(benches);
    }

    public List<IBenchDataDto> GetByWorkstationIds(HashSet<int> workstationIds)
    {
        var benches = benchService.Value.GetByWorkstationIds(workstationIds);

        return GetByBenchIds(benches);
    }

    /// <summary>
    /// Loads the bench records first, then passes them to the list overload, which does the network
    /// reads.
    /// </summary>
    public List<IBenchDataDto> GetByBenchIds(HashSet<int> benchIds)
    {
        var benches = benchService.Value.GetByIds(benchIds);

        return GetByBenchIds(benches);
    }
    
    /// <summary>
    /// Only the most specific positive id is used: benchId wins over workstationId, which wins over
    /// companyId. For example, (5, 7, -1) reads the benches of workstation 7 and ignores company 5.
    /// When no id is positive the result is null, not an empty list.
    /// </summary>
    public List<IBenchDataDto> GetBenchData(int companyId = -1, int workstationId = -1, int benchId = -1)
    {
        List<IBenchDataDto> list = null;

        if(benchId > 0) list = GetByBenchIds(new HashSet<int> {benchId});
        else if (workstationId > 0) list = GetByWorkstationIds(new HashSet<int> {workstationId});
        else if (companyId > 0) list = GetByCompanyIds(new HashSet<int> {companyId});

        return list;
    }

    /// <summary>
    /// The lambda captures the three ids and calls GetBenchData only when the work unit runs, not
    /// when it is built.
    /// </summary>
    public IWorkUnit GetBenchDataWorkUnit(int companyId = -1, int workstationId = -1, int benchId = -1)
    {
        return InlineWorkUnit.Build(
            Guid.Parse("00000000-0000-0000-0000-000000000000"),
            new Func<IWorkUnitRunningContext, object>(context => GetBenchData(companyId, workstationId, benchId)),
            "Read bench data",
            WorkUnitProgressMode.INFINITE);
    }

    public IReadOnlyList<IBenchDataDto> GetBenchDataWorkUnitResult(Guid guid)
    {
        return workunitService.Value.GetResult<IReadOnlyList<BenchDataDto>>(guid);
    }

    /// <summary>
    /// Unlike the inline overload, this work unit takes its ids from the args given at run time.
    /// </summary>
    public IWorkUnit<IBenchDataWorkUnitArgs> GetBenchDataWorkUnit()
    {
        return new BenchDataWorkUnit(this);
    }
    
    public List<IBenchDataDto> GetByBenchIds(List<IBenchDto> benches)
    {
        // A null bench list yields null. An empty list produces no groups, so an empty list is
        // returned.
        if (benches == null) return null;

        var dtos = new List<IBenchDataDto>();

        // Grouping by workstation means each workstation is pinged and connected to once, and all
        // the workstations are fetched in a single call.
        var grouped = benches.GroupBy(x => x.WorkstationId).ToList();
        var workstations = 
            workstationService.Value
                .GetByIds(grouped.Select(item => item.Key).ToHashSet())
                .ToList();
        
        foreach (var group in grouped)
        {
            // First throws if the workstation lookup returned no row for this id.
            var workstation = workstations.Where(x => x.Id == group.Key).First();
            
            // Workstations with a non-zero Brand, a CncType of 5 or more, or no IP address are
            // skipped and add no data.
            if (workstation.Brand != 0)
            {
                continue;
            }

            if (workstation.CncType >= 5)
            {
                continue;
            }
            
            if (string.IsNullOrWhiteSpace(workstation.IpAddress))
            {
                continue;
            }
            
            var isConnected = false;
            // Because it is declared with using inside the loop body, the Ping is disposed at the
            // end of each iteration, including iterations left by continue.
            using var ping = new Ping();
            try
            {
                // Waits at most 1000 ms. A timeout or any other non-success status leaves
                // isConnected false, as a PingException does, and the workstation is skipped.
                isConnected = (ping.Send(workstation.IpAddress, 1000).Status ==
                               IPStatus.Success);
            }
            catch (PingException)
            {
                //not connected
            }

            if (!isConnected)
            {
                continue;
            }
            
            // The connection is disposed when the iteration ends. A null instance skips the whole
            // group.
            using var melbevan = MelbevanApi.GetInstance(workstation.IpAddress, 8500, 2);
            
            if (melbevan == null)
            {
                continue;
            }
            
            foreach (var bench in @group)
            {
                // Each bench is read under its code plus 210, so code 4 reads key 214, in the unit
                // set in the general configuration.
                var recoveryKey = 210 + bench.Code;
                var result = new BenchDataDto();
                var data = melbevan.ReadHandlingElements(recoveryKey, spConfiguration.Value.GeneralConfiguration.Unit);

                foreach (var datum in data)
                {
                    // Every element becomes its own dto carrying the bench id, so one bench can
                    // add many entries to the flat list.
                    var dto = BenchDataMapper.ToDto(datum, bench.Id);
                    dtos.Add(dto);
                }
            }
        }
        
        return dtos;
    }
}

/// <summary>
/// Holds the three ids that BenchDataWorkUnit passes to GetBenchData; they are set only in the
/// constructor.
/// </summary>
public class BenchDataWorkUnitArgs : BaseWorkUnitArgs, IBenchDataWorkUnitArgs
{
    public int CompanyId { get; private set; }
    public int WorkstationId { get; private set; }
    public int BenchId { get; private set; }
    
    public BenchDataWorkUnitArgs(int companyId, int workstationId, int benchId)
    {
        CompanyId = companyId;
        BenchId = benchId;
        WorkstationId = workstationId;
    }
}

public class BenchDataWorkUnit : BaseWorkUnit<IBenchDataWorkUnitArgs>, IBenchDataWorkUnit
{
    private readonly IBenchDataService benchDataService;

    public BenchDataWorkUnit(IBenchDataService benchDataService)
    {
        this.benchDataService = benchDataService;
    }

    protected override string GetTypeGuid()
    {
        return "C2CA8D10-C5EE-4C1D-BC67-C4D85CDEE99C";
    }
    
    protected override string GetTypeLabel()
    {
        return "Read bench data";
    }

    protected override WorkUnitProgressMode GetProgressMode()
    {
        return WorkUnitProgressMode.FINITE;
    }

    /// <summary>
    /// The bench data returned here becomes the work unit's result; it is read only after progress
    /// has been set to 100.
    /// </summary>
    protected override object OnRun(IWorkUnitRunningContext progressContext, IBenchDataWorkUnitArgs args)
    {
        progressContext.UpdateProgress(0);
        
        for (int progress = 0; progress < 100; progress++)
        {
            Thread.Sleep(1000);
            progressContext.UpdateProgress(progress);
        }
        
        progressContext.Log("Process completed");
        progressContext.UpdateProgress(100);
            
        return benchDataService.GetBenchData(args.CompanyId, args.WorkstationId, args.BenchId);
    }
}
