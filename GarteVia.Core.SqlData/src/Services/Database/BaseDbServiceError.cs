/*
 * Factory methods that build Error values for database service failures. Each pairs a code with a
 * readable message: service-specific failures use the nested enum, while not-found and validation
 * failures use the shared ServiceErrors codes.
 */
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace GarteVia.Core.SqlData.Services.Database
{
    public class BaseDbServiceError
    {
        /// <summary>
        /// NonReadableService and NonWritableService share InvalidDbService and differ only in
        /// their message.
        /// </summary>
        public enum BaseDbServiceErrors : int
        {
            ArgumentNull = 0,
            InvalidDbService = 1,
            UnknownError = 2,
            ActionIsNotAllowed = 3 // chosen: written with ActionIsNotAllowed below
        }
        public static Error ArgumentNullError(string parameterName, string methodName) =>
            new(BaseDbServiceErrors.ArgumentNull, $"The parameter '{parameterName}' was null but is required for method '{methodName}'.");
        public static Error EntityNotFound(int id) =>
            new(ServiceErrors.NotFound, $"Entity with ID {id} not found.");

        public static Error EntitiesNotFound() =>
            new(ServiceErrors.NotFound, "Entities not found.");

        /// <summary>
        /// For example, ids 3 and 7 give "Entities with IDs 3, 7 not found."; with no ids the list
        /// in the message is empty.
        /// </summary>
        public static Error EntitiesNotFound(params int[] ids) =>
            new(ServiceErrors.NotFound, $"Entities with IDs {string.Join(", ", ids)} not found.");

        public static Error NonReadableService() =>
            new(BaseDbServiceErrors.InvalidDbService, "DbService is not readable.");

        public static Error NonWritableService() =>
            new(BaseDbServiceErrors.InvalidDbService, "DbService is not writable.");
        public static Error UnknownError(string methodName) =>
            new(BaseDbServiceErrors.UnknownError, $"Unexpected error in {methodName} with  cause: returned null (Ensure the TResult constructor default values are the same as when retrieved from the database).");


        // Written for NormeLin's product save (004), which refuses with these; no piece held them.
        public static Error ActionIsNotAllowed(string message) =>
            new(BaseDbServiceErrors.ActionIsNotAllowed, message);

        /// <summary>
        /// The given name replaces "Entity", so (5, "Order") gives "Order with ID 5 not found."
        /// </summary>
        public static Error EntityNotFound(int id, string entityName) =>
            new(ServiceErrors.NotFound, $"{entityName} with ID {id} not found.");

        /// <summary>
        /// Each failure's message goes on its own line, and an empty sequence gives an empty
        /// message.
        /// </summary>
        public static Error ValidationFailed(IEnumerable<FluentValidation.Results.ValidationFailure> failures) =>
            new(ServiceErrors.ValidationError, string.Join(Environment.NewLine, failures.Select(failure => failure.ErrorMessage)));
    }
}
