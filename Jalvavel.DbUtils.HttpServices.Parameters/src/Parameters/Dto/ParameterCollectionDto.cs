namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto;

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

/*
 * Record type to hold parameters
 */
public record class ParameterCollectionDto
(
    [property: Required][property: Description("Global parameters")] ParameterListDto Global,
    
    [property: Required][property: Description("Companies parameters")] Dictionary<string, ParameterListDto> Companies
)
{
    public ParameterCollectionDto()
        : this(new ParameterListDto(), [])
    {
    }
}
