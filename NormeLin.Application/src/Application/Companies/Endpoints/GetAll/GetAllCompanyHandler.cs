/*
 * Binds the generic get-all-items query handler to companies through the company query,
 * CompanyDto, the company database service and CompanyLink. It adds nothing beyond forwarding
 * logger, mapper and service to the base.
 */
using AutoMapper;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Companies.Dto;
using NormeLin.HttpServices.Companies.Endpoints.GetAll;
using NormeLin.Services.DataBase.Companies;
using Microsoft.Extensions.Logging;

namespace NormeLin.Application.Companies.Endpoints.GetAll;

public class GetAllCompanyHandler : GetAllItemsQueryHandler<GetAllCompanyQueryDto, CompanyDto, IDbCompanyService, CompanyLink>
{
    public GetAllCompanyHandler(ILogger<GetAllCompanyHandler> logger, IMapper mapper, IDbCompanyService dbService)
        : base(logger, mapper, dbService)
    {
    }
}
