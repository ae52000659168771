/*
 * Builds job-related errors on Error with WorkUnitErrors codes. The job guid appears in the
 * message, and the supplied details become the value for cancel and run failures.
 */
using ObvaTec.Enums;

namespace ObvaTec.Errors;

public class WorkUnitError
{
    public static Error JobNotFound(Guid guid) => new Error(WorkUnitErrors.JobNotFound, $"Could not find job {guid}", guid.ToString());

    public static Error CancellingError(Guid guid, string details) => new Error(WorkUnitErrors.CancellingError, $"Could no cancel job {guid}", details);

    public static Error RunningError(Guid guid, string details) => new Error(WorkUnitErrors.RunningError, $"Could not run job {guid}", details);

    public static Error WorkUnitBuilderError() => new Error(WorkUnitErrors.WorkunitBuilderError, $"Could not build workunit");
}
