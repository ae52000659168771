/*
 * Runs every registered FluentValidation validator against a MediatR request before its handler.
 * With no validators or no failures, control passes to next(); otherwise the failures become
 * distinct errors and a validation result of the response type is returned instead.
 */
using FluentValidation;
using MediatR;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;
using System.Runtime.CompilerServices;

namespace GarteVia.Core.Behaviors
{
    // Pipeline behavior that validates request using registered validators
public sealed class ValidationBehavior<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
    where TRequest : IRequest<TResponse>
    where TResponse : GarteVia.Core.Messaging.Result
    {
        private readonly IEnumerable<IValidator<TRequest>> _validators;

        public ValidationBehavior(IEnumerable<IValidator<TRequest>> validators)
        {
            _validators = validators;
        }
        public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken ct)
        {
            var logger = NLog.LogManager.GetCurrentClassLogger();
            if (!_validators.Any())
            {
                return await next();
            }

            logger.Trace("Validating request of type " + typeof(TRequest).Name);
            // Select is lazy, so the validators actually run when ToArray enumerates the failures
            // below.
            var validationResults = _validators.Select(validator => validator.Validate(request));

            var errors = validationResults
                .SelectMany(validationResult => validationResult.Errors)
                .Where(validationFailure => validationFailure != null)
                .Select(failure => ObvaTec.Errors.Error.FromProperty(failure.PropertyName, failure.ErrorMessage, failure.AttemptedValue != null ? failure.AttemptedValue.ToString():""))
                .Distinct()
                .ToArray();
            if(errors.Any())
            {
                logger.Trace("Validation failed for request of type " + typeof(TRequest).Name);
                // Returning here skips next(), so the handler never sees an invalid request.
                return CreateValidationFailureResult<TResponse>(errors);
            }

            logger.Trace("Validation succeeded for request of type " + typeof(TRequest).Name);
           return await next();

        }

        private static T CreateValidationFailureResult<T>(ObvaTec.Errors.Error[] errors) 
    where T : Result
        {
            // The plain Result gets a ValidationResult directly.
            if (typeof(T) == typeof(Result))
                return ValidationResult.WithErrors(errors) as T;

            // For a generic result, reflection calls the static WithErrors on ValidationResult of
            // the result's first type argument; for example, Result<Order> gives
            // ValidationResult<Order>.
            return (T)typeof(ValidationResult<>)
                .GetGenericTypeDefinition()
                .MakeGenericType(typeof(T).GenericTypeArguments[0])
                .GetMethod(nameof(ValidationResult.WithErrors))
                .Invoke(null, new object[] { errors });
        }
    }   
}
