/*
 * Pairs a name-and-description record with a company database service that hands its repository,
 * mapper, unit of work and service provider to the generic base service and keeps only a logger
 * itself.
 */
namespace NormeLin.Services.DataBase.Companies;

using System;
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Company;

public record CompanyDescriptionData(string Name, string Description)
{
	/// <summary>
	/// Starts both values as empty strings so the record can be built without arguments.
	/// </summary>
	public CompanyDescriptionData() : this(string.Empty, string.Empty)
	{
	}
}

public partial class DbCompanyService : BaseDbIdDomainService<ICompanyRepository, CompanyEntity, CompanyLink>, IDbCompanyService
{
	private readonly ILogger<DbCompanyService> _logger;

	public DbCompanyService(
		// Service-specific:
		ILogger<DbCompanyService> logger,
		ICompanyRepository repository,
		IMapper mapper,
		IUnitOfWork unitOfWork,
		IServiceProvider serviceProvider
		)
		// Call base constructor
		: base(
			repository,
			mapper,
			unitOfWork,
			serviceProvider
			  )
	{
		// Service-specific:
		_logger = logger ?? throw new ArgumentNullException(nameof(logger));
	}
}
