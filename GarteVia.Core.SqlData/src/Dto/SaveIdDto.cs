/*
 * The parameterless constructor defaults to an Add action with no id and no data.
 */
namespace GarteVia.Core.SqlData.Dto;

public record SaveIdDto<T>(SaveIdActionDto Action, int? Id, T? Data)
  : ISaveIdDto<T>
  where T : class, ISaveIdData, new()
{
  public SaveIdDto()
    : this(SaveIdActionDto.Add, default, default) { }
}
