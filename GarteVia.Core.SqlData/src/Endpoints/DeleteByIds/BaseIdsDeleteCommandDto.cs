/*
 * Base record for commands that delete several entities by id and answer with a DeleteResponseDto.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace GarteVia.Core.SqlData.Endpoints.DeleteByIds;

public abstract record BaseIdsDeleteCommandDto(IEnumerable<int> Ids) : ICommand<DeleteResponseDto>, IIdsDeleteCommand
{
    [Description("IDs")]
    [Required]
    public IEnumerable<int> Ids { get; set; } = Ids;
    
    /// <summary>
    /// Parameterless construction sets Ids to a one-element list holding 0, so Ids is never null.
    /// </summary>
    public BaseIdsDeleteCommandDto() : this(new List<int> { 0 })
    {
    }
}
