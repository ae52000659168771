/*
 * Converts projects between DTO and object form, and turns object lists into DTO lists or into a
 * dictionary keyed by contract id, both through per-element ToDto.
 */
using ZalneBex.ProjectManager;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Mappers.ProjectManager
{
  internal static class ProjectMapper
  {
    internal static Objects.ProjectManager.IProject ToPoco(this IProjectDto projectDto)
    {
      Objects.ProjectManager.IProject result = null;

      // Copies Id, Name, Description, Status, CompanyId and ContractId; no date is set, so a DTO's
      // FinalDate does not reach the object.
      if (projectDto != null)
      {
        result = new Objects.ProjectManager.Project
        {
          Id = projectDto.Id,
          Name = projectDto.Name,
          Description = projectDto.Description,
          Status = projectDto.Status,
          CompanyId = projectDto.CompanyId,
          ContractId = projectDto.ContractId
        };
      }

      return result;

    }

    internal static IProjectDto ToDto(this Objects.ProjectManager.IProject project)
    {
      IProjectDto result = null;

      if (project != null)
      {
        // The object's EndDate is written to FinalDate, the only field in this mapping whose name
        // differs between the two forms.
        result = new ProjectDto
        {
          Id = project.Id,
          Name = project.Name,
          Description = project.Description,
          Status = project.Status,
          CompanyId = project.CompanyId,
          ContractId = project.ContractId,
          FinalDate = project.EndDate
        };
      }

      return result;
    }

    internal static List<IProjectDto> ToDtoList(this List<Objects.ProjectManager.IProject> projectList)
    {
      List<IProjectDto> result = null;

      if (projectList != null)
      {
        // Null or empty input returns null; null elements become null entries.
        if (projectList.Any())
        {
          result = new List<IProjectDto>();
          foreach (var project in projectList)
          {
            result.Add(project.ToDto());
          }
        }
      }
      return result;
    }

    internal static Dictionary<int, List<IProjectDto>> ToDtoDictionaryByContractId(this List<Objects.ProjectManager.IProject> projectList)
    {
      Dictionary<int, List<IProjectDto>> result = null;

      if (projectList != null)
      {
        if (projectList.Any())
        {
          result = new Dictionary<int, List<IProjectDto>>();
          foreach (var project in projectList)
          {
            // Each DTO is handed to Helper.AddToDictionary with ContractId as the key selector and
            // the DTO itself as the value selector, filling a dictionary whose values are DTO
            // lists per contract id.
            Helper.AddToDictionary<IProjectDto, int, List<IProjectDto>, IProjectDto>(project.ToDto(), result, com => com.ContractId, com => com);
          }
        }
      }

        return result;
    }
  }
}
