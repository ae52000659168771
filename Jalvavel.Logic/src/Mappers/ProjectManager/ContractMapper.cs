/*
 * Converts contracts between DTO and object form in both directions, copying Id, Name and
 * Description, and maps lists of objects to DTO lists through the single-item ToDto.
 */
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.ProjectManager;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Mappers.ProjectManager
{
  internal static class ContractMapper
  {
    internal static IContract ToPoco(this IContractDto contractDto)
    {
      IContract result = null;

      // A null DTO gives a null object; the same rule holds in ToDto.
      if (contractDto != null)
      {
        result = new Contract
        {
          Id = contractDto.Id,
          Name = contractDto.Name,
          Description = contractDto.Description
        };
      }

      return result;

    }

    internal static IContractDto ToDto(this IContract contract)
    {
      IContractDto result = null;

      if (contract != null)
      {
        result = new ContractDto
        {
          Id = contract.Id,
          Name = contract.Name,
          Description = contract.Description
        };
      }

      return result;
    }

    internal static List<IContractDto> ToDtoList(this List<IContract> contractList)
    {
      List<IContractDto> result = null;

      if (contractList != null)
      {
        // Null and empty lists both return null, so callers cannot tell them apart; null elements
        // become null entries.
        if (contractList.Any())
        {
          result = new List<IContractDto>();
          foreach (var contract in contractList)
          {
            result.Add(contract.ToDto());
          }
        }
      }
      return result;
    }

  }
}
