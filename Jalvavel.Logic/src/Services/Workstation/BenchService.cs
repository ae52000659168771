/*
 * Looks up bench records by id, workstation, company or all of them, converting repository rows to
 * dtos, and builds a preview from live bench data. GetPreview reads that data through
 * BenchDataService, maps each dto back to a poco and hands the list to the repository.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Mappers.Workstation;
using Jalvavel.Logic.Objects.Workstation;
using Jalvavel.Logic.Repositories.Workstation;
using ZalneBex.Workstation;

namespace Jalvavel.Logic.Services.Workstation;

public class BenchService : ServiceBase, IBenchService
{
    private IBenchRepository benchRepository;
    /// <summary>
    /// Held lazily because BenchDataService also depends on this service; it is resolved only when
    /// GetPreview runs.
    /// </summary>
    private Lazy<IBenchDataService> benchDataService;

    public BenchService(
        IBenchRepository benchRepository,
        Lazy<IBenchDataService> benchDataService)
    {
        this.benchRepository = benchRepository;
        this.benchDataService = benchDataService;
    }

    public List<IBenchDto> GetByIds(HashSet<int> ids)
    {
        return benchRepository.GetByIds(ids).ToDto();
    }

    public List<IBenchDto> GetByWorkstationIds(HashSet<int> workstationIds)
    {
        return benchRepository.GetByWorkstationIds(workstationIds).ToDto();
    }

    public List<IBenchDto> GetByCompanyIds(HashSet<int> companyIds)
    {
        return benchRepository.GetByCompanyIds(companyIds).ToDto();
    }

    /// <summary>
    /// Uses the same precedence as GetBenchData, but when no id is positive it returns every bench
    /// rather than null.
    /// </summary>
    public List<IBenchDto> GetBenches(int companyId = -1, int workstationId = -1, int benchId = -1)
    {
        List<IBenchDto> list = null;

        if (benchId > 0) list = GetByIds(new HashSet<int> {benchId});
        else if (workstationId > 0) list =  GetByWorkstationIds(new HashSet<int>{workstationId});
        else if (companyId > 0) list =GetByCompanyIds(new HashSet<int>{companyId});
        else list = GetAll();

        return list;
    }

    public List<IBenchDto> GetAll()
    {
        return benchRepository.GetAll().ToDto();
    }

    public string GetPreview(int companyId = -1, int workstationId = -1, int benchId = -1)
    {
        var benchData = benchDataService.Value.GetBenchData(companyId, workstationId, benchId);
        var list = new List<IBenchData>();
        foreach (var datum in benchData)
        {
            list.Add(BenchDataMapper.ToPoco(datum));
        }

        // Only benchId reaches the repository, even when the data was selected by workstation or
        // company.
        return benchRepository.GetPreview(benchId, list);
    }
}
