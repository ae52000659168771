using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Endpoints.Add;

/// <summary>
/// The pieces that no file holds: the MediatR Handle (the pipeline calls it; derived handlers override it) and Add.
/// </summary>
public abstract partial class AddCommandHandler<TAddCommandDto, TResponseDto, TDataDto, TDbService>
{
    /// <summary>
    /// Adds the command's data, saves the unit of work and answers the added entity mapped to the response;
    /// a failed add is answered unchanged and nothing is saved (as the update handler does).
    /// </summary>
    public virtual async Task<Result<TResponseDto>> Handle(TAddCommandDto command, CancellationToken cancellationToken)
    {
        var result = await HandleAsync(command, cancellationToken);

        if (result.IsFailure)
            return Result.Failure<TResponseDto>(result.Error);

        await _unitOfWork.SaveChangesAsync(cancellationToken);

        return Result.Success(Mapper.Map<TResponseDto>(result.Value));
    }

    /// <summary>
    /// Nothing shows how a data DTO becomes an entity of an untyped service: the handlers of the applications override Handle.
    /// </summary>
    protected virtual Task<Result<IEntity>> Add(TDataDto data, CancellationToken cancellationToken)
    {
        throw new NotSupportedException($"{GetType().Name} does not override Handle; no generic add for {typeof(TDbService).Name}.");
    }
}
