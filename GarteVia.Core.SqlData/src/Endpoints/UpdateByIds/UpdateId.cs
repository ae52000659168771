/*
 * Pairs an integer id with a data payload for update-by-id requests.
 */
namespace GarteVia.Core.SqlData.Endpoints.UpdateByIds;

public record UpdateIdDto<T>(int Id, T Data) where T : IUpdateIdData, new()
{
    [System.ComponentModel.Description("Id")]
    [System.ComponentModel.DataAnnotations.Required]
    public int Id { get; set; } = Id;

    [System.ComponentModel.DataAnnotations.Required]

    public T Data { get; set; } = Data;

    /// <summary>
    /// Parameterless construction gives Id 0 and a fresh T, which is why T needs new().
    /// </summary>
    public UpdateIdDto() : this(0, new T())
    {
    }
}

public class UpdateId<T>(int id, T data)
{
    public int Id { get; set; } = id;
    public T Data { get; set; } = data;
}
