/*
 * Pairs a work-unit status DTO with an error and derived outcome flags, and checks on construction
 * that an error is given exactly when Status is Failed. The non-generic class fixes the type to
 * WorkUnitStatusDto. Its generic FromValue forwards to the protected factory of the generic class,
 * so callers build results through the FromValue methods rather than the constructors.
 */
using System;
using GarteVia.Core.Dto.WorkUnit;
using ObvaTec.Errors;

namespace GarteVia.Core.Endpoints.WorkUnit;
#pragma warning disable CS1591

public partial class WorkUnitStatusResult : WorkUnitStatusResult<WorkUnitStatusDto>
{
    private WorkUnitStatusResult(WorkUnitStatusDto value, Error? error)
        : base(value, error)
    {

    }

    public static WorkUnitStatusResult FromValue(WorkUnitStatusDto value, Error? error = null)
    {
        return new WorkUnitStatusResult(value, error);
    }

    public static new WorkUnitStatusResult<T> FromValue<T>(T value, Error? error = null)
        where T : WorkUnitStatusDto
    {
        return WorkUnitStatusResult<T>.FromValueInternal(value, error);
    }
}

public class WorkUnitStatusResult<T>
    where T : WorkUnitStatusDto
{
    private Error? _error;
    private bool _isCanceled;
    private T _value;

    public T Value => _value;

    /// <summary>
    /// A non-failed status stores Error.None(), so _error is never null after construction and
    /// IsCompleted and IsFailed read the Status instead.
    /// </summary>
    public bool IsCompleted => !_isCanceled && _value.Status != WorkUnitStatusValueDto.Failed;
    public bool IsCanceled => _isCanceled;
    public bool IsFailed => _value.Status == WorkUnitStatusValueDto.Failed;
    public Error? Error => _error;


    protected WorkUnitStatusResult(T value, Error? error)
    {
        // A WorkUnitStatusDto<Error> brings its own Result, which replaces any error argument; a
        // Failed value whose Result is null therefore still throws below.
        if (value is WorkUnitStatusDto<Error> workUnitStatusFailed)
        {
            error = workUnitStatusFailed.Result;
        }

        _value = value;
        if (error != null)
        {
            if (value.Status == WorkUnitStatusValueDto.Failed)
            {
                _error = error;
            }
            else
            {
                throw new InvalidOperationException("Error is only valid when Status is Failed");
            }
        }
        else
        {
            // A Failed status without an error is rejected rather than stored with a null error.
            if (value.Status == WorkUnitStatusValueDto.Failed)
            {
                throw new InvalidOperationException("Value must have an Error if it is Failed");
            }
            else
            {
                _error = Error.None();
            }
        }

        // Example: a Canceled status with no error stores Error.None and reports IsCanceled true,
        // so IsCompleted and IsFailed are both false.
        _isCanceled = value.Status == WorkUnitStatusValueDto.Canceled;
    }

    protected static WorkUnitStatusResult<T> FromValueInternal(T value, Error? error = null)
    {
        return new WorkUnitStatusResult<T>(value, error);
    }
}
