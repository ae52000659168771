/*
 * Declares the database-backed stock article service over BaseDbIdDomainService, keeping a logger
 * and a StockArticle validator beside the repository, mapper, unit of work and service provider
 * given to the base class. It also exposes a static error for a stock print requested without
 * article ids, and a generic helper that runs a FluentValidation validator and collects its
 * failures into the caller's list.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;
using FluentValidation;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;
using Jalvavel.Stock.StockArticles;
using GarteVia.Core.SqlData.Services.Database;
using Microsoft.Extensions.DependencyInjection;
using NormeLin.HttpServices.Profiles;
using NormeLin.HttpServices.Materials;
using NormeLin.HttpServices.Treatments;
using NormeLin.HttpServices.Paintings;
using NormeLin.HttpServices.Products;
using Jalvavel.Stock.Lib.Enums;
using System.Collections.Generic;
using System.Linq;
using GarteVia.Core.Exceptions;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Core;
using AutoMapper;
using ObvaTec.Parameters;
using Jalvavel.Stock.Lib.Parameters;
using NormeLin.Lib.Parameters;
using NormeLin.Lib.Enums;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Products.Dto;
using System.Runtime;


namespace Jalvavel.Stock.Services.DataBase.StockArticles;

public partial class DbStockArticleService :
	BaseDbIdDomainService<IStockArticleRepository, StockArticleEntity, StockArticleLink>,
	IDbStockArticleService
{
	#region Initialize
	private readonly ILogger<DbStockArticleService> logger;
	private readonly IValidator<StockArticle> stockArticleValidator;
	/// <summary>
	/// Only the logger and the validator are null-checked here; the other dependencies pass to the
	/// base constructor as given.
	/// </summary>
	public DbStockArticleService(ILogger<DbStockArticleService> logger,
	IValidator<StockArticle> stockArticleValidator,
	IStockArticleRepository repository,
	IMapper mapper,
	IUnitOfWork unitOfWork,
		IServiceProvider serviceProvider) : base(repository, mapper, unitOfWork, serviceProvider)
	{
		this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
		this.stockArticleValidator = stockArticleValidator ?? throw new ArgumentNullException(nameof(stockArticleValidator));
	}


	#endregion

	/// <summary>
	/// Each call builds a new Error that pairs the MissingIdsToGetStockArticle code with its
	/// message.
	/// </summary>
	public static Error MissingIdsToGetStockArticle()
		=> new Error(DbStockArticleServiceErrors.MissingIdsToGetStockArticle, "Impossible de récupérer les article lors d'une impression de stock sans la liste des identifiants d'article.");


	#region Helper
	public static Result ValidateDomain<TValidator, TDomain>(TValidator validator, TDomain domainToValidate, List<FluentValidation.Results.ValidationFailure> validations) where TValidator : IValidator<TDomain>
	{
		// The message names both generic types, so a null-argument failure shows which domain and
		// validator pairing was involved.
		var baseErrorMessage = $"Impossible de valider l'entité '{typeof(TDomain).Name}' via le validateur '{typeof(TValidator).Name}'";

		if (validator == null)
			return Result.Failure(BaseDbServiceError.ArgumentNullError(nameof(validator), baseErrorMessage));
		if (domainToValidate == null)
			return Result.Failure(BaseDbServiceError.ArgumentNullError(nameof(domainToValidate), baseErrorMessage));
		if (validations == null)
			return Result.Failure(BaseDbServiceError.ArgumentNullError(nameof(validations), baseErrorMessage));

		var validationResults = validator.Validate(domainToValidate);
		// Failures from an invalid object are appended to validations, and the method still
		// returns Result.Success. Only null arguments produce Result.Failure, so callers must
		// inspect the list.
		if (!validationResults.IsValid)
		{
			var validationResultsAsList = validationResults.Errors;
			if (validationResultsAsList != null && validationResultsAsList.Any() && validations != null)
				validations.AddRange(validationResults.Errors);
		}

		return Result.Success();
	}

	#endregion
}
